using TorteFen.Models;
using TorteFen.Services;

namespace TorteFen.ViewModels;

public sealed partial class MainViewModel
{
    /// <summary>A feed's download (RssMonitorService.DownloadRequested): no prompts, saved in the feed's folder.</summary>
    public void AddToFolder(string url, string folder)
    {
        var name = SaveLocations.SafeName(NameFromUrl(url));
        var item = new DownloadItem
        {
            Url = url,
            FileName = name,
            IsTorrent = url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".torrent", StringComparison.OrdinalIgnoreCase),
            DestinationPath = SaveLocations.UniquePath(folder, name),
            Incognito = Settings.IsIncognito,
        };
        Queue.Add(item);
        Persist();
    }
}
