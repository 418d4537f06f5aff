using TorteFen.Models;

namespace TorteFen.ViewModels;

// Torrent tools of the detail pane and the row actions, handed to the torrent engine.
public sealed partial class MainViewModel
{
    public void AddTorrentWebSeed(DownloadItem item, string url) { }

    public void AddTorrentPeer(DownloadItem item, string address) { }

    public void AddTorrentTracker(DownloadItem item, string url) { }

    public void RemoveTorrentTracker(DownloadItem item, string url) { }

    public void ForceAnnounceTracker(DownloadItem item) { }

    public void SaveTorrentFile(DownloadItem item, string path) { }

    public void MoveTorrentData(DownloadItem item, string folder) { }

    private Task RecheckCoreAsync(DownloadItem item) => Task.CompletedTask;
}
