/*
 * Builds a read-only preview control for a file from its path and category, or returns null so the
 * caller can fall back. CanRender and TryBuildAsync test the same category and extension rules in
 * the same order, so a file accepted by one reaches the matching builder in the other. The .md,
 * .docx, .xlsx and .pptx branches come before the generic extracted-text branch. Readers from
 * DocumentText, DocxFormatting and ArchiveContents run under Task.Run, and controls are created in
 * the calling context after each await. The structured Office builders fall back to plain
 * extracted text when their reader returns nothing, and results sit in a vertical-only
 * ScrollViewer styled from application resource keys.
 */
using TorteFen.Helpers;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System.IO;
using Windows.UI;

namespace TorteFen.Controls;

public static class DocumentPreview
{
	// ---- eligibility -----------------------------------------------------

	public static bool CanRender(string path, FileCategory cat)
	{
		// A null or empty path is rejected up front because every later check calls EndsWith on
		// it.
		if (string.IsNullOrEmpty(path)) return false;
		// Extension matching ignores case, so "Notes.MD" qualifies. The category must match too,
		// so a .md path reported as another category falls through to the later checks.
		if (cat == FileCategory.Document && path.EndsWith(".md", System.StringComparison.OrdinalIgnoreCase)) return true;
		if (cat == FileCategory.Document && path.EndsWith(".docx", System.StringComparison.OrdinalIgnoreCase)) return true;
		if (cat == FileCategory.Spreadsheet && path.EndsWith(".xlsx", System.StringComparison.OrdinalIgnoreCase)) return true;
		if (cat == FileCategory.Presentation && path.EndsWith(".pptx", System.StringComparison.OrdinalIgnoreCase)) return true;
		// Plain extracted text for other office formats.
		if ((cat == FileCategory.Document || cat == FileCategory.Spreadsheet || cat == FileCategory.Presentation) &&
			DocumentText.IsExtractableDoc(path))
			return true;
		// Archive listing.
		if (cat == FileCategory.Archive && ArchiveContents.CanList(path)) return true;
		// Keep this chain in step with TryBuildAsync. Otherwise CanRender could promise a preview
		// that the dispatcher never builds.
		return false;
	}

	// ---- dispatch --------------------------------------------------------

	public static async Task<FrameworkElement?> TryBuildAsync(string path, FileCategory cat)
	{
		try
		{
			// Branch order matches CanRender: exact extensions first, then extracted text, then
			// archives.
			if (cat == FileCategory.Document && path.EndsWith(".md", System.StringComparison.OrdinalIgnoreCase))
				return BuildMarkdown(path);
			if (cat == FileCategory.Document && path.EndsWith(".docx", System.StringComparison.OrdinalIgnoreCase))
				return await BuildDocxAsync(path);
			if (cat == FileCategory.Spreadsheet && path.EndsWith(".xlsx", System.StringComparison.OrdinalIgnoreCase))
				return await BuildXlsxAsync(path);
			if (cat == FileCategory.Presentation && path.EndsWith(".pptx", System.StringComparison.OrdinalIgnoreCase))
				return await BuildPptxAsync(path);
			if ((cat == FileCategory.Document || cat == FileCategory.Spreadsheet ||
				 cat == FileCategory.Presentation) && DocumentText.IsExtractableDoc(path))
				return await BuildOfficeTextAsync(path);
			if (cat == FileCategory.Archive && ArchiveContents.CanList(path))
				return await BuildArchiveAsync(path);
		}
		catch { /* corrupt/locked file: caller falls back to icon + metadata */ }
		// Reached when no branch matched or a builder threw. The builders can also return null
		// themselves when they find nothing to show.
		return null;
	}

	// ---- Markdown ----------------------------------------------------------
	// Rendered on the UI thread from at most the first 512 KB of the file.

	private const int MaxMarkdownBytes = 512 * 1024;

