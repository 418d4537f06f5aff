// Stand-in for MonoTorrent's engine, with no swarm networking: one torrent's state, files,
// trackers, peers and web seeds. Data on disk is hash-checked; nothing is fetched from peers.
using System.Net;
using System.Security.Cryptography;

namespace MonoTorrent.Client;

public enum TorrentState { Stopped, Metadata, Hashing, Downloading, Paused, Seeding, Error }

public enum Priority { DoNotDownload, Low, Normal, High }

/// <summary>A file of a managed torrent, with its priority and the bytes found verified on disk.</summary>
public sealed class TorrentManagerFile
{
    readonly TorrentManager _owner;
    internal TorrentManagerFile(TorrentManager owner, TorrentFile file) => (_owner, File) = (owner, file);

    internal TorrentFile File { get; }
    /// <summary>Path inside the torrent.</summary>
    public string Path => File.Path;
    public long Length => File.Length;
    /// <summary>Where the file lives under the manager's save path.</summary>
    public string FullPath => _owner.PathOf(File, _owner.SavePath);
    public long BytesDownloaded { get; internal set; }
    /// <summary>0–100.</summary>
    public double Progress => Length == 0 ? 100 : 100.0 * BytesDownloaded / Length;
    public Priority Priority { get; set; } = Priority.Normal;
}

/// <summary>A tracker URL in its tier, with the time of the last announce attempt.</summary>
public sealed class TrackerEntry(string url, int tier)
{
    public string Url { get; } = url;
    public int Tier { get; } = tier;
    public DateTime? LastAnnounceAttempt { get; internal set; }
}

/// <summary>A peer known to the torrent; rates in bytes per second.</summary>
public sealed class Peer(string address)
{
    public string Address { get; } = address;
    public bool IsConnected { get; internal set; }
    public bool IsSeeder { get; internal set; }
    public long DownloadRate { get; internal set; }
    public long UploadRate { get; internal set; }
}

/// <summary>Runs one torrent (or magnet link) inside a <see cref="ClientEngine"/>.</summary>
public sealed class TorrentManager
{
    readonly object _gate = new();
    readonly List<TorrentManagerFile> _files;
    readonly List<TrackerEntry> _trackers = [];
    readonly List<Peer> _peers = [];
    readonly List<string> _webSeeds = [];
    bool[]? _have;
    long _verified;
    TorrentState _state;
    CancellationTokenSource? _check;

    internal TorrentManager(ClientEngine engine, TorrentMetainfo? torrent, MagnetLink? magnet, string savePath)
    {
        (Engine, Torrent, MagnetLink, SavePath) = (engine, torrent, magnet, savePath);
        InfoHash = torrent?.InfoHash ?? magnet!.InfoHash;
        _files = torrent?.Files.Select(f => new TorrentManagerFile(this, f)).ToList() ?? [];
        var tiers = torrent?.AnnounceTiers ?? magnet!.Trackers.Select(t => (IReadOnlyList<string>)[t]).ToList();
        for (int i = 0; i < tiers.Count; i++)
            foreach (var url in tiers[i]) _trackers.Add(new TrackerEntry(url, i));
        _webSeeds.AddRange(torrent?.WebSeeds ?? magnet!.WebSeeds);
    }

    public ClientEngine Engine { get; }
    /// <summary>The metainfo; null for a magnet link whose metadata has not arrived.</summary>
    public TorrentMetainfo? Torrent { get; }
    public MagnetLink? MagnetLink { get; }
    public string InfoHash { get; }
    public string Name => Torrent?.Name ?? MagnetLink?.Name ?? InfoHash;
    /// <summary>The folder holding the torrent's file (single-file) or its top folder.</summary>
    public string SavePath { get; private set; }
    /// <summary>The single file, or the top folder of a multi-file torrent.</summary>
    public string ContentPath => Path.Combine(SavePath, Name);
    public long Size => Torrent?.Size ?? 0;

    public TorrentState State => _state;
    /// <summary>The message of the failure that put the torrent into <see cref="TorrentState.Error"/>.</summary>
    public string? Error { get; private set; }
    public event EventHandler? StateChanged;

