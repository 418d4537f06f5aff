using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using TorteFen.Helpers;
using TorteFen.Models;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Storage;

namespace TorteFen;

/// Linux thumbnailer. Reads the freedesktop cache
/// <c>~/.cache/thumbnails/{large,normal,x-large}</c> keyed on
/// <c>md5(file_uri)</c>. Falls back to a per-app cache in
/// <c>~/.cache/tortefen/thumbs</c> keyed on <c>sha1(path + mtime)</c>,
/// filled by a best-effort local <c>ffmpegthumbnailer</c> call.
internal sealed class LinuxThumbnailLoader : IThumbnailLoader
{
    private static readonly SemaphoreSlim Gate = new(3);

    public async void Refresh(DownloadItem item)
    {
        var eligible = item.IsCompleted && !item.Incognito && !item.IsTorrent
            && !item.IsFileMissing && FileTypeInfo.ForFileName(item.FileName).Category is FileCategory.Video or FileCategory.ImageAnimated;
        if (!(eligible && File.Exists(item.DestinationPath)))
        {
            item.Thumbnail = null;
            return;
        }
        if (item.Thumbnail is not null) return;
        await Gate.WaitAsync();
        try
        {
            // GIF's own pixels are the thumbnail; video rows ask the
            // desktop's cache/ffmpeg chain
            var path = FileTypeInfo.ForFileName(item.FileName).Category is FileCategory.ImageAnimated
                ? item.DestinationPath
                : await Task.Run(() => ResolveVideoThumbPath(item.DestinationPath));
            if (path is { } art && File.Exists(art) && item.IsCompleted && !item.IsFileMissing)
                // Decode at row scale only.
                item.Thumbnail = new BitmapImage(new Uri(art)) { DecodePixelWidth = 192 };
        }
        catch { }
        finally { Gate.Release(); }
    }

    /// Probe the freedesktop shared cache, then the per-app cache, then
    /// try a local ffmpegthumbnailer.
    private static string? ResolveVideoThumbPath(string videoPath)
    {
        try
        {
            var xdgCache = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".cache");
            var uri = new Uri(videoPath).AbsoluteUri;
            var md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(uri))).ToLowerInvariant();
            // Freedesktop shared cache hit, large bucket first.
            foreach (var bucket in new[] { "large", "normal", "x-large" })
            {
                var art = Path.Combine(xdgCache, "thumbnails", bucket, md5 + ".png");
                if (File.Exists(art)) return art;
            }

            // Per-app cache. Keyed on path + mtime so a re-download
            // (same path, new bytes) gets a fresh thumbnail.
            var mtime = File.GetLastWriteTimeUtc(videoPath).Ticks.ToString();
            var keyBytes = Encoding.UTF8.GetBytes(videoPath + "|" + mtime);
            var appKey = Convert.ToHexString(SHA1.HashData(keyBytes)).ToLowerInvariant();
            var appCacheDir = Path.Combine(xdgCache, "tortefen", "thumbs");
            Directory.CreateDirectory(appCacheDir);
            var appThumb = Path.Combine(appCacheDir, appKey + ".png");
            if (File.Exists(appThumb)) return appThumb;

            // Best-effort local call; no thumbnail if the binary is absent.
            return DesktopCli.Run("ffmpegthumbnailer",
                       new[] { "-i", videoPath, "-o", appThumb, "-s", "256" })
                   && File.Exists(appThumb)
                ? appThumb
                : null;
        }
        catch { return null; }
    }
}
