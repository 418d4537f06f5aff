/*
 * Turns a .docx body into a flat list of preview blocks. ReadBlocks walks body paragraphs and
 * tables, unwrapping block content controls, and makes tables into rows of cell text, paragraphs
 * into runs with alignment, heading size and list prefix, and inline pictures into byte blocks. A
 * style dictionary built once per call feeds alignment, heading detection and list lookup. One
 * ListNumbering instance carries list counters across the whole document, so paragraphs must be
 * read in body order for numbers to come out right.
 */
using System.Globalization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace TorteFen.Helpers;

/// Paragraph alignment as the preview shows it.
public enum DocAlign { Start, Center, End, Justify }

/// A block of a Word document in body order.
public abstract record DocBlock;

/// A paragraph: alignment, heading size/weight (null size for body text), list prefix and its runs.
public sealed record DocParagraph(DocAlign Align, double? HeadingSize, bool HeadingBold, string? Bullet, IReadOnlyList<DocRun> Runs) : DocBlock;

/// A table as rows of cell texts.
public sealed record DocTableBlock(IReadOnlyList<string[]> Rows) : DocBlock;

/// An inline picture's encoded bytes (PNG, JPEG, GIF, BMP or WebP).
public sealed record DocImageBlock(byte[] Data) : DocBlock;

/// A run of equally formatted text; FontSize in points, ColorHex as bare RRGGBB (or "auto").
public sealed record DocRun(string Text, double? FontSize, bool Bold, bool Italic, bool Underline, bool Strike, string? ColorHex);

/// Reads a .docx into formatted paragraphs, tables and inline images for the preview.
public static class DocxFormatting
{
    /// Up to maxBlocks blocks of the document body; null when the file has no body.
    public static IReadOnlyList<DocBlock>? ReadBlocks(string path, int maxBlocks = 1200)
    {
        // Opened read-only, and the using disposes the package when the method exits, so picture
        // streams must be copied out before returning, as the loop below does.
        using var doc = WordprocessingDocument.Open(path, false);
        var main = doc.MainDocumentPart;
        var body = main?.Document?.Body;
        if (main == null || body == null) return null;
        // Style ids may repeat, and grouping keeps the first definition per id. Without a styles
        // part the dictionary is empty and style lookups just miss.
        var styles = main.StyleDefinitionsPart?.Styles?.Elements<W.Style>()
            .Where(s => s.StyleId?.Value != null).GroupBy(s => s.StyleId!.Value!)
            .ToDictionary(g => g.Key, g => g.First()) ?? [];
        // One instance serves the whole document so that list counters continue from paragraph to
        // paragraph.
        var lists = new ListNumbering(main.NumberingDefinitionsPart?.Numbering, styles);
        var blocks = new List<DocBlock>();
        foreach (var el in BodyElements(body))
        {
            // The check runs before each body element, but one paragraph can add a text block plus
            // several images, so the list may overshoot the limit; the trim at the end cuts it
            // back.
            if (blocks.Count >= maxBlocks) break;
            if (el is W.Table table)
            {
                // Each cell becomes its text with its paragraphs joined by newlines. Rows without
                // cells are dropped, and a table whose rows are all dropped adds no block.
                var rows = table.Elements<W.TableRow>()
                    .Select(r => r.Elements<W.TableCell>().Select(CellText).ToArray())
                    .Where(r => r.Length > 0).ToList();
                if (rows.Count > 0) blocks.Add(new DocTableBlock(rows));
            }
            else if (el is W.Paragraph p)
            {
                // Runs are gathered from all descendants, so runs inside hyperlinks or other
                // wrappers are kept; runs that yield no text are dropped.
                var runs = p.Descendants<W.Run>().Select(ReadRun).Where(r => r.Text.Length > 0).ToList();
                // Each picture reference is resolved through its relationship id to an image part.
                // Ids that don't resolve and parts that aren't image parts become null and are
                // filtered out, as are content types DocumentText.IsViewableImage rejects.
                var images = p.Descendants<A.Blip>()
                    .Select(b => b.Embed?.Value is { } id && main.TryGetPartById(id, out var part) ? part as ImagePart : null)
                    .Where(i => i != null && DocumentText.IsViewableImage(i.ContentType)).ToList();
                // A paragraph holding only pictures adds no text block, while an empty paragraph
                // with no pictures still adds one, so blank lines survive in the preview.
                if (runs.Count > 0 || images.Count == 0)
                    blocks.Add(ReadParagraph(p, runs, styles, lists));
                foreach (var img in images)
                {
                    using var s = img!.GetStream();
                    using var ms = new MemoryStream();
                    s.CopyTo(ms);
                    blocks.Add(new DocImageBlock(ms.ToArray()));
                }
            }
        }
        // Example: with maxBlocks 1200 and 1199 blocks so far, a paragraph with text and two
        // images brings the count to 1202, and this trims it back to 1200.
        return blocks.Count > maxBlocks ? blocks.GetRange(0, maxBlocks) : blocks;
    }