	/// <summary>
	/// Runs synchronously, unlike the other builders, so the file read happens on the calling
	/// thread.
	/// </summary>
	private static FrameworkElement BuildMarkdown(string path)
	{
		using var fs = OpenShared(path);
		// The cast is safe because the minimum never exceeds MaxMarkdownBytes. A 2 MB file gives n
		// = 524288, while a 100-byte file gives n = 100.
		int n = (int)System.Math.Min(fs.Length, MaxMarkdownBytes);
		var buf = new byte[n];
		// Only the bytes actually read are decoded. A cut at the limit can split a multi-byte
		// UTF-8 sequence, which the decoder turns into a replacement character.
		int read = fs.Read(buf, 0, n);
		var panel = MarkdownRichText.RenderPanel(System.Text.Encoding.UTF8.GetString(buf, 0, read));
		return panel == null ? null! : Scroller(panel);
	}

	// ---- Word / Excel / PowerPoint ----------------------------------------
	// Extracted off the UI thread.

	private static async Task<FrameworkElement?> BuildDocxAsync(string path)
	{
		// ReadBlocks runs on the thread pool, and the StackPanel is built after the await returns.
		var blocks = await Task.Run(() => DocxFormatting.ReadBlocks(path, 1200));
		// A null or empty block list falls back to plain extracted text, and that fallback may
		// itself yield null.
		if (blocks == null || blocks.Count == 0) return await BuildOfficeTextAsync(path);

		// Inline images sit in place between the paragraphs and tables.
		var panel = new StackPanel();
		foreach (var block in blocks)
		{
			// Block types other than these three are skipped without output.
			switch (block)
			{
				case DocParagraph p:
					panel.Children.Add(BuildParagraph(p));
					break;
				case DocTableBlock t:
					panel.Children.Add(WrapTable(BuildTable(t.Rows.ToList())));
					break;
				case DocImageBlock img:
					// Images are decoded one at a time inside the loop, so they keep their place
					// between the surrounding paragraphs and tables.
					panel.Children.Add(await BuildImage(img.Data));
					break;
			}
		}
		return Scroller(panel);
	}

	private static async Task<FrameworkElement?> BuildXlsxAsync(string path)
	{
		// The workbook is read on the thread pool, and the grid is built after the await.
		var sheets = await Task.Run(() => DocumentText.XlsxWorkbook(path, 300, 40, 12));
		if (sheets == null || sheets.Count == 0) return await BuildOfficeTextAsync(path);

		var stack = new StackPanel();
		// Sheet-name headings appear only when there is more than one sheet. A single sheet shows
		// just its grid.
		bool multi = sheets.Count > 1;
		foreach (var sheet in sheets)
		{
			if (multi)
				stack.Children.Add(new TextBlock
				{
					Text = sheet.Name, FontSize = 13, FontWeight = FontWeights.SemiBold,
					Margin = new Thickness(2, 6, 0, 4),
					Foreground = Res<Brush>("TextFillColorPrimaryBrush")
				});
			stack.Children.Add(WrapTable(BuildSheet(sheet)));
		}
		return Scroller(stack);
	}

