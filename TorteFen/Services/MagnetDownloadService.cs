using MonoTorrent;
using MonoTorrent.Client;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// .torrent files and magnet links, through the torrent engine (a stand-in for MonoTorrent here,
/// with no swarm: a magnet link waits for metadata, and a torrent whose data is on disk completes
/// after its hash check). The torrent settings are handed to the engine and follow changes.
/// The item's <see cref="DownloadItem.Torrent"/> lists name, files, trackers and peers.
/// </summary>
public sealed class MagnetDownloadService : IDownloadService
{
    private readonly AppSettings _settings;
    private readonly IUiDispatcher _ui;
    private readonly ClientEngine _engine;
    private readonly Dictionary<DownloadItem, TorrentManager> _managers = [];

    public MagnetDownloadService(AppSettings settings, IUiDispatcher ui)
    {
        (_settings, _ui) = (settings, ui);
        _engine = new ClientEngine(EngineSettingsOf(settings));
        settings.PropertyChanged += (_, _) => _engine.Settings = EngineSettingsOf(settings);
    }

    private static EngineSettings EngineSettingsOf(AppSettings s) => new()
    {
        ListenPort = Math.Clamp(s.TorrentListenPort, 0, 65535),
        RequireEncryption = s.TorrentRequireEncryption,
        AllowPeerExchange = s.TorrentPeerExchange,
        AllowLocalPeerDiscovery = s.TorrentLocalPeerDiscovery,
        AllowPortForwarding = s.TorrentPortForwarding,
        MaximumConnections = s.TorrentMaxConnections,
        MaximumUploadSlots = s.TorrentUploadSlots,
        MaximumDownloadRate = Math.Max(0, s.MaxTorrentDownloadKBps) * 1024L,
        MaximumUploadRate = Math.Max(0, s.MaxTorrentUploadKBps) * 1024L,
        SeedRatioLimit = s.SeedAfterComplete ? Math.Max(0, s.SeedRatioLimit) : 0,
        SequentialDownload = s.TorrentSequential,
        SuperSeed = s.TorrentSuperSeed,
    };

