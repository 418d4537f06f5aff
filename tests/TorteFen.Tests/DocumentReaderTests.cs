/*
 * Builds small documents and archives on disk with the OpenXML SDK, ZipFile, TarFile and a
 * hand-written PDF, then checks what the readers in TorteFen.Helpers extract from them. The checks
 * cover Word blocks in order, spreadsheet rows placed by column, slide titles and lines,
 * OpenDocument and PDF text, and archive listings. Each test instance gets one temporary
 * directory, which Dispose deletes recursively.
 */
using System.Formats.Tar;
using System.IO.Compression;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using TorteFen.Helpers;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;
using WP = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace TorteFen.Tests;

public sealed class DocumentReaderTests : IDisposable
{
    // 1x1 PNG.
    private static readonly byte[] Png = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

    /// <summary>
    /// xUnit creates a new instance for each test, so each test has its own directory and file
    /// names can repeat across tests.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("tortefen-docs").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    private string PathOf(string name) => Path.Combine(_dir, name);

    [Fact]
    public void DocxBlocks_KeepHeadingFormattingTableAndImageInOrder()
    {
        var path = PathOf("t.docx");
        // The using block closes the package before the read, so all parts are written to t.docx.
        using (var doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
        {
            var main = doc.AddMainDocumentPart();
            // The image part gets a relationship id, and the Blip below refers to it through
            // Embed.
            var img = main.AddImagePart(ImagePartType.Png);
            img.FeedData(new MemoryStream(Png));
            static W.TableCell Cell(string t) => new(new W.Paragraph(new W.Run(new W.Text(t))));
            // Four top-level blocks: a Heading1 paragraph, a centred paragraph with one bold red
            // run, a 2 × 2 table and a paragraph holding only an inline picture.
            main.Document = new W.Document(new W.Body(
                new W.Paragraph(new W.ParagraphProperties(new W.ParagraphStyleId { Val = "Heading1" }), new W.Run(new W.Text("Title"))),
                new W.Paragraph(new W.ParagraphProperties(new W.Justification { Val = W.JustificationValues.Center }),
                    new W.Run(new W.RunProperties(new W.Bold(), new W.Color { Val = "FF0000" }), new W.Text("Red"))),
                new W.Table(new W.TableRow(Cell("A"), Cell("B")), new W.TableRow(Cell("1"), Cell("2"))),
                new W.Paragraph(new W.Run(new W.Drawing(new WP.Inline(new A.Graphic(new A.GraphicData(
                    new Pic.Picture(new Pic.BlipFill(new A.Blip { Embed = main.GetIdOfPart(img) })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })))))));
        }

        var blocks = DocxFormatting.ReadBlocks(path, 1200)!;

        Assert.Equal(4, blocks.Count);
        var heading = Assert.IsType<DocParagraph>(blocks[0]);
        // Heading1 must come back as size 20 and bold, with its text in a single run.
        Assert.Equal((20.0, true, "Title"), (heading.HeadingSize!.Value, heading.HeadingBold, heading.Runs.Single().Text));
        var red = Assert.IsType<DocParagraph>(blocks[1]);
        Assert.Equal(DocAlign.Center, red.Align);
        Assert.Equal(new DocRun("Red", null, true, false, false, false, "FF0000"), red.Runs.Single());
        // Table cells flatten to their text, row by row.
        Assert.Equal(new[] { new[] { "A", "B" }, new[] { "1", "2" } }, Assert.IsType<DocTableBlock>(blocks[2]).Rows);
        // The picture resolves through its relationship to the same PNG bytes that were stored.
        Assert.Equal(Png, Assert.IsType<DocImageBlock>(blocks[3]).Data);
    }

    [Fact]
    public void XlsxWorkbook_PlacesCellsByColumnAndKeepsRowNumbers()
    {
        var path = PathOf("t.xlsx");
        using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
        {
            var wb = doc.AddWorkbookPart();
            var ws = wb.AddNewPart<WorksheetPart>();
            // Shared string index 0 is "Name", which A1 refers to with the value "0".
            wb.AddNewPart<SharedStringTablePart>().SharedStringTable = new S.SharedStringTable(new S.SharedStringItem(new S.Text("Name")));
            // Cell format 1 carries number format 14, a built-in date format, so B3 with style 1
            // is read as a date.
            wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new S.Stylesheet(new S.CellFormats(new S.CellFormat(), new S.CellFormat { NumberFormatId = 14 }));
            // Cells sit at A1, C1 and B3, leaving B1, all of row 2 and A3 empty.
            ws.Worksheet = new S.Worksheet(new S.SheetData(
                new S.Row(new S.Cell { CellReference = "A1", DataType = S.CellValues.SharedString, CellValue = new S.CellValue("0") },
                    new S.Cell { CellReference = "C1", CellValue = new S.CellValue("1.5") }) { RowIndex = 1 },
                new S.Row(new S.Cell { CellReference = "B3", StyleIndex = 1, CellValue = new S.CellValue("45322") }) { RowIndex = 3 }));
            wb.Workbook = new S.Workbook(new S.Sheets(new S.Sheet { Name = "Data", SheetId = 1, Id = wb.GetIdOfPart(ws) }));
        }

        var sheet = DocumentText.XlsxWorkbook(path, 300, 40, 12)!.Single();

        // Width 3 counts columns A to C.
        Assert.Equal(("Data", 3), (sheet.Name, sheet.Width));
        // Row 2 has no data and is dropped, but the remaining rows keep their sheet numbers 1 and
        // 3 instead of being renumbered.
        Assert.Equal(new[] { 1, 3 }, sheet.Rows.Select(r => r.Number));
        // C1 lands in the third slot with an empty string for B1, and the number is kept as
        // written.
        Assert.Equal(new[] { "Name", "", "1.5" }, sheet.Rows[0].Cells);
        // Row 3 ends at its last cell, B, and is not padded to the sheet width; the serial 45322
        // must show as 2024-01-31.
        Assert.Equal(new[] { "", "2024-01-31" }, sheet.Rows[1].Cells);
    }

    [Fact]
    public void PptxSlides_SplitTitleFromLinesAndReadPictures()
    {
        var path = PathOf("t.pptx");
        using (var doc = PresentationDocument.Create(path, PresentationDocumentType.Presentation))
        {
            var pres = doc.AddPresentationPart();
            var slide = pres.AddNewPart<SlidePart>();
            var img = slide.AddImagePart(ImagePartType.Png);
            img.FeedData(new MemoryStream(Png));
            static P.Shape Shape(P.PlaceholderValues type, params string[] paras) => new(
                new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2, Name = "s" }, new P.NonVisualShapeDrawingProperties(),
                    new P.ApplicationNonVisualDrawingProperties(new P.PlaceholderShape { Type = type })),
                new P.TextBody(paras.Select(t => new A.Paragraph(new A.Run(new A.Text(t))))));
            // The body shape comes before the title shape, so the test shows the title is found by
            // placeholder type and not by position.
            slide.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(
                Shape(P.PlaceholderValues.Body, "First", "Second"),
                Shape(P.PlaceholderValues.Title, "Intro"),
                new P.Picture(new P.BlipFill(new A.Blip { Embed = slide.GetIdOfPart(img) })))));
            // A slide is reached only through the presentation's slide id list and its
            // relationship id.
            pres.Presentation = new P.Presentation(new P.SlideIdList(new P.SlideId { Id = 256, RelationshipId = pres.GetIdOfPart(slide) }));
        }

        var s = DocumentText.PptxSlides(path, 100)!.Single();

        Assert.Equal("Intro", s.Title);
        Assert.Equal(new[] { "First", "Second" }, s.Lines);
        Assert.Equal(Png, s.Images.Single());
    }

    [Fact]
    public void OfficeText_ReadsOpenDocumentParagraphsUpToMaxChars()
    {
        var path = PathOf("t.odt");
        // An .odt is a zip archive; writing only content.xml is enough for these reads.
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
        using (var w = new StreamWriter(zip.CreateEntry("content.xml").Open()))
            w.Write("<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " +
                    "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"><office:body><office:text>" +
                    "<text:h>Head</text:h><text:p>Body line</text:p></office:text></office:body></office:document-content>");

        Assert.True(DocumentText.IsExtractableDoc(path));
        // The heading and the paragraph become one line each; line endings are normalized because
        // the reader may use the platform newline.
        Assert.Equal("Head\nBody line", DocumentText.OfficeText(path, 50000).ReplaceLineEndings("\n"));
        // With a limit of 4 characters, the text stops right after "Head".
        Assert.Equal("Head", DocumentText.OfficeText(path, 4));
    }

    [Fact]
    public void PdfText_ExtractsPageText()
    {
        var path = PathOf("t.pdf");
        const string content = "BT /F1 12 Tf 20 100 Td (Hello PDF) Tj ET";
        // Five objects: catalog, page tree, one page, its content stream and a Type1 Helvetica
        // font; the stream draws "Hello PDF" with the Tj operator.
        string[] objs =
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 200] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
            $"<< /Length {content.Length} >>\nstream\n{content}\nendstream",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
        };
        var sb = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int i = 0; i < objs.Length; i++)
        {
            // StringBuilder lengths equal byte offsets because the file is written as ASCII; the
            // first object starts at 9, after the 9 characters of "%PDF-1.4\n".
            offsets.Add(sb.Length);
            sb.Append($"{i + 1} 0 obj\n{objs[i]}\nendobj\n");
        }
        int xref = sb.Length;
        // Entry 0 is the head of the free list, so the table has one more entry than there are
        // objects, matching /Size.
        sb.Append($"xref\n0 {objs.Length + 1}\n0000000000 65535 f \n");
        // Each offset is padded to ten digits, e.g. 9 becomes "0000000009 00000 n \n".
        foreach (var o in offsets) sb.Append($"{o:D10} 00000 n \n");
        // startxref gives the byte offset where the xref table begins, saved in xref before the
        // table was appended.
        sb.Append($"trailer\n<< /Size {objs.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        File.WriteAllText(path, sb.ToString(), Encoding.ASCII);

        Assert.Equal("Hello PDF", DocumentText.PdfText(path, 50000));
    }

    [Fact]
    public void ArchiveList_ShowsTopLevelFoldersFirstWithChildCounts()
    {
        var path = PathOf("t.zip");
        // Puts readme.txt at the top level and two files under src, one of them nested in src/lib.
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            foreach (var (name, text) in new[] { ("readme.txt", "hello"), ("src/a.cs", "x"), ("src/lib/b.cs", "y") })
                using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(text);

        Assert.True(ArchiveContents.CanList(path));
        var listing = ArchiveContents.List(path)!;

        Assert.False(listing.Encrypted);
        // The folder is listed before the file, although it comes later in the zip; the folder
        // reports size 0 and a child count, and readme.txt reports the 5 bytes of "hello".
        Assert.Equal(new[] { new ArchiveMember("src", true, 0, 2), new ArchiveMember("readme.txt", false, 5, 0) }, listing.Members);
    }

    [Fact]
    public void ArchiveList_FlagsEncryptedZipEntries()
    {
        var path = PathOf("t.zip");
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            zip.CreateEntry("secret.txt", CompressionLevel.NoCompression).Open().Dispose();
        // Set the "encrypted" bit of the local and central headers' general-purpose flags.
        var bytes = File.ReadAllBytes(path);
        // Scans every byte offset for the two header signatures, read with BitConverter in machine
        // byte order, and sets bit 0 of the flags field, which sits at offset 6 in a local header
        // and at 8 in a central one.
        for (int i = 0; i + 4 <= bytes.Length; i++)
        {
            uint sig = BitConverter.ToUInt32(bytes, i);
            if (sig == 0x04034b50) bytes[i + 6] |= 1;
            else if (sig == 0x02014b50) bytes[i + 8] |= 1;
        }
        File.WriteAllBytes(path, bytes);

        Assert.True(ArchiveContents.List(path)!.Encrypted);
    }

    [Fact]
    public void ArchiveList_ReadsCompressedTar()
    {
        Directory.CreateDirectory(PathOf("t/docs"));
        File.WriteAllText(PathOf("t/docs/a.txt"), "a");
        var path = PathOf("t.tar.gz");
        // includeBaseDirectory false puts docs at the archive root, so the listing shows docs
        // rather than t; the gzip layer shows that compressed tars are opened.
        using (var gz = new GZipStream(File.Create(path), CompressionLevel.Fastest))
            TarFile.CreateFromDirectory(PathOf("t"), gz, false);

        // One top-level folder holding one file.
        Assert.Equal(new ArchiveMember("docs", true, 0, 1), ArchiveContents.List(path)!.Members.Single());
    }
}
