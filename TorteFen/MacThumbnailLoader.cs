using System.IO;
using System.Threading;
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;
using Microsoft.UI.Xaml.Media.Imaging;

namespace TorteFen;

/// <summary>
/// macOS thumbnails: images bind the file itself, videos go through the built-in
/// <c>qlmanage</c> (QuickLookThumbnailing analog), which renders a PNG into
/// the shared cache. Runs on the UI thread — <see cref="Gate"/> is the capped queue.
/// </summary>
internal sealed class MacThumbnailLoader : IThumbnailLoader
{
    private static readonly SemaphoreSlim Gate = new(3);   // at most 3 concurrent

    public async void Refresh(DownloadItem item)
    {
        var wantThumb = item.IsCompleted && !item.Incognito && !item.IsTorrent && !item.IsFileMissing
            && FileTypeInfo.ForFileName(item.FileName).Category is FileCategory.Image or FileCategory.Video;
        if (!wantThumb || !File.Exists(item.DestinationPath))
        {
            item.Thumbnail = null;
            return;
        }
        if (item.Thumbnail is not null) return;

        await Gate.WaitAsync();
        try
        {
            var png = TorteFen.Helpers.FileTypeInfo.ForFileName(item.FileName).Category == FileCategory.Image
                ? item.DestinationPath
                : await Task.Run(() => QuickLookThumb(item.DestinationPath));
            if (png is not null && File.Exists(png) && item.IsCompleted && !item.IsFileMissing)
                item.Thumbnail = new BitmapImage(new Uri(png)) { DecodePixelWidth = 192 };
        }
        catch { }
        finally { Gate.Release(); }
    }

    private static string? QuickLookThumb(string videoPath)
    {
        try
        {
            var key = File.GetLastWriteTimeUtc(videoPath).Ticks;
            var hash = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(
                System.Text.Encoding.UTF8.GetBytes(videoPath + "|" + key))).ToLowerInvariant();
            var dir = Path.Combine(Path.GetTempPath(), "tortefen-thumbs", hash);
            var png = Path.Combine(dir, Path.GetFileName(videoPath) + ".png");
            if (File.Exists(png)) return png;

            Directory.CreateDirectory(dir);
            // qlmanage -t renders the Quick Look thumbnail to <dir>/<name>.png.
            return DesktopCli.Run("qlmanage", "-t", "-s", "256", "-o", dir, videoPath) && File.Exists(png)
                ? png : null;
        }
        catch { return null; }
    }
}
