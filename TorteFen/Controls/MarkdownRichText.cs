/*
 * Turns markdown text into WinUI content in two parallel forms: Render fills a RichTextBlock with
 * Paragraphs, and RenderPanel builds a StackPanel of TextBlocks and Borders. Both parse with the
 * one shared Markdig pipeline and walk the top-level blocks in order. They recurse through quotes,
 * lists and other containers, carrying an indent level that becomes an 18-pixel left margin per
 * step. Inline content for both goes through AddInline, which passes bold and italic flags down
 * through nested emphasis into Runs. Colours come from application resources by key, with gray
 * used when a key yields no Brush.
 */
using Markdig;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Text;
using Block = Markdig.Syntax.Block;
using Inline = Microsoft.UI.Xaml.Documents.Inline;

namespace TorteFen.Controls;

/// <summary>
/// Renders GitHub-flavoured markdown into a RichTextBlock — WinUI has no native
/// markdown control. Every top-level block is converted on its own, so headings
/// and list items stay on their own lines with real bullets.
/// </summary>
public static class MarkdownRichText
{
    /// <summary>
    /// Built once and shared by both entry points; UseAdvancedExtensions turns on Markdig's
    /// extension set beyond plain CommonMark.
    /// </summary>
    private static readonly MarkdownPipeline Pipeline = new MarkdownPipelineBuilder()
        .UseAdvancedExtensions()
        .Build();

    /// <summary>
    /// Clears the target first, so a second call replaces the content rather than appending to it.
    /// Returns true only when at least one Block was added; an empty string parses to no blocks and
    /// gives false.
    /// </summary>
    public static bool Render(string markdown, RichTextBlock target)
    {
        target.Blocks.Clear();
        // each block is converted independently and appended, so structure is
        // preserved even if one block can't be handled
        foreach (var block in Markdown.Parse(markdown, Pipeline))
        {
            // A throw abandons only the rest of that block: paragraphs it had already added stay
            // in place, and later blocks still render.
            try { RenderBlock(block, target, indent: 0); }
            catch { /* best-effort per block — other blocks still render */ }
        }
        return target.Blocks.Count > 0;
    }

    /// <summary>The same per-block document as a StackPanel of TextBlocks — used
    /// where RichTextBlock is awkward (flyouts).</summary>
    public static StackPanel? RenderPanel(string markdown)
    {
        var panel = new StackPanel();
        foreach (var block in Markdown.Parse(markdown, Pipeline))
        {
            try { RenderBlockPanel(block, panel, indent: 0); }
            catch { /* best-effort per block */ }
        }
        // Returns null instead of an empty panel, so callers must check for null.
        return panel.Children.Count > 0 ? panel : null;
    }

    /// <summary>
    /// Matches RenderBlock case for case, but emits TextBlocks and Borders into a StackPanel,
    /// because a StackPanel cannot hold Paragraphs.
    /// </summary>
    private static void RenderBlockPanel(Block block, StackPanel target, int indent)
    {
        switch (block)
        {
            case HeadingBlock h:
                // Levels 1 and 2 get a 14-pixel top margin and deeper levels get 10, so major
                // headings stand further from the text above.
                target.Children.Add(MakeTextBlock(h.Inline!, indent,
                    fontSize: HeadingSize(h.Level), bold: true,
                    topMargin: h.Level <= 2 ? 14 : 10));
                break;
            case ParagraphBlock p:
                target.Children.Add(MakeTextBlock(p.Inline!, indent));
                break;
            case QuoteBlock quote:
                // Quote contents are flattened into the same panel one indent deeper; nothing else
                // marks them as a quote.
                foreach (var inner in quote) RenderBlockPanel(inner, target, indent + 1);
                break;
            case ListBlock list:
            {
                // Numbering restarts at 1 for every list, and the start number written in the
                // source is not read.
                int number = 1;
                foreach (var item in list.OfType<ListItemBlock>())
                {
                    var marker = list.IsOrdered ? $"{number++}. " : "•  ";
                    bool first = true;
                    foreach (var inner in item)
                    {
                        if (inner is ParagraphBlock para)
                        {
                            // Only an item's first paragraph carries the marker, so later
                            // paragraphs of the same item sit at the same indent with none. A
                            // nested list recurses at indent + 1, so its own items land at indent
                            // + 2: 0 pixels for the list, 18 for its items, 36 for sub-items.
                            Inline? run = first ? new Run { Text = marker, FontWeight = FontWeights.SemiBold } : null;
                            target.Children.Add(MakeTextBlock(para.Inline!, indent + 1, leading: run));
                            first = false;
                        }
                        else
                        {
                            RenderBlockPanel(inner, target, indent + 1);
                        }
                    }
                }
                break;
            }
            // FencedCodeBlock derives from CodeBlock; both cases produce the same element from the
            // raw lines.
            case FencedCodeBlock code:
                target.Children.Add(CodeElement(code.Lines.ToString(), indent));
                break;
            case CodeBlock code:
                target.Children.Add(CodeElement(code.Lines.ToString(), indent));
                break;
            case ThematicBreakBlock:
                target.Children.Add(new Border
                {
                    Height = 1,
                    Margin = new Thickness(0, 6, 0, 6),
                    Background = ThemeBrush("DividerStrokeColorDefaultBrush"),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                });
                break;
            // Any other leaf that has inline content renders as a plain paragraph, and any other
            // container is flattened at the same indent. Leaves without inline content add
            // nothing.
            default:
                if (block is LeafBlock leaf && leaf.Inline != null)
                    target.Children.Add(MakeTextBlock(leaf.Inline, indent));
                else if (block is ContainerBlock container)
                    foreach (var inner in container) RenderBlockPanel(inner, target, indent);
                break;
        }
    }

