/*
 * Renders one markdown sample through both MarkdownRichText paths on the shared UI thread and
 * checks the elements each block becomes. The RichTextBlock path is checked only for its block
 * count. The panel path is checked element by element for font, inlines, prefixes, margins and
 * borders.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Windows.UI.Text;
using TorteFen.Controls;
using Xunit;

namespace TorteFen.Tests;

[Collection("ui")]
public class MarkdownRenderTests
{
    /// <summary>
    /// Seven blocks: heading, paragraph with bold, italic, code and a link, a bullet item, a
    /// numbered item nested under it, a quote, a rule and a fenced code block.
    /// </summary>
    private const string Doc = "# Title\n\nSome **bold**, *it*, `code` and [link](https://example.org).\n\n- one\n  1. nested\n\n> quoted\n\n---\n\n```\nfenced\n```\n";

    [Fact]
    public async Task EachBlockKindBecomesItsOwnElementInBothRenderers()
    {
        var (panel, paragraphs) = await UiHost.Instance.RunAsync(window =>
        {
            var rich = new RichTextBlock();
            MarkdownRichText.Render(Doc, rich);
            return Task.FromResult((MarkdownRichText.RenderPanel(Doc)!.Children.ToList(), rich.Blocks.Count));
        });

        // Both renderers produce one element per block, seven each.
        Assert.Equal(7, paragraphs);
        Assert.Equal(7, panel.Count);
        var heading = Assert.IsType<TextBlock>(panel[0]);
        Assert.True(heading.FontSize > 13 && heading.FontWeight.Weight == FontWeights.SemiBold.Weight);
        var runs = Assert.IsType<TextBlock>(panel[1]).Inlines;
        Assert.Contains(runs, i => i is Run { Text: "bold" } r && r.FontWeight.Weight == FontWeights.SemiBold.Weight);
        Assert.Contains(runs, i => i is Run { Text: "it", FontStyle: FontStyle.Italic });
        Assert.Contains(runs, i => i is Hyperlink h && h.NavigateUri == new Uri("https://example.org"));
        var bullet = Assert.IsType<TextBlock>(panel[2]);
        var nested = Assert.IsType<TextBlock>(panel[3]);
        // A bullet item gets a "•  " prefix run and an 18 px indent. The nested numbered item gets
        // "1. " and twice that indent, 36 px.
        Assert.Equal(("•  ", 18.0), (((Run)bullet.Inlines[0]).Text, bullet.Margin.Left));
        Assert.Equal(("1. ", 36.0), (((Run)nested.Inlines[0]).Text, nested.Margin.Left));
        // The quote is indented like a first-level list item.
        Assert.Equal(18, Assert.IsType<TextBlock>(panel[4]).Margin.Left);
        // The rule is a Border 1 px high. The fenced code is a TextBlock inside a Border.
        Assert.Equal(1, Assert.IsType<Border>(panel[5]).Height);
        Assert.Equal("fenced", Assert.IsType<TextBlock>(Assert.IsType<Border>(panel[6]).Child).Text);
    }
}
