using System.IO;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen;

/// <summary>
/// macOS Mark-of-the-Web: a <c>com.apple.quarantine</c> extended attribute with
/// value "flags;hexTimestamp;appName;uuid", written with <c>xattr</c> because
/// protocol-level downloads (FTP/BitTorrent) have no browser to write it.
/// </summary>
internal sealed class MacMarkOfTheWeb : IMarkOfTheWeb
{
    public void Apply(DownloadItem item, bool enabled)
    {
        if (!enabled) return;
        var path = item.DestinationPath;
        if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
        var epoch = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString("x8");
        // xattr -w com.apple.quarantine "0081;ts;TorteFen;uuid" <path>
        DesktopCli.Run("xattr", "-w", "com.apple.quarantine", $"0081;{epoch};TorteFen;{Guid.NewGuid():D}", path);
    }

    public void Unblock(string path)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
        // xattr -d com.apple.quarantine <path>
        DesktopCli.Run("xattr", "-d", "com.apple.quarantine", path);
    }
}
