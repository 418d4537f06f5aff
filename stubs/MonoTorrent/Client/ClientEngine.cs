// Stand-in for MonoTorrent's engine, with no swarm networking: the engine and its settings.
namespace MonoTorrent.Client;

/// <summary>Engine-wide torrent settings. Rates are bytes per second; 0 means unlimited.</summary>
public sealed class EngineSettings
{
    public int ListenPort { get; set; }
    public bool RequireEncryption { get; set; }
    public bool AllowPeerExchange { get; set; } = true;
    public bool AllowDht { get; set; } = true;
    public bool AllowLocalPeerDiscovery { get; set; } = true;
    public bool AllowPortForwarding { get; set; }
    public int MaximumConnections { get; set; } = 200;
    public int MaximumUploadSlots { get; set; } = 8;
    public long MaximumDownloadRate { get; set; }
    public long MaximumUploadRate { get; set; }
    /// <summary>Upload/download ratio at which seeding stops; 0 means no limit.</summary>
    public double SeedRatioLimit { get; set; }
    public bool SequentialDownload { get; set; }
    public bool SuperSeed { get; set; }
}

/// <summary>Holds the torrents (one manager each) and the settings they run with.</summary>
public sealed class ClientEngine
{
    readonly List<TorrentManager> _torrents = [];

    public ClientEngine(EngineSettings? settings = null) => Settings = settings ?? new EngineSettings();

    /// <summary>The settings in force; assign a new object to change them.</summary>
    public EngineSettings Settings { get; set; }

    public IReadOnlyList<TorrentManager> Torrents { get { lock (_torrents) return _torrents.ToList(); } }

    /// <summary>The manager for a lowercase hex info-hash, or null.</summary>
    public TorrentManager? Find(string infoHash)
    {
        lock (_torrents) return _torrents.Find(t => t.InfoHash.Equals(infoHash, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Adds a torrent whose data lives under <paramref name="savePath"/>; an info-hash already added gives its manager.</summary>
    public TorrentManager Add(TorrentMetainfo torrent, string savePath) => Add(new TorrentManager(this, torrent, null, savePath));

    /// <summary>Adds a magnet link; its manager waits for metadata when started.</summary>
    public TorrentManager Add(MagnetLink magnet, string savePath) => Add(new TorrentManager(this, null, magnet, savePath));

    TorrentManager Add(TorrentManager manager)
    {
        lock (_torrents)
        {
            if (Find(manager.InfoHash) is { } existing) return existing;
            _torrents.Add(manager);
            return manager;
        }
    }

    /// <summary>Stops the torrent and drops it from the engine; data on disk is kept.</summary>
    public async Task RemoveAsync(TorrentManager manager)
    {
        await manager.StopAsync();
        lock (_torrents) _torrents.Remove(manager);
    }
}