    /// Paragraphs and tables of the body, with content controls (SDT) unwrapped.
    private static IEnumerable<OpenXmlElement> BodyElements(OpenXmlElement parent)
    {
        // Only direct children are looked at. Other element kinds, such as section properties, are
        // skipped, and nested content controls are unwrapped recursively.
        foreach (var el in parent.ChildElements)
        {
            if (el is W.SdtBlock sdt && sdt.SdtContentBlock != null)
                foreach (var inner in BodyElements(sdt.SdtContentBlock)) yield return inner;
            else if (el is W.Paragraph or W.Table) yield return el;
        }
    }

    /// <summary>
    /// Only the cell's direct paragraph children are read, so text in a table nested inside the
    /// cell is not included.
    /// </summary>
    private static string CellText(W.TableCell cell) =>
        string.Join("\n", cell.Elements<W.Paragraph>().Select(p => string.Concat(p.Descendants<W.Text>().Select(t => t.Text))));

    private static DocRun ReadRun(W.Run run)
    {
        // Tabs and line or carriage breaks map to their characters; any other child element adds
        // nothing.
        var text = string.Concat(run.ChildElements.Select(c => c switch
        {
            W.Text t => t.Text,
            W.TabChar => "\t",
            W.Break or W.CarriageReturn => "\n",
            _ => string.Empty
        }));
        var rp = run.RunProperties;
        // The size is stored in half-points, so a value of "24" gives 12 points; a value that
        // doesn't parse leaves the size null.
        double? size = rp?.FontSize?.Val?.Value is { } hp && double.TryParse(hp, NumberStyles.Float, CultureInfo.InvariantCulture, out var h)
            ? h / 2 : null;
        return new DocRun(text, size, On(rp?.Bold), On(rp?.Italic),
            rp?.Underline?.Val?.Value is { } u ? u != W.UnderlineValues.None : rp?.Underline != null,
            On(rp?.Strike) || On(rp?.DoubleStrike), rp?.Color?.Val?.Value);
    }

    /// A toggle property is on when present without val="false"/"0".
    private static bool On(W.OnOffType? prop) => prop != null && (prop.Val?.Value ?? true);

    private static DocParagraph ReadParagraph(W.Paragraph p, List<DocRun> runs, Dictionary<string, W.Style> styles, ListNumbering lists)
    {
        var pp = p.ParagraphProperties;
        var jc = pp?.Justification?.Val?.Value;
        var styleId = pp?.ParagraphStyleId?.Val?.Value;
        // Direct justification wins. Only when it is absent is the paragraph style's own
        // justification used, and that style's base styles are not followed.
        if (jc == null && styleId != null && styles.TryGetValue(styleId, out var st))
            jc = st.StyleParagraphProperties?.Justification?.Val?.Value;
        // Right and End both map to End, and Both and Distribute map to Justify; anything else,
        // including no value, is Start.
        var align = jc == W.JustificationValues.Center ? DocAlign.Center
            : jc == W.JustificationValues.Right || jc == W.JustificationValues.End ? DocAlign.End
            : jc == W.JustificationValues.Both || jc == W.JustificationValues.Distribute ? DocAlign.Justify
            : DocAlign.Start;
        double? heading = HeadingSize(styleId, styles);
        // Boldness here follows from being a heading, not from run formatting.
        return new DocParagraph(align, heading, heading != null, lists.Prefix(pp), runs);
    }

    /// Preview size for Title and "heading 1".."heading 9" styles (matched by the style's built-in name, so localized ids work).
    private static double? HeadingSize(string? styleId, Dictionary<string, W.Style> styles)
    {
        if (styleId == null) return null;
        // Falls back to the id when the style is unknown or unnamed. Spaces are removed and case
        // lowered, so "heading 2" becomes "heading2".
        var name = (styles.TryGetValue(styleId, out var st) ? st.StyleName?.Val?.Value : null) ?? styleId;
        name = name.Replace(" ", string.Empty).ToLowerInvariant();
        if (name == "title") return 24;
        // The text after "heading" must parse as an integer, so "heading2" gives level 2 and size
        // 17, while "headingx" is not a heading. Any level other than 1 to 3 gets 14.
        if (!name.StartsWith("heading") || !int.TryParse(name.AsSpan(7), out int level)) return null;
        return level switch { 1 => 20, 2 => 17, 3 => 15, _ => 14 };
    }

