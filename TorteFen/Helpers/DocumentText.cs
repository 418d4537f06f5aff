/*
 * Pulls preview text and structure out of Word, Excel, PowerPoint, OpenDocument and PDF files.
 * OfficeText picks a reader by extension. Sheets and slides go through XlsxWorkbook and
 * ReadSlides, which also serve the public grid and slide previews. Spreadsheet cells are decoded
 * by CellText from the shared-string table and the date style indexes that DateStyles builds once
 * per workbook. Files are opened read-only and disposed before each method returns. No exceptions
 * are caught here, so an unreadable or corrupt file throws to the caller.
 */
using System.Globalization;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace TorteFen.Helpers;

/// One worksheet as read for the preview grid; Width is the widest row's cell count.
public sealed record XlsxSheet(string Name, IReadOnlyList<XlsxRow> Rows, int Width);

/// A non-empty sheet row: its 1-based sheet row number and cell texts by column (A = 0).
public sealed record XlsxRow(int Number, string[] Cells);

/// One slide's title, text lines (one per paragraph or table row) and decodable images.
public sealed record SlideContent(string? Title, IReadOnlyList<string> Lines, IReadOnlyList<byte[]> Images);

/// Text and structure extraction from office files (OpenXML, OpenDocument) and PDFs for previews.
public static class DocumentText
{
    /// <summary>
    /// These are matched against the lower-cased extension including its dot, so entries must be
    /// lower case with a leading dot.
    /// </summary>
    private static readonly string[] OpenXmlWord = { ".docx", ".docm", ".dotx", ".dotm" };
    private static readonly string[] OpenXmlSheet = { ".xlsx", ".xlsm", ".xltx", ".xltm" };
    private static readonly string[] OpenXmlSlides = { ".pptx", ".pptm", ".potx", ".ppsx" };
    /// <summary>
    /// All three OpenDocument kinds share one reader that takes the paragraphs and headings of
    /// content.xml.
    /// </summary>
    private static readonly string[] OpenDocument = { ".odt", ".ods", ".odp" };

    /// True for the office formats OfficeText can read.
    public static bool IsExtractableDoc(string path)
    {
        // A path without an extension gives "", which matches no list.
        var ext = Path.GetExtension(path).ToLowerInvariant();
        return OpenXmlWord.Contains(ext) || OpenXmlSheet.Contains(ext) || OpenXmlSlides.Contains(ext) || OpenDocument.Contains(ext);
    }

    /// Plain text of an office file, at most maxChars long; empty when it has none or the format is unknown.
    public static string OfficeText(string path, int maxChars = 50000)
    {
        var ext = Path.GetExtension(path).ToLowerInvariant();
        var sb = new StringBuilder();
        // The length check runs after each append, so the text can pass maxChars by one paragraph
        // before the final Cut.
        if (OpenXmlWord.Contains(ext))
        {
            using var doc = WordprocessingDocument.Open(path, false);
            var body = doc.MainDocumentPart?.Document?.Body;
            if (body != null)
                foreach (var p in body.Descendants<W.Paragraph>())
                {
                    // Body descendants include paragraphs inside tables, so each table cell
                    // paragraph becomes its own line.
                    sb.AppendLine(string.Concat(p.Descendants<W.Text>().Select(t => t.Text)));
                    if (sb.Length >= maxChars) break;
                }
        }
        else if (OpenXmlSheet.Contains(ext))
        {
            // A null result, meaning a workbook without sheets, becomes an empty list.
            var sheets = XlsxWorkbook(path, 5000, 100, 50) ?? [];
            foreach (var sheet in sheets)
            {
                // Sheet names act as headings only when there is more than one non-empty sheet.
                if (sheets.Count > 1) sb.AppendLine(sheet.Name);
                foreach (var row in sheet.Rows) sb.AppendLine(string.Join('\t', row.Cells).TrimEnd());
                // The limit is checked per sheet, so one large sheet can overshoot until Cut trims
                // it.
                if (sb.Length >= maxChars) break;
            }
        }
        else if (OpenXmlSlides.Contains(ext))
        {
            // Images are off here, so pictures are not read into memory.
            foreach (var slide in ReadSlides(path, 1000, false) ?? [])
            {
                if (!string.IsNullOrEmpty(slide.Title)) sb.AppendLine(slide.Title);
                foreach (var line in slide.Lines) sb.AppendLine(line);
                // A blank line separates slides.
                sb.AppendLine();
                if (sb.Length >= maxChars) break;
            }
        }
        else if (OpenDocument.Contains(ext))
        {
            using var zip = ZipFile.OpenRead(path);
            var entry = zip.GetEntry("content.xml");
            if (entry != null)
            {
                using var s = entry.Open();
                XNamespace text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
                // Value joins all descendant text of the element, including spans and links.
                foreach (var el in XDocument.Load(s).Descendants().Where(e => e.Name == text + "p" || e.Name == text + "h"))
                {
                    sb.AppendLine(el.Value);
                    if (sb.Length >= maxChars) break;
                }
            }
        }
        // Trimming happens before cutting, so leading whitespace does not count toward maxChars.
        return Cut(sb.ToString().Trim(), maxChars);
    }