    /// <summary>
    /// The body size is fixed at 13, and the text wraps and can be selected. The bottom margin of 6
    /// spaces the blocks apart. The leading inline, a list marker, is placed before the content.
    /// </summary>
    private static TextBlock MakeTextBlock(
        ContainerInline inlines, int indent,
        double? fontSize = null, bool bold = false, double topMargin = 0, Inline? leading = null)
    {
        var tb = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            IsTextSelectionEnabled = true,
            FontSize = 13,
            Margin = new Thickness(indent * 18, topMargin, 0, 6),
        };
        if (fontSize.HasValue) tb.FontSize = fontSize.Value;
        if (bold) tb.FontWeight = FontWeights.SemiBold;
        if (leading != null) tb.Inlines.Add(leading);
        if (inlines != null)
            foreach (var inline in inlines)
                AddInline(inline, tb.Inlines, bold, false);
        return tb;
    }

    /// <summary>
    /// Left alignment lets the rounded box size to its text instead of spanning the column.
    /// Trailing line breaks are trimmed so the box ends on the last line of code.
    /// </summary>
    private static Border CodeElement(string code, int indent)
    {
        return new Border
        {
            Margin = new Thickness(indent * 18, 4, 0, 8),
            Padding = new Thickness(10, 6, 10, 6),
            CornerRadius = new CornerRadius(6),
            Background = ThemeBrush("LayerFillColorDefaultBrush"),
            HorizontalAlignment = HorizontalAlignment.Left,
            Child = new TextBlock
            {
                Text = code.TrimEnd('\n', '\r'),
                FontFamily = new FontFamily("Consolas, Cascadia Mono, monospace"),
                FontSize = 12,
                IsTextSelectionEnabled = true,
                Foreground = ThemeBrush("TextFillColorSecondaryBrush"),
            },
        };
    }

    /// <summary>
    /// RichTextBlock counterpart of RenderBlockPanel; every branch appends Paragraphs to
    /// target.Blocks.
    /// </summary>
    private static void RenderBlock(Block block, RichTextBlock target, int indent)
    {
        switch (block)
        {
            case HeadingBlock heading:
                target.Blocks.Add(MakeParagraph(heading.Inline!, indent,
                    fontSize: HeadingSize(heading.Level), bold: true,
                    topMargin: heading.Level <= 2 ? 14 : 10));
                break;
            case ParagraphBlock para:
                target.Blocks.Add(MakeParagraph(para.Inline!, indent));
                break;
            case QuoteBlock quote:
                foreach (var inner in quote)
                    RenderBlock(inner, target, indent + 1);
                break;
            case ListBlock list:
            {
                int number = 1;
                foreach (var item in list.OfType<ListItemBlock>())
                {
                    var marker = list.IsOrdered ? $"{number++}. " : "•  ";
                    bool first = true;
                    foreach (var inner in item)
                    {
                        if (inner is ParagraphBlock para)
                        {
                            Inline? run = first ? new Run { Text = marker, FontWeight = FontWeights.SemiBold } : null;
                            target.Blocks.Add(MakeParagraph(para.Inline!, indent + 1, leading: run));
                            first = false;
                        }
                        else
                        {
                            RenderBlock(inner, target, indent + 1);
                        }
                    }
                }
                break;
            }
            case FencedCodeBlock code:
                target.Blocks.Add(CodeParagraph(code.Lines.ToString(), indent));
                break;
            case CodeBlock code:
                target.Blocks.Add(CodeParagraph(code.Lines.ToString(), indent));
                break;
            case ThematicBreakBlock:
                target.Blocks.Add(RuleParagraph());
                break;
            default:
                if (block is LeafBlock leaf && leaf.Inline != null)
                    target.Blocks.Add(MakeParagraph(leaf.Inline, indent));
                else if (block is ContainerBlock container)
                    foreach (var inner in container)
                        RenderBlock(inner, target, indent);
                break;
        }
    }

    /// <summary>
    /// Unlike MakeTextBlock, it sets no base font size, so body text inherits the RichTextBlock's
    /// size and only headings override it.
    /// </summary>
    private static Paragraph MakeParagraph(
        ContainerInline inlines,
        int indent,
        double? fontSize = null,
        bool bold = false,
        double topMargin = 0,
        Inline? leading = null)
    {
        var paragraph = new Paragraph
        {
            Margin = new Thickness(indent * 18, topMargin, 0, 6),
        };
        if (fontSize.HasValue) paragraph.FontSize = fontSize.Value;
        if (bold) paragraph.FontWeight = FontWeights.SemiBold;

        if (leading != null) paragraph.Inlines.Add(leading);
        if (inlines != null)
            foreach (var inline in inlines)
                AddInline(inline, paragraph.Inlines, bold, false);

        return paragraph;
    }

    /// <summary>
    /// Recursive; the bold and italic flags only accumulate downward, and no inline turns them off.
    /// </summary>
    private static void AddInline(Markdig.Syntax.Inlines.Inline inline, InlineCollection target, bool bold = false, bool italic = false)
    {
        switch (inline)
        {
            case LiteralInline literal:
                target.Add(Styled(literal.Content.ToString(), bold, italic));
                break;
            case EmphasisInline emphasis:
            {
                // A delimiter count of 2 or more adds bold and a count of 1 adds italic. In "**a
                // *b***" the outer emphasis makes both letters bold and the inner one adds italic,
                // so "b" is semibold italic. The delimiter character is not checked, so any
                // two-character emphasis renders bold.
                var nextBold = bold || emphasis.DelimiterCount >= 2;
                var nextItalic = italic || emphasis.DelimiterCount == 1;
                foreach (var child in emphasis)
                    AddInline(child, target, nextBold, nextItalic);
                break;
            }
            // Inline code gets monospace and the secondary colour but ignores the inherited bold
            // and italic flags.
            case CodeInline code:
                target.Add(new Run
                {
                    Text = code.Content,
                    FontFamily = new FontFamily("Consolas, Cascadia Mono, monospace"),
                    Foreground = ThemeBrush("TextFillColorSecondaryBrush"),
                });
                break;
            case LinkInline link:
            {
                // link label from the literal children, falling back to the URL;
                // absolute URLs become clickable hyperlinks
                var label = string.Concat(link.OfType<LiteralInline>().Select(l => l.Content.ToString()));
                if (string.IsNullOrEmpty(label)) label = link.Url ?? string.Empty;
                // Relative or unparseable URLs become plain styled text without a Hyperlink. Image
                // links also take this path and show only their label.
                if (!string.IsNullOrEmpty(link.Url) && Uri.TryCreate(link.Url, UriKind.Absolute, out var uri))
                {
                    var hyperlink = new Hyperlink { NavigateUri = uri };
                    hyperlink.Inlines.Add(Styled(label, bold, italic));
                    target.Add(hyperlink);
                }
                else
                {
                    target.Add(Styled(label, bold, italic));
                }
                break;
            }
            // Soft and hard breaks both become a single space, so the source lines of a paragraph
            // join into one flowing line.
            case LineBreakInline:
                target.Add(new Run { Text = " " });
                break;
            // Other inline containers pass their current styles through to their children
            // unchanged.
            case ContainerInline container:
                foreach (var child in container)
                    AddInline(child, target, bold, italic);
                break;
            default:
                // Any remaining inline type is written out as its ToString text.
                target.Add(Styled(inline.ToString() ?? string.Empty, bold, italic));
                break;
        }
    }

    private static Run Styled(string text, bool bold, bool italic)
    {
        var run = new Run { Text = text };
        if (bold) run.FontWeight = FontWeights.SemiBold;
        if (italic) run.FontStyle = FontStyle.Italic;
        return run;
    }

    /// <summary>
    /// Font, size and colour are set on the Paragraph and inherited by its single Run.
    /// </summary>
    private static Paragraph CodeParagraph(string code, int indent)
    {
        return new Paragraph
        {
            Margin = new Thickness(indent * 18, 4, 0, 8),
            FontFamily = new FontFamily("Consolas, Cascadia Mono, monospace"),
            FontSize = 12,
            Foreground = ThemeBrush("TextFillColorSecondaryBrush"),
            Inlines =
            {
                new Run { Text = code.TrimEnd('\n', '\r') },
            },
        };
    }

    /// <summary>
    /// A RichTextBlock holds only Paragraphs, so the divider Border is wrapped in an
    /// InlineUIContainer. MinWidth keeps the line at least 200 pixels wide.
    /// </summary>
    private static Paragraph RuleParagraph()
    {
        var rule = new Border
        {
            Height = 1,
            Margin = new Thickness(0, 6, 0, 6),
            Background = ThemeBrush("DividerStrokeColorDefaultBrush"),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            MinWidth = 200,
        };
        return new Paragraph
        {
            Inlines = { new InlineUIContainer { Child = rule } },
        };
    }

    /// <summary>
    /// For example, level 3 maps to 16, and levels 5 and 6 fall back to 13, the same size as body
    /// text in the panel form.
    /// </summary>
    private static double HeadingSize(int level) => level switch
    {
        1 => 22,
        2 => 18,
        3 => 16,
        4 => 14,
        _ => 13,
    };

    private static Brush ThemeBrush(string resourceKey)
    {
        // A resource that is null or not a Brush yields a new gray SolidColorBrush.
        return (Application.Current.Resources[resourceKey] as Brush) ?? new SolidColorBrush(Colors.Gray);
    }
}
