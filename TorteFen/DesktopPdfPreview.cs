using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using TorteFen.Helpers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace TorteFen;

// First PDF pages as images: `pdftoppm` (poppler-utils), or on macOS the
// `qlmanage` thumbnail mode, which renders a 1600 px PNG of the first page
// that is used as the XAML Image source. If no pages come out, fall through
// to the text extractor.
internal static class DesktopPdfPreview
{
    private const int MaxPages = 12;

    // Rasterizing and text extraction are synchronous; run them off the UI
    // thread. The ScrollViewer/Image are built on the caller's thread afterwards.
    public static async Task<FrameworkElement?> TryBuildAsync(string path)
    {
        var pages = await Task.Run(() => Rasterize(path));
        if (pages is { Count: > 0 })
        {
            var stack = new StackPanel { Spacing = 10 };
            foreach (var bytes in pages)
            {
                var bitmap = new BitmapImage();
                using (var ms = new MemoryStream(bytes))
                {
                    await bitmap.SetSourceAsync(ms.AsRandomAccessStream());
                }
                stack.Children.Add(new Border
                {
                    Background = new SolidColorBrush(Microsoft.UI.Colors.White),
                    Child = new Image { Source = bitmap, Stretch = Microsoft.UI.Xaml.Media.Stretch.Uniform },
                });
            }
            return new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollMode = ScrollMode.Disabled,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Padding = new Thickness(16, 12, 16, 12),
                Content = stack,
            };
        }

        var native = await Task.Run(() =>
        {
            try { return DocumentText.PdfText(path, 50000); }
            catch { return null; }
        });
        if (string.IsNullOrEmpty(native)) return null;

        return new ScrollViewer
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            Padding = new Thickness(16, 12, 16, 12),
            Content = new TextBlock
            {
                Text = native,
                FontSize = 13,
                TextWrapping = TextWrapping.Wrap,
                IsTextSelectionEnabled = true,
            },
        };
    }

    // Synchronous rasterization — one PNG per page, first MaxPages.
    private static List<byte[]>? Rasterize(string path)
    {
        if (OperatingSystem.IsMacOS()) return QuickLookFirstPage(path);
        var tmp = Path.Combine(Path.GetTempPath(), "tortefen-pdf-" + Guid.NewGuid().ToString("N"));
        try
        {
            Directory.CreateDirectory(tmp);
            var psi = new ProcessStartInfo("pdftoppm")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                ArgumentList = { "-png", "-f", "1", "-l", MaxPages.ToString(), "-scale-to-x", "1600",
                                 "-scale-to-y", "-1", path, Path.Combine(tmp, "page") },
            };
            using var proc = Process.Start(psi);
            if (proc is null) return null;
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();
            if (!proc.WaitForExit(30_000))
            {
                try { proc.Kill(); } catch { }
                return null;
            }
            var files = Directory.GetFiles(tmp, "page-*.png");
            if (files.Length == 0) return null;
            Array.Sort(files, StringComparer.Ordinal);
            var pages = new List<byte[]>(files.Length);
            foreach (var f in files) pages.Add(File.ReadAllBytes(f));
            return pages;
        }
        catch
        {
            return null;
        }
        finally
        {
            try { Directory.Delete(tmp, recursive: true); } catch { }
        }
    }

    // qlmanage's output filename is `{source-name}.png` inside the
    // supplied directory. We only ever ask for one page; callers that
    // want more would have to render through a different route.
    // Returns null on any failure so the caller can fall back cleanly.
    private static List<byte[]>? QuickLookFirstPage(string path)
    {
        var tmp = Path.Combine(Path.GetTempPath(), "tortefen-pdf-" + Guid.NewGuid().ToString("N"));
        try
        {
            Directory.CreateDirectory(tmp);
            if (!DesktopCli.Run("qlmanage", "-t", "-s", "1600", "-o", tmp, path)) return null;
            var produced = Path.Combine(tmp, Path.GetFileName(path) + ".png");
            return File.Exists(produced) ? new List<byte[]> { File.ReadAllBytes(produced) } : null;
        }
        catch
        {
            return null;
        }
        finally
        {
            try { Directory.Delete(tmp, recursive: true); } catch { }
        }
    }
}