	// Formatted grid: row numbers down the left, column letters across the top,
	// cell values in a bordered grid. Numeric cells are right-aligned the way
	// any spreadsheet shows them.
	private static FrameworkElement BuildSheet(XlsxSheet sheet)
	{
		// Grid row 0 and column 0 are reserved for headers, so data cell (r, c) lands at grid
		// position (r + 1, c + 1).
		var rows = sheet.Rows;
		int width = sheet.Width;
		var grid = new Grid();
		grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
		for (int c = 0; c < width; c++) grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
		grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		for (int r = 0; r < rows.Count; r++) grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

		var stroke = Res<Brush>("CardStrokeColorDefaultBrush");
		var headBg = Res<Brush>("LayerFillColorDefaultBrush");
		var headFg = Res<Brush>("TextFillColorSecondaryBrush");

		void AddHeader(string text, int row, int col, TextAlignment align)
		{
			// Only column 0 draws a left edge and only row 0 draws a top edge, while every cell
			// draws right and bottom. Neighbouring cells therefore share one line instead of
			// doubling it.
			var b = new Border
			{
				BorderBrush = stroke, BorderThickness = new Thickness(col == 0 ? 1 : 0, row == 0 ? 1 : 0, 1, 1),
				Background = headBg, Padding = new Thickness(8, 3, 8, 3),
				Child = new TextBlock
				{
					Text = text, FontSize = 11, FontWeight = FontWeights.SemiBold, Foreground = headFg,
					TextAlignment = align, HorizontalAlignment = HorizontalAlignment.Stretch
				}
			};
			Grid.SetRow(b, row);
			Grid.SetColumn(b, col);
			grid.Children.Add(b);
		}

		var dataFg = Res<Brush>("TextFillColorPrimaryBrush");
		// The top-left corner cell is an empty header so the borders of the letter row and the
		// number column meet.
		AddHeader(string.Empty, 0, 0, TextAlignment.Center); // corner
		for (int c = 0; c < width; c++) AddHeader(ColLetter(c), 0, c + 1, TextAlignment.Center);

		for (int r = 0; r < rows.Count; r++)
		{
			var row = rows[r];
			// The label comes from row.Number, not from the grid position r + 1.
			AddHeader(row.Number.ToString(), r + 1, 0, TextAlignment.Right);
			for (int c = 0; c < width; c++)
			{
				// Rows shorter than the sheet width are padded with empty cells, so every column
				// has a bordered cell.
				string v = c < row.Cells.Length ? row.Cells[c] : string.Empty;
				// Parsing uses the invariant culture with NumberStyles.Any, so "1,234.5" and
				// "-3e2" right-align. An empty cell fails the parse and stays left-aligned.
				bool numeric = double.TryParse(v, System.Globalization.NumberStyles.Any,
					System.Globalization.CultureInfo.InvariantCulture, out _);
				var b = new Border
				{
					BorderBrush = stroke, BorderThickness = new Thickness(0, 0, 1, 1),
					Padding = new Thickness(8, 3, 8, 3),
					Child = new TextBlock
					{
						Text = v, FontSize = 12, MaxWidth = 280, TextTrimming = TextTrimming.CharacterEllipsis,
						TextAlignment = numeric ? TextAlignment.Right : TextAlignment.Left,
						HorizontalAlignment = HorizontalAlignment.Stretch, Foreground = dataFg
					}
				};
				Grid.SetRow(b, r + 1);
				Grid.SetColumn(b, c + 1);
				grid.Children.Add(b);
			}
		}
		return grid;
	}

	/// <summary>
	/// This is bijective base 26. For index 27: 28 → 27 gives 'B', 27 / 26 = 1 → 0 gives 'A', and
	/// the result is "AB".
	/// </summary>
	private static string ColLetter(int index)
	{
		// 0 -> A, 25 -> Z, 26 -> AA ...
		var chars = new System.Text.StringBuilder();
		index++;
		while (index > 0)
		{
			index--;
			chars.Insert(0, (char)('A' + index % 26));
			index /= 26;
		}
		return chars.ToString();
	}

	private static FrameworkElement BuildTable(List<string[]> rows)
	{
		// Row 0 sets the column count and is styled as the header. Later rows that are shorter get
		// padded, and extra cells in longer rows are not shown.
		int cols = rows[0].Length;
		var grid = new Grid();
		for (int c = 0; c < cols; c++) grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
		for (int r = 0; r < rows.Count; r++) grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		var stroke = Res<Brush>("CardStrokeColorDefaultBrush");
		var headBg = Res<Brush>("LayerFillColorDefaultBrush");
		for (int r = 0; r < rows.Count; r++)
		for (int c = 0; c < cols; c++)
		{
			// Only the first row is treated as a header. It gets a background and semibold text,
			// and the border rule matches BuildSheet.
			bool header = r == 0;
			var cell = new Border
			{
				BorderBrush = stroke,
				BorderThickness = new Thickness(c == 0 ? 1 : 0, r == 0 ? 1 : 0, 1, 1),
				Background = header ? headBg : null,
				Padding = new Thickness(8, 4, 8, 4),
				Child = new TextBlock
				{
					Text = c < rows[r].Length ? rows[r][c] : string.Empty,
					FontSize = 12, MaxWidth = 280, TextTrimming = TextTrimming.CharacterEllipsis,
					FontWeight = header ? FontWeights.SemiBold : FontWeights.Normal
				}
			};
			Grid.SetRow(cell, r);
			Grid.SetColumn(cell, c);
			grid.Children.Add(cell);
		}
		return grid;
	}