    public bool CanHandle(DownloadItem item) =>
        item.IsTorrent || item.Url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase);

    /// <summary>The engine's manager of the item, once it was added.</summary>
    public TorrentManager? ManagerOf(DownloadItem item)
    {
        lock (_managers) return _managers.GetValueOrDefault(item);
    }

    /// <summary>Adds the item's torrent to the engine (once) and fills its name, size, files and trackers.</summary>
    public TorrentManager Attach(DownloadItem item)
    {
        lock (_managers)
            if (_managers.TryGetValue(item, out var known))
                return known;
        TorrentManager manager;
        if (item.Url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase))
        {
            var magnet = MagnetLink.TryParse(item.Url, out var link) ? link!
                : throw new DownloadFailedException(Loc.Get("Fail_BadTorrent"), Loc.Get("Advice_BadTorrent"), needsHuman: true);
            manager = _engine.Add(magnet, SaveFolder(item, magnet.Name ?? magnet.InfoHash));
        }
        else
        {
            TorrentMetainfo meta;
            try { meta = TorrentMetainfo.Load(item.Url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(item.Url).LocalPath : item.Url); }
            catch (Exception e) when (e is FormatException or IOException or UnauthorizedAccessException)
            {
                throw new DownloadFailedException(Loc.Get("Fail_BadTorrent"), Loc.Get("Advice_BadTorrent"), needsHuman: true, inner: e);
            }
            if (meta.Files.Count > _settings.MaxFilesPerTorrent && _settings.MaxFilesPerTorrent > 0)
                throw new DownloadFailedException(Loc.Get("Fail_TooManyFiles", meta.Files.Count, _settings.MaxFilesPerTorrent), Loc.Get("Advice_TooManyFiles"), needsHuman: true);
            manager = _engine.Add(meta, SaveFolder(item, meta.Name));
        }
        lock (_managers)
            _managers[item] = manager;
        var details = new TorrentDetails();
        foreach (var t in manager.Trackers)
            details.Trackers.Add(new TorrentTrackerItem(t.Url, TrackerLine(t)));
        foreach (var f in manager.Files)
        {
            if (item.FilePriorities?.TryGetValue(f.Path, out var saved) == true)
                f.Priority = (Priority)Math.Clamp(saved, 0, 3);
            var file = new TorrentFileItem(f.Path, f.Length) { FullPath = f.FullPath, PriorityIndex = (int)f.Priority };
            file.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName != nameof(TorrentFileItem.PriorityIndex))
                    return;
                f.Priority = (Priority)Math.Clamp(file.PriorityIndex, 0, 3);
                _ui.Run(() => item.FilePriorities = details.Files.ToDictionary(x => x.Path, x => x.PriorityIndex));
            };
            details.Files.Add(file);
        }
        _ui.Run(() =>
        {
            item.IsTorrent = true;
            item.FileName = manager.Name;
            item.TotalBytes = manager.Size;
            item.DestinationPath = manager.ContentPath;
            item.Torrent = details;
        });
        Refresh(item, manager, details);
        return manager;
    }

    /// <summary>Runs the torrent until its data is complete; a cancel pauses it.</summary>
    public async Task DownloadAsync(DownloadItem item, CancellationToken ct)
    {
        var manager = Attach(item);
        // Attach hands the item its details through the UI thread: take them once that has run.
        var attached = new TaskCompletionSource();
        _ui.Run(() => attached.TrySetResult());
        await attached.Task;
        var details = item.Torrent ?? new TorrentDetails();
        await manager.StartAsync();
        try
        {
            while (true)
            {
                Refresh(item, manager, details);
                if (manager.State == TorrentState.Error)
                    throw new DownloadFailedException(manager.Error ?? Loc.Get("Fail_BadTorrent"), Loc.Get("Advice_Recheck"));
                if (manager.State is TorrentState.Seeding || (manager.State == TorrentState.Downloading && manager.IsComplete))
                    break;
                if (manager.State == TorrentState.Stopped)
                    throw new OperationCanceledException(ct);
                await Task.Delay(1000, ct);
            }
        }
        catch (OperationCanceledException)
        {
            await manager.PauseAsync();
            Refresh(item, manager, details);
            throw;
        }
        if (!_settings.SeedAfterComplete)
            await manager.StopAsync();
        Refresh(item, manager, details);
    }

    /// <summary>Stops the torrent and drops it from the engine; the data stays on disk.</summary>
    public async Task RemoveAsync(DownloadItem item)
    {
        TorrentManager? manager;
        lock (_managers)
            if (_managers.Remove(item, out manager) is false)
                return;
        await _engine.RemoveAsync(manager!);
    }

    private string SaveFolder(DownloadItem item, string name) =>
        !string.IsNullOrEmpty(item.DestinationPath) ? Path.GetDirectoryName(item.DestinationPath)!
            : SaveLocations.FolderFor(_settings, name, null);

    private static string TrackerLine(TrackerEntry t) =>
        Loc.Get("Torrent_TrackerTier", t.Tier + 1) + (t.LastAnnounceAttempt is { } at ? " · " + at.ToString("T") : string.Empty);

    private void Refresh(DownloadItem item, TorrentManager manager, TorrentDetails details)
    {
        var state = Loc.Get("TorrentState_" + manager.State);
        var peers = manager.Peers;
        var files = manager.Files.Select(f => f.BytesDownloaded).ToArray();
        long verified = (long)(manager.Size * manager.Progress / 100);
        _ui.Run(() =>
        {
            details.State = state;
            details.Seeds = peers.Count(p => p.IsSeeder);
            details.Leechers = peers.Count(p => !p.IsSeeder);
            details.DownloadRate = manager.DownloadRate;
            details.UploadRate = manager.UploadRate;
            details.Downloaded = manager.DataBytesDownloaded;
            details.Uploaded = manager.DataBytesUploaded;
            for (int i = 0; i < files.Length && i < details.Files.Count; i++)
                details.Files[i].BytesDownloaded = files[i];
            item.BytesReceived = verified;
            item.BytesPerSecond = manager.DownloadRate;
        });
    }
}