    /// Text of a PDF's pages in reading order, at most maxChars long; null when it has no text.
    public static string? PdfText(string path, int maxChars)
    {
        using var pdf = PdfDocument.Open(path);
        var sb = new StringBuilder();
        foreach (var page in pdf.GetPages())
        {
            // An extra blank line separates pages.
            sb.AppendLine(ContentOrderTextExtractor.GetText(page)).AppendLine();
            if (sb.Length >= maxChars) break;
        }
        var text = Cut(sb.ToString().Trim(), maxChars);
        // Unlike OfficeText, a text-less PDF gives null rather than an empty string.
        return text.Length == 0 ? null : text;
    }

    /// The first maxSheets worksheets with up to maxRows non-empty rows and maxCols columns each.
    /// Empty sheets are left out; dates show as yyyy-MM-dd, numbers with at most 15 digits.
    public static IReadOnlyList<XlsxSheet>? XlsxWorkbook(string path, int maxRows = 300, int maxCols = 40, int maxSheets = 12)
    {
        using var doc = SpreadsheetDocument.Open(path, false);
        var wb = doc.WorkbookPart;
        if (wb?.Workbook?.Sheets == null) return null;
        // Shared strings are kept by position, because shared-string cells store an index into
        // this table. InnerText joins rich-text runs.
        var shared = wb.SharedStringTablePart?.SharedStringTable?.Elements<S.SharedStringItem>().Select(i => i.InnerText).ToArray() ?? [];
        var dateStyles = DateStyles(wb.WorkbookStylesPart?.Stylesheet);
        var result = new List<XlsxSheet>();
        foreach (var sheet in wb.Workbook.Sheets.Elements<S.Sheet>().Take(maxSheets))
        {
            // Sheets whose relationship does not resolve to a WorksheetPart, such as chart sheets,
            // are skipped.
            if (sheet.Id?.Value is not { } id || wb.GetPartById(id) is not WorksheetPart part) continue;
            var rows = new List<XlsxRow>();
            int width = 0;
            // The reader streams the part, so only rows up to maxRows are materialised, one at a
            // time through LoadCurrentElement.
            using var reader = OpenXmlReader.Create(part);
            // maxRows counts kept rows only, because empty rows are skipped before they are added.
            while (rows.Count < maxRows && reader.Read())
            {
                if (reader.ElementType != typeof(S.Row) || !reader.IsStartElement) continue;
                var row = (S.Row)reader.LoadCurrentElement()!;
                var cells = new string[maxCols];
                int used = 0, next = 0;
                foreach (var cell in row.Elements<S.Cell>())
                {
                    // A cell without a reference follows the previous one. For example, after "C7"
                    // (column 2), an unreferenced cell lands in column 3.
                    int col = cell.CellReference?.Value is { } r ? ColumnIndex(r) : next;
                    next = col + 1;
                    // next still advances past skipped wide columns, so later unreferenced cells
                    // keep their place.
                    if (col >= maxCols) continue;
                    var v = CellText(cell, shared, dateStyles);
                    if (v.Length == 0) continue;
                    cells[col] = v;
                    used = Math.Max(used, col + 1);
                }
                if (used == 0) continue;
                // Columns after the last filled one are dropped, and gaps become "". For example,
                // A and C filled give ["a", "", "c"].
                var values = cells.Take(used).Select(c => c ?? string.Empty).ToArray();
                // Without a RowIndex, the position among kept rows stands in as the row number.
                rows.Add(new XlsxRow((int)(row.RowIndex?.Value ?? (uint)(rows.Count + 1)), values));
                width = Math.Max(width, used);
            }
            // Empty sheets are left out, so list positions need not match workbook positions.
            if (rows.Count > 0) result.Add(new XlsxSheet(sheet.Name?.Value ?? string.Empty, rows, width));
        }
        return result;
    }