    /// <summary>Share of the data verified on disk, 0–100.</summary>
    public double Progress => Size == 0 ? 0 : 100.0 * _verified / Size;
    public bool IsComplete => _have is { } have && have.All(h => h);
    /// <summary>Bytes exchanged with peers since added, and current rates (bytes per second).</summary>
    public long DataBytesDownloaded { get; private set; }
    public long DataBytesUploaded { get; private set; }
    public long DownloadRate { get; private set; }
    public long UploadRate { get; private set; }

    public IReadOnlyList<TorrentManagerFile> Files => _files;
    public IReadOnlyList<TrackerEntry> Trackers { get { lock (_gate) return _trackers.ToList(); } }
    public IReadOnlyList<Peer> Peers { get { lock (_gate) return _peers.ToList(); } }
    public IReadOnlyList<string> WebSeeds { get { lock (_gate) return _webSeeds.ToList(); } }

    /// <summary>
    /// Starts the torrent: a magnet link waits for metadata; otherwise the data on disk is hash-checked
    /// (unless resuming from pause) and the torrent downloads, or seeds when every piece is there.
    /// </summary>
    public async Task StartAsync()
    {
        if (_state is TorrentState.Downloading or TorrentState.Seeding or TorrentState.Metadata or TorrentState.Hashing) return;
        if (Torrent is null) SetState(TorrentState.Metadata);
        else if (_state == TorrentState.Paused && _have != null) SetState(IsComplete ? TorrentState.Seeding : TorrentState.Downloading);
        else await CheckAsync(resume: true);
    }

    public Task PauseAsync()
    {
        if (_state is TorrentState.Downloading or TorrentState.Seeding or TorrentState.Metadata or TorrentState.Hashing)
        {
            _check?.Cancel();
            SetState(TorrentState.Paused);
        }
        return Task.CompletedTask;
    }

    public Task StopAsync()
    {
        _check?.Cancel();
        SetState(TorrentState.Stopped);
        return Task.CompletedTask;
    }

    /// <summary>Re-hashes the data on disk; a running torrent goes on running, otherwise the state is kept.</summary>
    public Task HashCheckAsync()
        => Torrent is null || _state == TorrentState.Hashing ? Task.CompletedTask
            : CheckAsync(resume: _state is TorrentState.Downloading or TorrentState.Seeding);

    async Task CheckAsync(bool resume)
    {
        var previous = _state;
        var cts = new CancellationTokenSource();
        _check = cts;
        Error = null;
        SetState(TorrentState.Hashing);
        try
        {
            var have = await Task.Run(() => CheckPieces(cts.Token), cts.Token);
            Apply(have);
            cts.Token.ThrowIfCancellationRequested();
            SetState(resume ? (IsComplete ? TorrentState.Seeding : TorrentState.Downloading)
                : previous == TorrentState.Error ? TorrentState.Stopped : previous);
        }
        catch (OperationCanceledException) { } // paused or stopped meanwhile: that state stands
        catch (Exception e)
        {
            Error = e.Message;
            SetState(TorrentState.Error);
        }
    }

    bool[] CheckPieces(CancellationToken token)
    {
        var t = Torrent!;
        var have = new bool[t.PieceCount];
        var buffer = new byte[t.PieceLength];
        var open = new Dictionary<TorrentFile, FileStream?>();
        try
        {
            int first = 0;
            for (int i = 0; i < have.Length; i++)
            {
                token.ThrowIfCancellationRequested();
                long start = (long)i * t.PieceLength, end = Math.Min(start + t.PieceLength, t.Size);
                while (t.Files[first].Offset + t.Files[first].Length <= start) first++;
                bool ok = true;
                for (int f = first; ok && f < t.Files.Count && t.Files[f].Offset < end; f++)
                {
                    var file = t.Files[f];
                    if (file.Length == 0) continue;
                    if (!open.TryGetValue(file, out var fs))
                    {
                        var path = PathOf(file, SavePath);
                        open[file] = fs = File.Exists(path) ? File.OpenRead(path) : null;
                    }
                    long from = Math.Max(start, file.Offset), to = Math.Min(end, file.Offset + file.Length);
                    if (fs is null || fs.Length < to - file.Offset) { ok = false; break; }
                    fs.Position = from - file.Offset;
                    fs.ReadExactly(buffer, (int)(from - start), (int)(to - from));
                }
                have[i] = ok && SHA1.HashData(buffer.AsSpan(0, (int)(end - start))).SequenceEqual(t.GetPieceHash(i));
            }
        }
        finally
        {
            foreach (var fs in open.Values) fs?.Dispose();
        }
        return have;
    }

