/*
 * Publishes a tray icon over the session bus as a StatusNotifierItem. RegisterAsync exposes this
 * object and its TrayMenu on one connection, then announces the item to the status notifier
 * watcher. Hosts read properties through GetAsync and GetAllAsync, which rebuild the set on each
 * call from two icon sources made on first use: a per-user icon theme directory written once per
 * process and ARGB pixmaps cached in a static field. Left, middle and right clicks all call the
 * open callback, while scrolling and property writes are ignored.
 */
using System.Collections.Concurrent;
using System.IO;
using Tmds.DBus;
using Microsoft.UI.Xaml;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace TorteFen;

/// StatusNotifierItem over D-Bus: tray icon whose clicks open the window.
public sealed class LinuxTrayIcon : IStatusNotifierItem
{
    private readonly Action _open;
    private readonly Action _quit;
    private readonly TrayMenu _menu;
    private Connection? _connection;
    /// <summary>
    /// On first use, builds an icon theme under the user's cache folder: the source image is copied
    /// to the root as an unthemed fallback and resized into hicolor folders at 22, 24, 32 and 48
    /// pixels. Returns an empty string when the source is missing or any step throws, and Lazy
    /// keeps that result for the whole process.
    /// </summary>
    private static readonly Lazy<string> ThemePath = new(() =>
    {
        try
        {
            var src = Path.Combine(AppContext.BaseDirectory, "Assets", "integration", "tortefen-128.png");
            if (!System.IO.File.Exists(src)) return string.Empty;
            // Per-app icon theme, refreshed every launch.
            var root = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".cache", "tortefen", "tray-icons");
            Directory.CreateDirectory(root);
            // Unthemed fallback at the theme root.
            System.IO.File.Copy(src, Path.Combine(root, "tortefen.png"), true);
            using var bitmap = SkiaSharp.SKBitmap.Decode(src);
            if (bitmap is not null)
            {
                foreach (var dim in new[] { 22, 24, 32, 48 })
                {
                    var dir = Path.Combine(root, "hicolor", $"{dim}x{dim}", "apps");
                    Directory.CreateDirectory(dir);
                    using var resized = bitmap.Resize(new SkiaSharp.SKImageInfo(dim, dim), new SkiaSharp.SKSamplingOptions(SkiaSharp.SKCubicResampler.Mitchell));
                    // A failed resize skips only that size; the other sizes are still written.
                    if (resized is null) continue;
                    using var image = SkiaSharp.SKImage.FromBitmap(resized);
                    using var data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
                    using var fs = System.IO.File.Create(Path.Combine(dir, "tortefen.png"));
                    data.SaveTo(fs);
                }
            }
            // The root is returned even if decoding failed, leaving only the unthemed copy in it.
            return root;
        }
        catch { return string.Empty; }
    });

    /// <summary>
    /// Null until IconPixmaps first runs; afterwards it holds that result, even an empty one, so
    /// failed decoding is not retried.
    /// </summary>
    private static (int Width, int Height, byte[] Argb)[]? _pixmaps;

    /// <summary>
    /// Must match the path sent to the watcher in RegisterAsync.
    /// </summary>
    public ObjectPath ObjectPath => new("/StatusNotifierItem");

    public LinuxTrayIcon(Action open, Action quit)
    {
        _open = open;
        _quit = quit;
        _menu = new TrayMenu(open, quit);
    }

    public async Task<bool> RegisterAsync()
    {
        try
        {
            // On a repeat call after success, the existing connection is kept and only the watcher
            // announcement is repeated, because both objects are already registered on it.
            if (_connection is null)
            {
                var conn = new Connection(Address.Session);
                await conn.ConnectAsync();
                await conn.RegisterObjectAsync(this);
                await conn.RegisterObjectAsync(_menu);
                _connection = conn;
            }
            var watcher = _connection.CreateProxy<IStatusNotifierWatcher>("org.kde.StatusNotifierWatcher", "/StatusNotifierWatcher");
            await watcher.RegisterStatusNotifierItemAsync("/StatusNotifierItem");
            DesktopCli.Diag("tray: StatusNotifierItem registered");
            return true;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag($"tray unavailable: {ex.Message}");
            // Dropping the connection on failure makes the next call reconnect and register both
            // objects again.
            _connection?.Dispose();
            _connection = null;
            return false;
        }
    }

    public void Unregister()
    {
        try
        {
            // Closing the connection takes the item off the bus; RegisterAsync can bring it back.
            _connection?.Dispose();
            _connection = null;
        }
        catch { }
    }

    /// Left click: open the window.
    public Task ActivateAsync(int x, int y)
    {
        _open();
        return Task.CompletedTask;
    }

    /// Middle click: open the window.
    public Task SecondaryActivateAsync(int x, int y)
    {
        _open();
        return Task.CompletedTask;
    }

    /// Right click: open the window as well.
    public Task ContextMenuAsync(int x, int y)
    {
        _open();
        return Task.CompletedTask;
    }

    public Task ScrollAsync(int delta, string orientation)
        => Task.CompletedTask;

    private static IDictionary<string, object> Props()
    {
        // Rebuilt on every query, so the localized tooltip is read fresh each time; ItemIsMenu
        // false tells hosts that a click is an activation rather than a menu request.
        var props = new Dictionary<string, object>
        {
            ["Category"] = "ApplicationStatus",
            ["Id"] = "tortefen",
            ["Title"] = Helpers.Loc.Get("Tray_Tooltip"),
            ["Status"] = "Active",
            ["IconName"] = "tortefen",
            ["IconThemePath"] = ThemePath.Value,
            ["Menu"] = new ObjectPath("/MenuBar"),
            ["ItemIsMenu"] = false,
            ["WindowId"] = 0,
        };
        var pixmaps = IconPixmaps();
        // IconPixmap is left out when no pixmap could be made, so hosts fall back to IconName and
        // the theme path.
        if (pixmaps.Length > 0)
            props["IconPixmap"] = pixmaps;
        return props;
    }

    /// ARGB pixmaps in SNI byte order, decoded and resampled once per process.
    private static (int Width, int Height, byte[] Argb)[] IconPixmaps()
    {
        if (_pixmaps is not null) return _pixmaps;
        var list = new List<(int, int, byte[])>();
        try
        {
            var src = Path.Combine(AppContext.BaseDirectory, "Assets", "integration", "tortefen-128.png");
            using var bitmap = SkiaSharp.SKBitmap.Decode(src);
            if (bitmap is not null)
                foreach (var dim in new[] { 22, 32, 48, 128 })
                {
                    // When a size equals the decoded width, the bitmap itself is reused, which is
                    // why the finally block must not dispose it.
                    var encoded = dim == bitmap.Width
                        ? bitmap
                        : bitmap.Resize(new SkiaSharp.SKImageInfo(dim, dim), new SkiaSharp.SKSamplingOptions(SkiaSharp.SKCubicResampler.Mitchell));
                    if (encoded is null) continue;
                    try
                    {
                        // Four bytes per pixel, row by row; for example, 22 px gives 22 × 22 × 4 =
                        // 1936 bytes.
                        var argb = new byte[dim * dim * 4];
                        var i = 0;
                        for (var y = 0; y < dim; y++)
                        for (var x = 0; x < dim; x++)
                        {
                            var pixel = encoded.GetPixel(x, y);
                            // Bytes go out as alpha, red, green, blue, whatever layout the bitmap
                            // uses internally.
                            argb[i++] = pixel.Alpha;
                            argb[i++] = pixel.Red;
                            argb[i++] = pixel.Green;
                            argb[i++] = pixel.Blue;
                        }
                        list.Add((dim, dim, argb));
                    }
                    finally { if (!ReferenceEquals(encoded, bitmap)) encoded.Dispose(); }
                }
        }
        catch { }
        // Fills the cache and returns it in one step.
        return _pixmaps = list.ToArray();
    }

    public Task<object> GetAsync(string prop)
        => Task.FromResult(Props().TryGetValue(prop, out var v) ? v : string.Empty);

    public Task<IDictionary<string, object>> GetAllAsync()
        => Task.FromResult<IDictionary<string, object>>(Props());

    /// <summary>
    /// Property writes are accepted and ignored.
    /// </summary>
    public Task SetAsync(string prop, object val) => Task.CompletedTask;
}