    /// The first maxSlides slides in show order, with their pictures.
    public static IReadOnlyList<SlideContent>? PptxSlides(string path, int maxSlides = 100) => ReadSlides(path, maxSlides, true);

    /// <summary>
    /// Slides follow SlideIdList, which is show order, not part order.
    /// </summary>
    private static List<SlideContent>? ReadSlides(string path, int maxSlides, bool images)
    {
        using var doc = PresentationDocument.Open(path, false);
        var pres = doc.PresentationPart;
        var ids = pres?.Presentation?.SlideIdList?.Elements<P.SlideId>();
        if (pres == null || ids == null) return null;
        var result = new List<SlideContent>();
        foreach (var sid in ids.Take(maxSlides))
        {
            if (sid.RelationshipId?.Value is not { } rid || pres.GetPartById(rid) is not SlidePart part) continue;
            string? title = null;
            var lines = new List<string>();
            var pics = new List<byte[]>();
            var tree = part.Slide?.CommonSlideData?.ShapeTree;
            // A slide without a shape tree is left out entirely, while a slide with a tree is
            // always added, even when it has no text.
            if (tree == null) continue;
            // Descendants walks in document order and reaches into grouped shapes and table
            // frames.
            foreach (var el in tree.Descendants())
            {
                if (el is P.Shape shape && shape.TextBody != null)
                {
                    var ph = shape.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape?.Type?.Value;
                    var paras = shape.TextBody.Elements<A.Paragraph>()
                        .Select(p => string.Concat(p.Descendants<A.Text>().Select(t => t.Text)).Trim())
                        .Where(s => s.Length > 0).ToList();
                    // The first title placeholder sets the title, even to "" when it holds no
                    // text. Any later title shapes go to lines.
                    if (title == null && (ph == P.PlaceholderValues.Title || ph == P.PlaceholderValues.CenteredTitle))
                        title = string.Join(' ', paras);
                    else lines.AddRange(paras);
                }
                else if (el is A.TableRow row)
                {
                    var line = string.Join(" | ", row.Elements<A.TableCell>().Select(c => c.InnerText.Trim()));
                    // Rows whose cells are all blank are skipped.
                    if (line.Trim(' ', '|').Length > 0) lines.Add(line);
                }
                else if (images && el is P.Picture pic && pic.BlipFill?.Blip?.Embed?.Value is { } embed &&
                         part.GetPartById(embed) is ImagePart img && IsViewableImage(img.ContentType))
                {
                    // The bytes are copied out so they outlive the document, which is disposed on
                    // return. Linked pictures without an embed ID are not read.
                    using var s = img.GetStream();
                    using var ms = new MemoryStream();
                    s.CopyTo(ms);
                    pics.Add(ms.ToArray());
                }
            }
            result.Add(new SlideContent(title, lines, pics));
        }
        return result;
    }

    /// Image types the preview's bitmap decoder reads (not EMF/WMF/TIFF/SVG).
    internal static bool IsViewableImage(string contentType) =>
        contentType is "image/png" or "image/jpeg" or "image/gif" or "image/bmp" or "image/webp";

