using MonoTorrent.Client;
using TorteFen.Models;
using TorteFen.Services;

namespace TorteFen.ViewModels;

// Torrent tools of the detail pane and the row actions, handed to the torrent engine
// (MagnetDownloadService's manager of the item). Bad input (not a URL, not host:port) is ignored.
public sealed partial class MainViewModel
{
    public void AddTorrentWebSeed(DownloadItem item, string url) => WithTorrent(item, m => m.AddWebSeed(url));

    public void AddTorrentPeer(DownloadItem item, string address) => WithTorrent(item, m => m.AddPeer(address));

    public void AddTorrentTracker(DownloadItem item, string url) => WithTorrent(item, m => m.AddTracker(url));

    public void RemoveTorrentTracker(DownloadItem item, string url) => WithTorrent(item, m => m.RemoveTracker(url));

    public void ForceAnnounceTracker(DownloadItem item) => WithTorrent(item, m => m.ForceAnnounce());

    /// <summary>Writes the torrent's .torrent file; a magnet link without metadata yet has none. A write error reaches the caller.</summary>
    public void SaveTorrentFile(DownloadItem item, string path) => Torrent(item)?.Torrent?.Save(path);

    /// <summary>Moves the torrent's data under another folder and downloads there from now on; a failed move reaches the caller.</summary>
    public async Task MoveTorrentData(DownloadItem item, string folder)
    {
        if (Torrent(item) is not { } manager)
            return;
        await manager.MoveFilesAsync(folder);
        item.DestinationPath = manager.ContentPath;
        Persist();
    }

    private async Task RecheckCoreAsync(DownloadItem item)
    {
        if (Torrent(item) is not { } manager)
            return;
        await manager.HashCheckAsync();
        item.BytesReceived = (long)(manager.Size * manager.Progress / 100);
    }

    /// <summary>The engine's manager of the torrent, handed to the engine first after a restart; null when its metainfo can't be read.</summary>
    private TorrentManager? Torrent(DownloadItem item)
    {
        if (!item.IsTorrent)
            return null;
        try
        {
            return _magnet().ManagerOf(item) ?? _magnet().Attach(item);
        }
        catch (DownloadFailedException)
        {
            return null;
        }
    }

    private void WithTorrent(DownloadItem item, Action<TorrentManager> action)
    {
        if (Torrent(item) is not { } manager)
            return;
        try
        {
            action(manager);
        }
        catch (Exception ex) when (ex is FormatException or IOException or UnauthorizedAccessException)
        {
            return;
        }
        // The detail pane lists the trackers and peers from the item's details.
        if (item.Torrent is { } details)
        {
            details.Trackers.Clear();
            foreach (var t in manager.Trackers)
                details.Trackers.Add(new TorrentTrackerItem(t.Url,
                    Helpers.Loc.Get("Torrent_TrackerTier", t.Tier + 1) + (t.LastAnnounceAttempt is { } at ? " · " + at.ToString("T") : string.Empty)));
            details.Peers.Clear();
            foreach (var p in manager.Peers)
                details.Peers.Add(new TorrentPeerItem(p.Address, p.IsSeeder, string.Empty, 0, p.DownloadRate, p.UploadRate));
        }
    }
}
