namespace TorteFen;

// Separate preview window for a finished download: a title bar with the file's icon, name and an
// "open externally" button, above a content surface picked by file category:
//   video/audio -> MediaPlayerElement when the media player is available
//   video       -> thumbnail with a play button that opens the file in the OS otherwise
//   image       -> the image itself
//   document    -> rendered surface, loaded after the window is shown
//   anything else -> text excerpt, or a "no preview" note.
internal sealed class PreviewWindow : Microsoft.UI.Xaml.Window
{
    readonly Microsoft.UI.Xaml.Controls.MediaPlayerElement _media;
    readonly string _externalPath;

    PreviewWindow(TorteFen.Models.DownloadItem item)
    {
        Title = "TorteFen - " + item.FileName;
        _externalPath = item.DestinationPath;

        var bar = new Microsoft.UI.Xaml.Controls.Grid
        {
            Padding = new Microsoft.UI.Xaml.Thickness(16, 12, 12, 8),
            ColumnSpacing = 10,
        };
        bar.ColumnDefinitions.Add(new Microsoft.UI.Xaml.Controls.ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto  });
        bar.ColumnDefinitions.Add(new Microsoft.UI.Xaml.Controls.ColumnDefinition { Width = new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star) });
        bar.ColumnDefinitions.Add(new Microsoft.UI.Xaml.Controls.ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto  });

        var icon = new Microsoft.UI.Xaml.Controls.TextBlock
        {
            FontFamily = (Microsoft.UI.Xaml.Media.FontFamily)Microsoft.UI.Xaml.Application.Current.Resources["FileTypeFont"],
            Text = item.IconGlyph,
            FontSize = 22,
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["AppIconBrush"],
            VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center,
        };
        var title = new Microsoft.UI.Xaml.Controls.TextBlock
        {
            Text = item.FileName,
            FontSize = 15,
            FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
            TextTrimming = Microsoft.UI.Xaml.TextTrimming.CharacterEllipsis,
            TextWrapping = Microsoft.UI.Xaml.TextWrapping.NoWrap,
            VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center,
        };
        Microsoft.UI.Xaml.Controls.Grid.SetColumn(title, 1);
        var openBtn = new Microsoft.UI.Xaml.Controls.Button
        {
            Content = TorteFen.Helpers.Loc.Get("Detail_OpenExternal"),
            VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center,
        };
        openBtn.Click += (_, _) => OpenExternal();
        Microsoft.UI.Xaml.Controls.Grid.SetColumn(openBtn, 2);
        bar.Children.Add(icon);
        bar.Children.Add(title);
        bar.Children.Add(openBtn);

        _media = new Microsoft.UI.Xaml.Controls.MediaPlayerElement
        {
            AreTransportControlsEnabled = true,
            AutoPlay = false,
        };

        var surface = BuildSurface(item);
        var root = new Microsoft.UI.Xaml.Controls.Grid
        {
            Padding = new Microsoft.UI.Xaml.Thickness(0, 0, 0, 0),
            RequestedTheme = FloatingDialog.AppTheme,
            Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(FloatingDialog.AppTheme == Microsoft.UI.Xaml.ElementTheme.Dark
                ? Windows.UI.Color.FromArgb(0xFF, 0x20, 0x20, 0x20)
                : Windows.UI.Color.FromArgb(0xFF, 0xF3, 0xF3, 0xF3)),
        };
        root.RowDefinitions.Add(new Microsoft.UI.Xaml.Controls.RowDefinition { Height = Microsoft.UI.Xaml.GridLength.Auto });
        root.RowDefinitions.Add(new Microsoft.UI.Xaml.Controls.RowDefinition { Height = new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star) });
        Microsoft.UI.Xaml.Controls.Grid.SetRow(surface, 1);
        root.Children.Add(bar);
        root.Children.Add(surface);
        Content = root;

        Closed += (_, _) =>
        {
            // Stop the player's own audio and render thread. The per-file instance is left to the GC.
            try { _media.MediaPlayer?.Pause(); _media.Source = null; }
            catch { }
        };
    }

    Microsoft.UI.Xaml.FrameworkElement BuildSurface(TorteFen.Models.DownloadItem item)
    {
        if (!(item.IsCompleted && !item.IsFileMissing
              && !string.IsNullOrEmpty(item.DestinationPath)
              && System.IO.File.Exists(item.DestinationPath)))
            return Note(TorteFen.Helpers.Loc.Get("Detail_NoPreview"));

        var category = TorteFen.Helpers.FileTypeInfo.ForFileName(item.FileName).Category;
        if (category is TorteFen.Helpers.FileCategory.Video or TorteFen.Helpers.FileCategory.Audio)
        {
            // Video and audio both play in the media element when the media player is available.
            if (TorteFen.MediaSupport.LibVlcAvailable)
            {
                try
                {
                    _media.Source = Windows.Media.Core.MediaSource.CreateFromUri(new Uri(item.DestinationPath));
                    return _media;
                }
                catch (Exception vex)
                {
                    DesktopCli.Diag("preview media unavailable: " + vex.Message);
                }
            }
            // Without the media player, videos show their thumbnail with a play button that
            // hands the file to the OS.
            else if (category == TorteFen.Helpers.FileCategory.Video
                && item.Thumbnail is Microsoft.UI.Xaml.Media.ImageSource thumb)
            {
                var frame = new Microsoft.UI.Xaml.Controls.Grid();
                frame.Children.Add(new Microsoft.UI.Xaml.Controls.Image
                {
                    Source = thumb,
                    Stretch = Microsoft.UI.Xaml.Media.Stretch.Uniform,
                });
                var play = new Microsoft.UI.Xaml.Controls.Button
                {
                    HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Center,
                    VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center,
                    Padding = new Microsoft.UI.Xaml.Thickness(16, 12, 16, 12), CornerRadius = new Microsoft.UI.Xaml.CornerRadius(28),
                    Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(0xB0, 0, 0, 0)),
                    BorderThickness = new Microsoft.UI.Xaml.Thickness(0),
                    Content = new Microsoft.UI.Xaml.Controls.TextBlock
                    {
                        FontFamily = (Microsoft.UI.Xaml.Media.FontFamily)Microsoft.UI.Xaml.Application.Current.Resources["FileTypeFont"],
                        Text = "\uF04B",
                        FontSize = 22,
                        Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.White),
                    },
                };
                play.Click += (_, _) => OpenExternal();
                frame.Children.Add(play);
                return frame;
            }
        }
        // Image files show the image itself.
        if (category == TorteFen.Helpers.FileCategory.Image)
        {
            try
            {
                return new Microsoft.UI.Xaml.Controls.Image
                {
                    Source = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(new Uri(item.DestinationPath))
                    {
                        DecodePixelWidth = 1280,
                    },
                    Stretch = Microsoft.UI.Xaml.Media.Stretch.Uniform,
                    Margin = new Microsoft.UI.Xaml.Thickness(8),
                };
            }
            // Unreadable source: fall through to the document/excerpt tiers.
            catch { }
        }
        // Documents and other renderable formats load their surface after the window is shown.
        if (category == TorteFen.Helpers.FileCategory.Document || TorteFen.Controls.DocumentPreview.CanRender(item.DestinationPath, category))
            return DeferredSurface(item, category);
        return ExcerptOrNote(item);
    }

    // Rendering a document can take a while, so the window opens at once with a spinner, which
    // is replaced by the surface (or the excerpt/note) once the load returns.
    Microsoft.UI.Xaml.FrameworkElement DeferredSurface(TorteFen.Models.DownloadItem item, TorteFen.Helpers.FileCategory category)
    {
        var host = new Microsoft.UI.Xaml.Controls.Grid();
        host.Children.Add(new Microsoft.UI.Xaml.Controls.ProgressRing
        {
            IsActive = true, Width = 36, Height = 36,
            HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Center,
            VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center,
        });
        _ = LoadDeferredSurfaceAsync();
        return host;

        async System.Threading.Tasks.Task LoadDeferredSurfaceAsync()
        {
            Microsoft.UI.Xaml.FrameworkElement surface = null;
            try
            {
                if (category == TorteFen.Helpers.FileCategory.Document)
                    surface = await DesktopPdfPreview.TryBuildAsync(item.DestinationPath);
                surface ??= await TorteFen.Controls.DocumentPreview.TryBuildAsync(item.DestinationPath, category);
            }
            catch (Exception ex) { DesktopCli.Diag("document preview failed: " + ex.Message); }
            host.Children.Clear();
            host.Children.Add(surface ?? ExcerptOrNote(item));
        }
    }

    // Without a rendered surface, readable files show a text excerpt of up to 64KB.
    static Microsoft.UI.Xaml.FrameworkElement ExcerptOrNote(TorteFen.Models.DownloadItem item)
    {
        var text = TorteFen.ViewModels.MainViewModel.TryReadTextExcerpt(item, 65536);
        if (!string.IsNullOrEmpty(text))
        {
            var scroll = new Microsoft.UI.Xaml.Controls.ScrollViewer
            {
                VerticalScrollBarVisibility = Microsoft.UI.Xaml.Controls.ScrollBarVisibility.Auto,
                Padding = new Microsoft.UI.Xaml.Thickness(14, 12, 14, 12),
            };
            scroll.Content = new Microsoft.UI.Xaml.Controls.TextBlock
            {
                Text = text,
                FontFamily = new Microsoft.UI.Xaml.Media.FontFamily("Cascadia Mono, Consolas, monospace"),
                FontSize = 12,
                TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
                IsTextSelectionEnabled = true,
            };
            return scroll;
        }
        return Note(TorteFen.Helpers.Loc.Get("Detail_NoPreview"));
    }

    static Microsoft.UI.Xaml.FrameworkElement Note(string text) => new Microsoft.UI.Xaml.Controls.TextBlock
    {
        Text = text,
        Opacity = 0.7,
        HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Center,
        VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center,
        TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
        Margin = new Microsoft.UI.Xaml.Thickness(24),
    };

    void OpenExternal()
    {
        if (!string.IsNullOrEmpty(_externalPath)) TorteFen.Helpers.ShellOpener.Open(_externalPath);
    }

    // Returns null when the window cannot be created, so the caller can fall back to the details pane.
    public static PreviewWindow? TryShow(Microsoft.UI.Xaml.Window? owner, TorteFen.Models.DownloadItem item)
    {
        try
        {
            var window = new PreviewWindow(item);
            try
            {
                double scale = (owner?.Content as Microsoft.UI.Xaml.FrameworkElement)?.XamlRoot?.RasterizationScale ?? 1;
                window.AppWindow?.Resize(new Windows.Graphics.SizeInt32
                {
                    Width = (int)(720 * scale), Height = (int)(560 * scale),
                });
            }
            catch { }
            window.Activate();
            // Make sure the new window paints its first frame without waiting for input.
            X11FirstPaint.Nudge(window);
            // Apply window decorations to every live top-level window, this one included.
            try { X11WindowDress.ApplyToAllWindows(TorteFen.App.MainWindowId); } catch { }
            return window;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag($"preview window unavailable ({ex.GetType().Name}: {ex.Message}) - falling back to details pane");
            return null;
        }
    }
}