    /// <summary>
    /// The checks run in a fixed order: inline strings first, because their text is not in
    /// CellValue; then shared, boolean and other typed values; and numbers last, where date styling
    /// can apply.
    /// </summary>
    private static string CellText(S.Cell cell, string[] shared, HashSet<uint> dateStyles)
    {
        if (cell.DataType?.Value == S.CellValues.InlineString) return cell.InlineString?.InnerText ?? string.Empty;
        var raw = cell.CellValue?.Text ?? string.Empty;
        if (raw.Length == 0) return raw;
        var type = cell.DataType?.Value;
        if (type == S.CellValues.SharedString)
            return int.TryParse(raw, out int i) && i >= 0 && i < shared.Length ? shared[i] : string.Empty;
        if (type == S.CellValues.Boolean) return raw == "1" ? "TRUE" : "FALSE";
        // Other explicit types, such as formula strings and errors, pass through raw.
        if (type != null && type != S.CellValues.Number) return raw;
        if (!double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return raw;
        // DateTime.FromOADate rejects serials of 2958466 and above, and negative serials are
        // excluded as well. A fraction below one is a pure time, so 0.5 gives "12:00:00".
        if (cell.StyleIndex?.Value is { } st && dateStyles.Contains(st) && d >= 0 && d < 2958466)
        {
            var dt = DateTime.FromOADate(d);
            return dt.TimeOfDay == TimeSpan.Zero ? dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : dt.ToString(d < 1 ? "HH:mm:ss" : "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        }
        // G15 hides binary noise, so 0.30000000000000004 shows as "0.3".
        return d.ToString("G15", CultureInfo.InvariantCulture);
    }

    /// Indexes of cell formats whose number format is a date or time (built-in 14-22, 45-47, or custom with d/m/y/h/s).
    private static HashSet<uint> DateStyles(S.Stylesheet? styles)
    {
        // A cell's StyleIndex is a position in CellFormats, so the set holds positions, counted
        // below in element order.
        var set = new HashSet<uint>();
        if (styles?.CellFormats == null) return set;
        var custom = styles.NumberingFormats?.Elements<S.NumberingFormat>()
            .Where(f => f.NumberFormatId?.Value != null)
            .ToDictionary(f => f.NumberFormatId!.Value, f => f.FormatCode?.Value ?? string.Empty) ?? [];
        uint index = 0;
        foreach (var xf in styles.CellFormats.Elements<S.CellFormat>())
        {
            // A format without a number format ID counts as 0, which is not a date.
            uint id = xf.NumberFormatId?.Value ?? 0;
            bool date = id is >= 14 and <= 22 or >= 45 and <= 47 ||
                        custom.TryGetValue(id, out var code) && IsDateFormat(code);
            if (date) set.Add(index);
            index++;
        }
        return set;
    }

    /// <summary>
    /// Examples: "dd/mm" is a date, "[Red]0.00" is not, and "0\"days\"" is not, because its letters
    /// are quoted.
    /// </summary>
    private static bool IsDateFormat(string code)
    {
        // Quoted literals and [..] sections (colours, locales) hold no date parts.
        bool quoted = false, bracket = false;
        foreach (char ch in code)
        {
            if (ch == '"') quoted = !quoted;
            else if (!quoted && ch == '[') bracket = true;
            else if (!quoted && ch == ']') bracket = false;
            else if (!quoted && !bracket && "dmyhsDMYHS".Contains(ch)) return true;
        }
        return false;
    }

    /// "C7" → 2, "AA1" → 26.
    private static int ColumnIndex(string reference)
    {
        // Letters are read as base 26 with A = 1, and reading stops at the first digit. For
        // example, "AA1" gives 1, then 1 × 26 + 1 = 27, and the result is 26.
        int n = 0;
        foreach (char ch in reference)
        {
            if (!char.IsAsciiLetter(ch)) break;
            n = n * 26 + char.ToUpperInvariant(ch) - 'A' + 1;
        }
        return n - 1;
    }

    /// <summary>
    /// Cuts by UTF-16 code units, which can split a surrogate pair at the boundary.
    /// </summary>
    private static string Cut(string text, int maxChars) => text.Length > maxChars ? text[..maxChars] : text;
}