    /// Numbering state for list paragraphs: counts per list and level, formatted with the level's text ("%1.").
    private sealed class ListNumbering
    {
        private readonly W.Numbering? _numbering;
        private readonly Dictionary<string, W.Style> _styles;
        /// <summary>
        /// Keyed by numbering instance id, each entry holding one counter for each level 0 to 8.
        /// </summary>
        private readonly Dictionary<int, int[]> _counters = new();

        public ListNumbering(W.Numbering? numbering, Dictionary<string, W.Style> styles)
        {
            _numbering = numbering;
            _styles = styles;
        }

        public string? Prefix(W.ParagraphProperties? pp)
        {
            var np = pp?.NumberingProperties;
            // Numbering on the paragraph wins; otherwise the paragraph style's numbering is used,
            // again without following base styles.
            if (np == null && pp?.ParagraphStyleId?.Val?.Value is { } sid && _styles.TryGetValue(sid, out var st))
                np = st.StyleParagraphProperties?.NumberingProperties;
            // A numbering id of 0 means the paragraph is not a list item.
            if (_numbering == null || np?.NumberingId?.Val?.Value is not int numId || numId == 0) return null;
            // The level is clamped into 0 to 8 so it always indexes one of the nine counters.
            int ilvl = Math.Clamp(np.NumberingLevelReference?.Val?.Value ?? 0, 0, 8);
            var num = _numbering.Elements<W.NumberingInstance>().FirstOrDefault(n => n.NumberID?.Value == numId);
            var absId = num?.AbstractNumId?.Val?.Value;
            var abs = _numbering.Elements<W.AbstractNum>().FirstOrDefault(a => a.AbstractNumberId?.Value == absId);
            if (abs == null) return null;
            var levels = new Dictionary<int, W.Level>();
            // TryAdd keeps the first definition of each level index; a level without an index
            // counts as level 0.
            foreach (var l in abs.Elements<W.Level>()) levels.TryAdd(l.LevelIndex?.Value ?? 0, l);
            if (!levels.TryGetValue(ilvl, out var level)) return null;

            if (!_counters.TryGetValue(numId, out var counts)) _counters[numId] = counts = new int[9];
            // The first item at a level takes the level's start value (1 when none is set), and
            // each later item adds one.
            counts[ilvl] = counts[ilvl] == 0 ? (level.StartNumberingValue?.Val?.Value ?? 1) : counts[ilvl] + 1;
            // Resetting the deeper levels makes a sub-list restart after each new parent item: 1,
            // 1a, 1b, 2, then 2a rather than 2c.
            for (int i = ilvl + 1; i < 9; i++) counts[i] = 0;

            var indent = new string(' ', ilvl * 4);
            // Bullet levels show a fixed dot and ignore the counter and level text.
            if (level.NumberingFormat?.Val?.Value == W.NumberFormatValues.Bullet) return indent + "• ";
            // Placeholders %1 to %n stand for the counters of levels 0 to n-1, each formatted with
            // its own level's format. Example: "%1.%2." with counters 2 and 3 in decimal gives
            // "2.3. " after a 4-space indent for level 1.
            var text = level.LevelText?.Val?.Value ?? "%" + (ilvl + 1) + ".";
            for (int i = 0; i <= ilvl; i++)
            {
                var fmt = levels.TryGetValue(i, out var l) ? l.NumberingFormat?.Val?.Value : null;
                // Math.Max keeps a parent counter that hasn't started from printing as 0.
                text = text.Replace("%" + (i + 1), Format(Math.Max(counts[i], 1), fmt));
            }
            return indent + text + " ";
        }

        private static string Format(int n, W.NumberFormatValues? fmt)
        {
            if (fmt == W.NumberFormatValues.LowerLetter) return Letters(n).ToLowerInvariant();
            if (fmt == W.NumberFormatValues.UpperLetter) return Letters(n);
            if (fmt == W.NumberFormatValues.LowerRoman) return Roman(n).ToLowerInvariant();
            if (fmt == W.NumberFormatValues.UpperRoman) return Roman(n);
            // Any format other than letters or roman numerals, including none, falls back to
            // decimal.
            return n.ToString(CultureInfo.InvariantCulture);
        }

        // Word repeats the letter past Z: 27 → AA, 28 → BB.
        private static string Letters(int n) => new((char)('A' + (n - 1) % 26), (n - 1) / 26 + 1);

        private static string Roman(int n)
        {
            var sb = new System.Text.StringBuilder();
            // Greedy subtraction from the largest value down: 14 takes X, then IV, giving XIV.
            foreach (var (value, digits) in new[] { (1000, "M"), (900, "CM"), (500, "D"), (400, "CD"), (100, "C"), (90, "XC"),
                         (50, "L"), (40, "XL"), (10, "X"), (9, "IX"), (5, "V"), (4, "IV"), (1, "I") })
                for (; n >= value; n -= value) sb.Append(digits);
            return sb.ToString();
        }
    }
}