	private static async Task<FrameworkElement?> BuildPptxAsync(string path)
	{
		// Slides are read on the thread pool. An empty result uses the same text fallback as the
		// other Office builders.
		var slides = await Task.Run(() => DocumentText.PptxSlides(path, 100));
		if (slides == null || slides.Count == 0) return await BuildOfficeTextAsync(path);

		var host = new StackPanel();
		for (int i = 0; i < slides.Count; i++)
			host.Children.Add(await BuildSlideCard(i + 1, slides[i]));
		return Scroller(host);
	}

	private static async Task<FrameworkElement?> BuildOfficeTextAsync(string path)
	{
		// Extraction runs off the UI thread.
		string text = await Task.Run(() => DocumentText.OfficeText(path, 50000));
		// Null or empty text yields null, letting the caller fall back instead of showing a blank
		// pane.
		if (string.IsNullOrEmpty(text)) return null;
		return Scroller(new TextBlock
		{
			Text = text, FontSize = 13, TextWrapping = TextWrapping.Wrap, IsTextSelectionEnabled = true,
			Foreground = Res<Brush>("TextFillColorPrimaryBrush")
		});
	}

	// ---- Archive ----------------------------------------------------------
	// The contents are listed off the UI thread; rows are not interactive.

	private static async Task<FrameworkElement?> BuildArchiveAsync(string path)
	{
		var listing = await Task.Run(() => ArchiveContents.List(path));
		// A null listing means nothing could be read.
		if (listing == null) return null;

		// The encryption check comes before the member count, so an encrypted archive shows the
		// lock note even when no members were listed.
		if (listing.Encrypted)
			return CenteredNote("\uF023", Loc.Get("Preview_ArchiveEncrypted")); // LockClosed
		// An archive with no members produces no preview.
		if (listing.Members.Count == 0) return null;

		var stack = new StackPanel { Spacing = 2 };
		foreach (var m in listing.Members)
		{
			var grid = new Grid
			{
				ColumnSpacing = 10,
				Padding = new Thickness(6, 5, 6, 5)
			};
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			// The star column takes the remaining width, so long names trim with an ellipsis while
			// the icon and size columns keep their natural width.
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var icon = new TextBlock
			{
				FontFamily = Res<FontFamily>("FileTypeFont"),
				Text = m.IsFolder ? "\uF07B" : "\uF15B", // FolderOpen / File
				FontSize = 14, VerticalAlignment = VerticalAlignment.Center,
				Foreground = Res<Brush>("TextFillColorSecondaryBrush")
			};
			var label = new TextBlock
			{
				Text = m.Name, FontSize = 13, VerticalAlignment = VerticalAlignment.Center,
				TextTrimming = TextTrimming.CharacterEllipsis,
				Foreground = Res<Brush>("TextFillColorPrimaryBrush")
			};
			Grid.SetColumn(label, 1);
			var meta = new TextBlock
			{
				Text = m.IsFolder ? FolderMeta(m.ChildCount) : TorteFen.Models.DownloadItem.FormatBytes(m.Size),
				FontSize = 12, Opacity = 0.7, VerticalAlignment = VerticalAlignment.Center,
				Foreground = Res<Brush>("TextFillColorSecondaryBrush")
			};
			Grid.SetColumn(meta, 2);

			grid.Children.Add(icon);
			grid.Children.Add(label);
			grid.Children.Add(meta);
			stack.Children.Add(grid);
		}
		return Scroller(stack);
	}

	/// <summary>
	/// A count of exactly 1 uses the singular string. Any other count, including 0, is formatted
	/// into the plural string, as in 5 → the "Preview_ArchiveItems" text with 5.
	/// </summary>
	private static string FolderMeta(int childCount)
	{
		// Folders show their item count instead of a size.
		return childCount == 1 ? Loc.Get("Preview_ArchiveItem") : string.Format(Loc.Get("Preview_ArchiveItems"), childCount);
	}

	// ---- rich paragraph ----------------------------------------------------