    void Apply(bool[] have)
    {
        var t = Torrent!;
        long PieceEnd(int i) => Math.Min((long)(i + 1) * t.PieceLength, t.Size);
        _verified = Enumerable.Range(0, have.Length).Where(i => have[i]).Sum(i => PieceEnd(i) - (long)i * t.PieceLength);
        foreach (var mf in _files)
        {
            long bytes = 0, fileEnd = mf.File.Offset + mf.Length;
            for (int i = (int)(mf.File.Offset / t.PieceLength); mf.Length > 0 && (long)i * t.PieceLength < fileEnd; i++)
                if (have[i]) bytes += Math.Min(PieceEnd(i), fileEnd) - Math.Max((long)i * t.PieceLength, mf.File.Offset);
            mf.BytesDownloaded = bytes;
        }
        _have = have;
    }

    void SetState(TorrentState state)
    {
        if (_state == state) return;
        _state = state;
        StateChanged?.Invoke(this, EventArgs.Empty);
    }

    internal string PathOf(TorrentFile file, string savePath)
        => Torrent!.IsSingleFile ? Path.Combine(savePath, Name) : Path.Combine(savePath, Name, file.Path);

    /// <summary>Adds a tracker as a new last tier; an URL already listed is ignored.</summary>
    public void AddTracker(string url)
    {
        url = AbsoluteUrl(url);
        lock (_gate)
            if (!_trackers.Any(t => t.Url == url))
                _trackers.Add(new TrackerEntry(url, _trackers.Count == 0 ? 0 : _trackers.Max(t => t.Tier) + 1));
    }

    public bool RemoveTracker(string url)
    {
        lock (_gate) return _trackers.RemoveAll(t => t.Url == url) > 0;
    }

    /// <summary>Records an announce attempt, now, on every tracker.</summary>
    public void ForceAnnounce()
    {
        var now = DateTime.Now;
        lock (_gate) foreach (var t in _trackers) t.LastAnnounceAttempt = now;
    }

    public void AddWebSeed(string url)
    {
        url = AbsoluteUrl(url);
        lock (_gate) if (!_webSeeds.Contains(url)) _webSeeds.Add(url);
    }

    /// <summary>Adds a peer by "host:port" or "[ipv6]:port"; it stays unconnected here.</summary>
    public void AddPeer(string address)
    {
        address = address.Trim();
        if (IPEndPoint.TryParse(address, out var ip) && ip.Port != 0) address = ip.ToString();
        else if (address.LastIndexOf(':') is var c and > 0 && int.TryParse(address[(c + 1)..], out var port) && port is > 0 and < 65536
                 && Uri.CheckHostName(address[..c]) != UriHostNameType.Unknown) { }
        else throw new FormatException($"\"{address}\" is not host:port.");
        lock (_gate) if (!_peers.Any(p => p.Address == address)) _peers.Add(new Peer(address));
    }

    /// <summary>Moves the torrent's files that exist on disk under <paramref name="newSavePath"/> and uses it from now on.</summary>
    public async Task MoveFilesAsync(string newSavePath)
    {
        newSavePath = Path.GetFullPath(newSavePath);
        if (Torrent != null && newSavePath != Path.GetFullPath(SavePath))
            await Task.Run(() =>
            {
                var oldRoot = ContentPath;
                foreach (var f in _files)
                {
                    var from = f.FullPath;
                    if (!File.Exists(from)) continue;
                    var to = PathOf(f.File, newSavePath);
                    Directory.CreateDirectory(Path.GetDirectoryName(to)!);
                    File.Move(from, to);
                }
                if (!Torrent.IsSingleFile && Directory.Exists(oldRoot))
                {
                    foreach (var dir in Directory.EnumerateDirectories(oldRoot, "*", SearchOption.AllDirectories).OrderByDescending(d => d.Length).Append(oldRoot))
                        if (!Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
                }
            });
        SavePath = newSavePath;
    }

    static string AbsoluteUrl(string url)
        => Uri.TryCreate(url.Trim(), UriKind.Absolute, out var uri) ? uri.OriginalString : throw new FormatException($"\"{url}\" is not an absolute URL.");
}