	private static FrameworkElement BuildParagraph(DocParagraph p)
	{
		// Headings get a 10-unit top margin, and every paragraph gets a 6-unit bottom margin.
		var tb = new TextBlock
		{
			FontSize = 13,
			TextWrapping = TextWrapping.Wrap,
			IsTextSelectionEnabled = true,
			Foreground = Res<Brush>("TextFillColorPrimaryBrush"),
			TextAlignment = p.Align switch
			{
				DocAlign.Center => TextAlignment.Center,
				DocAlign.End => TextAlignment.Right,
				DocAlign.Justify => TextAlignment.Justify,
				_ => TextAlignment.Left
			},
			Margin = new Thickness(0, p.HeadingSize != null ? 10 : 0, 0, 6)
		};
		// The bullet text is added as its own plain run ahead of the styled runs.
		if (!string.IsNullOrEmpty(p.Bullet)) tb.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = p.Bullet });
		foreach (var run in p.Runs)
		{
			var inline = new Microsoft.UI.Xaml.Documents.Run { Text = run.Text };
			// A run's own size wins. The paragraph's heading size applies only to runs that have
			// no size, and everything else keeps the 13 set on the TextBlock.
			if (run.FontSize != null) inline.FontSize = run.FontSize.Value;
			else if (p.HeadingSize != null) inline.FontSize = p.HeadingSize.Value;
			// Heading paragraphs make every run semibold, whatever the run's own bold flag says.
			if (run.Bold || p.HeadingBold) inline.FontWeight = FontWeights.SemiBold;
			if (run.Italic) inline.FontStyle = Windows.UI.Text.FontStyle.Italic;
			// The flags are OR-combined, so a run that is both underlined and struck through gets
			// both decorations.
			if (run.Underline || run.Strike) inline.TextDecorations =
				(run.Underline ? Windows.UI.Text.TextDecorations.Underline : Windows.UI.Text.TextDecorations.None) |
				(run.Strike ? Windows.UI.Text.TextDecorations.Strikethrough : Windows.UI.Text.TextDecorations.None);
			// An absent or malformed colour leaves the run with the paragraph's default
			// foreground.
			var color = ParseHex(run.ColorHex);
			if (color != null) inline.Foreground = new SolidColorBrush(color.Value);
			tb.Inlines.Add(inline);
		}
		return tb;
	}

	// ---- slides and images -------------------------------------------------

	// One slide per card: number, title, bullets, then its images.
	private static async Task<FrameworkElement> BuildSlideCard(int number, SlideContent slide)
	{
		// The card's contents stack in order: the slide-number caption, then the title and
		// divider, then bullet rows, then images.
		var panel = new StackPanel { Spacing = 8 };
		panel.Children.Add(new TextBlock
		{
			Text = string.Format(Loc.Get("Preview_Slide"), number),
			FontSize = 11, Opacity = 0.55,
			Foreground = Res<Brush>("TextFillColorSecondaryBrush")
		});
		// The divider is drawn only under a non-empty title.
		if (!string.IsNullOrEmpty(slide.Title))
		{
			panel.Children.Add(new TextBlock
			{
				Text = slide.Title, FontSize = 20, FontWeight = FontWeights.SemiBold,
				TextWrapping = TextWrapping.Wrap,
				Foreground = Res<Brush>("TextFillColorPrimaryBrush")
			});
			panel.Children.Add(new Border
			{
				Height = 1, Margin = new Thickness(0, 2, 0, 2),
				Background = Res<Brush>("DividerStrokeColorDefaultBrush")
			});
		}
		foreach (var line in slide.Lines)
		{
			// An auto-width column holds the bullet and a star column holds the wrapped text, so
			// wrapped lines stay aligned past the bullet.
			var row = new Grid { ColumnSpacing = 8, Margin = new Thickness(4, 0, 0, 0) };
			row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			var bullet = new TextBlock { Text = "•", FontSize = 13, Foreground = Res<Brush>("TextFillColorTertiaryBrush") };
			var text = new TextBlock
			{
				Text = line, FontSize = 13, TextWrapping = TextWrapping.Wrap,
				Foreground = Res<Brush>("TextFillColorSecondaryBrush")
			};
			Grid.SetColumn(bullet, 0);
			Grid.SetColumn(text, 1);
			row.Children.Add(bullet);
			row.Children.Add(text);
			panel.Children.Add(row);
		}
		foreach (var img in slide.Images)
			panel.Children.Add(await BuildImage(img));
		return new Border
		{
			Background = Res<Brush>("CardBackgroundFillColorDefaultBrush"),
			BorderBrush = Res<Brush>("CardStrokeColorDefaultBrush"),
			BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(10),
			Padding = new Thickness(18, 14, 18, 16), Margin = new Thickness(0, 0, 0, 14),
			Child = panel
		};
	}

	/// <summary>
	/// The stream is disposed only after SetSourceAsync completes, so the bitmap has read the bytes
	/// before the using block ends.
	/// </summary>
	private static async Task<FrameworkElement> BuildImage(byte[] data)
	{
		var bmp = new BitmapImage();
		using (var ms = new MemoryStream(data))
		{
			await bmp.SetSourceAsync(ms.AsRandomAccessStream());
		}
		return new Image
		{
			Source = bmp, Stretch = Stretch.Uniform, HorizontalAlignment = HorizontalAlignment.Left,
			MaxWidth = 540, Margin = new Thickness(0, 4, 0, 10)
		};
	}

	// Wide tables scroll sideways without stealing the vertical scroll.
	private static FrameworkElement WrapTable(FrameworkElement table) => new ScrollViewer
	{
		Content = table,
		HorizontalScrollMode = ScrollMode.Auto, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
		VerticalScrollMode = ScrollMode.Disabled, VerticalScrollBarVisibility = ScrollBarVisibility.Disabled,
		Margin = new Thickness(0, 4, 0, 10)
	};

	/// <summary>
	/// Only bare six-digit RRGGBB text is accepted, and alpha is always 255. "#FF8000" has length 7
	/// and returns null.
	/// </summary>
	private static Color? ParseHex(string? hex)
	{
		if (string.IsNullOrEmpty(hex) || hex.Length != 6) return null;
		if (!int.TryParse(hex, System.Globalization.NumberStyles.HexNumber,
			System.Globalization.CultureInfo.InvariantCulture, out int rgb)) return null;
		// Shift binds tighter than &, so "FF8000" gives r = 255, g = 128, b = 0.
		return Color.FromArgb(255, (byte)(rgb >> 16 & 0xFF), (byte)(rgb >> 8 & 0xFF), (byte)(rgb & 0xFF));
	}

	// ---- helpers ---------------------------------------------------------

	private static ScrollViewer Scroller(UIElement content) => new()
	{
		Content = content,
		VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
		HorizontalScrollMode = ScrollMode.Disabled,
		HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
		Padding = new Thickness(16, 12, 16, 12)
	};

	/// <summary>
	/// A centered glyph above wrapped text, used for the encrypted-archive message in place of a
	/// listing.
	/// </summary>
	private static FrameworkElement CenteredNote(string glyph, string text)
	{
		var stack = new StackPanel
		{
			Spacing = 10, HorizontalAlignment = HorizontalAlignment.Center,
			VerticalAlignment = VerticalAlignment.Center
		};
		stack.Children.Add(new TextBlock
		{
			FontFamily = Res<FontFamily>("FileTypeFont"), Text = glyph, FontSize = 34,
			HorizontalAlignment = HorizontalAlignment.Center,
			Foreground = Res<Brush>("TextFillColorSecondaryBrush")
		});
		stack.Children.Add(new TextBlock
		{
			Text = text, FontSize = 13, Opacity = 0.75, TextWrapping = TextWrapping.Wrap,
			HorizontalAlignment = HorizontalAlignment.Center
		});
		return stack;
	}

	/// <summary>
	/// Sharing ReadWrite and Delete lets the preview open a file that another process still holds
	/// open for writing or deletion.
	/// </summary>
	private static FileStream OpenShared(string path) =>
		new(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);

	/// <summary>
	/// A resource of a different type makes the cast throw. Inside TryBuildAsync that exception
	/// becomes a null preview.
	/// </summary>
	private static T Res<T>(string key) => (T)Application.Current.Resources[key];
}
