using System.Collections.ObjectModel;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// The download list and its scheduler. Queued items start as slots (MaxConcurrentDownloads),
/// the download time window and their scheduled time allow, highest priority first. Before a
/// first start the rules that need no prompt apply (denied sites, excluded types, link
/// validation, small-download skip); a failed attempt tries the item's mirrors, then retries
/// (AutoRetry*) unless it needs a person, then fails. A finished file is verified, scanned, marked and announced.
/// A .torrent file or a link list dropped into the watch folder is added.
/// Item state changes are made on the UI thread.
/// </summary>
public sealed class DownloadQueue
{
    private static readonly TimeSpan PumpInterval = TimeSpan.FromSeconds(2);
    private readonly AppSettings _settings;
    private readonly IDownloadService _engine;
    private readonly IUiDispatcher _ui;
    private readonly LinkValidator? _validator;
    private readonly object _gate = new();
    private readonly Dictionary<DownloadItem, Run> _active = [];
    private readonly Dictionary<DownloadItem, int> _retries = [];
    private readonly Dictionary<DownloadItem, DateTime> _notBefore = [];
    private readonly Dictionary<DownloadItem, HashSet<string>> _triedUrls = [];
    private readonly HashSet<DownloadItem> _forced = [];
    private Timer? _timer;
    private FileSystemWatcher? _watcher;
    private bool _started;

    private sealed class Run
    {
        public CancellationTokenSource Cts { get; } = new();
        public Task Task { get; set; } = Task.CompletedTask;
        /// <summary>The status a cancelled run leaves; null when the item is being removed.</summary>
        public DownloadStatus? AfterCancel { get; set; } = DownloadStatus.Paused;
    }

    /// <summary>A pre-start rule declined the download; it is not retried.</summary>
    private sealed class SkippedException(string reason) : Exception(reason);

    public DownloadQueue(AppSettings settings, IDownloadService engine, IUiDispatcher ui, LinkValidator? validator = null)
    {
        (_settings, _engine, _ui) = (settings, engine, ui);
        _validator = validator ?? (engine is CompositeDownloadService composite
            ? new LinkValidator(settings, null, () => composite.Http.RoutedClient) : null);
    }

    /// <summary>Every download.</summary>
    public ObservableCollection<DownloadItem> Items { get; } = [];

    /// <summary>A download finished, after its post-completion steps.</summary>
    public event Action<DownloadItem>? Completed;

    /// <summary>A download failed for good (retries and mirrors exhausted).</summary>
    public event Action<DownloadItem>? Failed;

    /// <summary>The last active download finished and nothing is queued.</summary>
    public event Action? Drained;

    private MagnetDownloadService? Torrents => _engine switch
    {
        CompositeDownloadService composite => composite.Torrents,
        MagnetDownloadService magnet => magnet,
        _ => null,
    };

    // ---- list operations ------------------------------------------------------------------

    /// <summary>Appends the item; a queued item starts when the queue allows.</summary>
    public void Add(DownloadItem item)
    {
        if (item.Url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase))
            item.IsTorrent = true;
        lock (_gate)
            if (!Items.Contains(item))
                Items.Add(item);
        Pump();
    }

    /// <summary>Adds a .torrent file as a queued torrent download, named after its metainfo; <paramref name="dataPath"/> is where its data already lies.</summary>
    public DownloadItem AddTorrentFile(string path, string? dataPath = null)
    {
        var item = new DownloadItem { Url = Path.GetFullPath(path), IsTorrent = true, FileName = Path.GetFileNameWithoutExtension(path), DestinationPath = dataPath };
        try
        {
            var meta = MonoTorrent.TorrentMetainfo.Load(path);
            item.FileName = meta.Name;
            item.TotalBytes = meta.Size;
        }
        catch (Exception e) when (e is FormatException or IOException) { } // the start reports it
        Add(item);
        return item;
    }

    /// <summary>Pauses the download; the task ends once a running one has stopped.</summary>
    public Task Pause(DownloadItem item)
    {
        lock (_gate)
        {
            if (_active.TryGetValue(item, out var run))
            {
                run.AfterCancel = DownloadStatus.Paused;
                run.Cts.Cancel();
                return run.Task;
            }
            else if (item.Status == DownloadStatus.Queued)
            {
                item.Status = DownloadStatus.Paused;
            }
        }
        return Task.CompletedTask;
    }

    public void Resume(DownloadItem item)
    {
        lock (_gate)
        {
            if (_active.ContainsKey(item) || item.Status is DownloadStatus.Completed or DownloadStatus.Downloading)
                return;
            _notBefore.Remove(item);
            item.Status = DownloadStatus.Queued;
        }
        Pump();
    }

    /// <summary>A failed download goes back into the queue with fresh retries; it resumes from its partial file.</summary>
    public void Retry(DownloadItem item)
    {
        lock (_gate)
        {
            if (!item.IsFailed || _active.ContainsKey(item))
                return;
            _retries.Remove(item);
            _triedUrls.Remove(item);
            _notBefore.Remove(item);
            _forced.Add(item);
            item.FailReason = null;
            item.FailAdvice = null;
            item.Status = DownloadStatus.Queued;
        }
        Pump();
    }

    /// <summary>Stops the download and removes it; with <paramref name="deleteFile"/> its file goes to the trash and its partial file is deleted.</summary>
    public async Task RemoveAsync(DownloadItem item, bool deleteFile)
    {
        Run? run;
        lock (_gate)
        {
            if (_active.TryGetValue(item, out run))
            {
                run.AfterCancel = null;
                run.Cts.Cancel();
            }
        }
        if (run is not null)
        {
            try { await run.Task; }
            catch (Exception) { } // its outcome no longer matters
        }
        if (item.IsTorrent && Torrents is { } torrents)
            await torrents.RemoveAsync(item);
        lock (_gate)
        {
            Items.Remove(item);
            _retries.Remove(item);
            _notBefore.Remove(item);
            _triedUrls.Remove(item);
            _forced.Remove(item);
        }
        if (deleteFile && item.DestinationPath is { Length: > 0 } path)
        {
            if (File.Exists(path) || Directory.Exists(path))
                await FileRecycler.DeleteAsync(path, false);
            File.Delete(path + ".part");
            File.Delete(path + ".part.state");
        }
        Pump();
    }

    public void PauseAll()
    {
        foreach (var item in Items.ToList())
            if (item.Status is DownloadStatus.Downloading or DownloadStatus.Queued)
                Pause(item);
    }

    public void ResumeAll()
    {
        foreach (var item in Items.ToList())
            if (item.Status == DownloadStatus.Paused)
                Resume(item);
    }

    /// <summary>Checks the finished file against <paramref name="hash"/> and records the result on the item.</summary>
    public async Task<bool> VerifyAsync(DownloadItem item, string hash)
    {
        _ui.Run(() => { item.ExpectedHash = hash; item.VerifyStatus = VerifyState.Verifying; });
        bool match;
        try
        {
            match = item.DestinationPath is { } path && File.Exists(path) && await ChecksumVerifier.VerifyAsync(path, hash);
        }
        catch (IOException)
        {
            match = false;
        }
        _ui.Run(() => item.VerifyStatus = match ? VerifyState.Match : VerifyState.Mismatch);
        return match;
    }

    /// <summary>
    /// Starts the queue after the list was loaded: downloads interrupted by the last exit go back
    /// into the queue (ResumeInterruptedOnStart) or stay paused; the watch folder and the schedule
    /// timer start.
    /// </summary>
    public void Start()
    {
        lock (_gate)
        {
            if (_started)
                return;
            _started = true;
            foreach (var item in Items)
                if (item.Status == DownloadStatus.Downloading)
                    item.Status = _settings.ResumeInterruptedOnStart ? DownloadStatus.Queued : DownloadStatus.Paused;
        }
        _settings.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName is nameof(AppSettings.WatchFolderEnabled) or nameof(AppSettings.WatchFolderPath))
                _ui.Run(Watch);
            else if (e.PropertyName is nameof(AppSettings.MaxConcurrentDownloads) or nameof(AppSettings.DownloadWindowEnabled)
                     or nameof(AppSettings.DownloadWindowStartHour) or nameof(AppSettings.DownloadWindowEndHour) or nameof(AppSettings.DownloadWindowDays))
                _ui.Run(Pump);
        };
        Watch();
        _timer = new Timer(_ => _ui.Run(Pump), null, PumpInterval, PumpInterval);
        Pump();
    }

    // ---- scheduling -----------------------------------------------------------------------

    /// <summary>Starts what may start now; outside the download window, running downloads go back to the queue.</summary>
    private void Pump()
    {
        lock (_gate)
        {
            if (!_started)
                return;
            if (!WindowOpen(DateTime.Now))
            {
                foreach (var run in _active.Values)
                {
                    run.AfterCancel = DownloadStatus.Queued;
                    run.Cts.Cancel();
                }
                return;
            }
            int slots = Math.Max(1, _settings.MaxConcurrentDownloads) - _active.Count;
            if (slots <= 0)
                return;
            var now = DateTimeOffset.Now;
            var ready = Items
                .Where(i => i.Status == DownloadStatus.Queued && !_active.ContainsKey(i)
                    && (i.ScheduledStart is null || i.ScheduledStart <= now)
                    && (!_notBefore.TryGetValue(i, out var at) || at <= DateTime.UtcNow))
                .OrderByDescending(i => i.Priority).ThenBy(i => i.Added).Take(slots).ToList();
            foreach (var item in ready)
                StartLocked(item);
        }
    }

    /// <summary>Within the hours (end exclusive, wrapping past midnight) on a chosen weekday (bit 0 = Sunday).</summary>
    internal bool WindowOpen(DateTime now)
    {
        if (!_settings.DownloadWindowEnabled)
            return true;
        int start = _settings.DownloadWindowStartHour, end = _settings.DownloadWindowEndHour, hour = now.Hour;
        bool inHours = start == end || (start < end ? hour >= start && hour < end : hour >= start || hour < end);
        // After midnight, a window that wrapped belongs to the day it started.
        var day = start > end && hour < end ? now.AddDays(-1).DayOfWeek : now.DayOfWeek;
        return inHours && (_settings.DownloadWindowDays & (1 << (int)day)) != 0;
    }

    private void StartLocked(DownloadItem item)
    {
        var run = new Run();
        _active[item] = run;
        _notBefore.Remove(item);
        item.Status = DownloadStatus.Downloading;
        item.FailReason = null;
        item.FailAdvice = null;
        item.ScheduledStart = null;
        if (_active.Count == 1)
            PowerManager.KeepAwake(true);
        run.Task = Task.Run(() => RunAsync(item, run));
    }

    private async Task RunAsync(DownloadItem item, Run run)
    {
        var ct = run.Cts.Token;
        try
        {
            await PreStartAsync(item, ct);
            await _engine.DownloadAsync(item, ct);
            // The engine reports the file's path through the UI thread: wait until that has run.
            await _ui.RunAsync(() => { });
            var scan = await AfterDownloadAsync(item);
            // The run ends once its outcome is set (a pause's reply reads it).
            await _ui.RunAsync(() =>
            {
                if (!Settle(item, run))
                    return;
                item.Status = DownloadStatus.Completed;
                item.BytesPerSecond = 0;
                item.ResumesFromPartial = false;
                if (!item.Incognito)
                    Notifier.NotifyComplete(item);
                if ((item.OpenWhenDone || _settings.AutoOpenOnCompletion) && scan != ScanState.Threat && item.DestinationPath is { } path)
                    ShellOpener.Open(path);
                Completed?.Invoke(item);
                Finished();
            });
        }
        catch (Exception e)
        {
            // Settled and decided under the gate: a pause or removal either cancels this run or finds its outcome,
            // so a failure that races a pause counts as the cancel.
            await _ui.RunAsync(() =>
            {
                lock (_gate)
                {
                    if (!Settle(item, run))
                        return;
                    if (!ct.IsCancellationRequested)
                    {
                        OnFailure(item, e);
                    }
                    else if (run.AfterCancel is { } status)
                    {
                        item.Status = status;
                        item.BytesPerSecond = 0;
                        Pump();
                    }
                }
            });
        }
    }

    /// <summary>Takes the run off the active list; false when the item is being removed.</summary>
    private bool Settle(DownloadItem item, Run run)
    {
        lock (_gate)
        {
            if (_active.TryGetValue(item, out var current) && current == run)
                _active.Remove(item);
            if (_active.Count == 0)
                PowerManager.KeepAwake(false);
            return run.AfterCancel is not null || !run.Cts.IsCancellationRequested;
        }
    }

    /// <summary>Starts what can start; raises Drained when nothing is active or queued any more.</summary>
    private void Finished()
    {
        Pump();
        bool drained;
        lock (_gate)
            drained = _active.Count == 0 && !Items.Any(i => i.Status == DownloadStatus.Queued);
        if (drained)
            Drained?.Invoke();
    }

    private void OnFailure(DownloadItem item, Exception e)
    {
        var failure = e as DownloadFailedException;
        item.BytesPerSecond = 0;
        item.FailReason = failure?.Message ?? e.Message;
        item.FailAdvice = failure?.Advice;
        if (e is not SkippedException)
        {
            lock (_gate)
            {
                var tried = _triedUrls.TryGetValue(item, out var set) ? set : _triedUrls[item] = [];
                tried.Add(item.Url);
                var mirror = item.Mirrors.FirstOrDefault(m => !tried.Contains(m));
                if (mirror is not null)
                {
                    // The next mirror becomes the item's URL; the failed one stays among the mirrors.
                    var index = item.Mirrors.IndexOf(mirror);
                    item.Mirrors[index] = item.Url;
                    item.Url = mirror;
                    item.Status = DownloadStatus.Queued;
                    Pump();
                    return;
                }
                var retries = _retries.GetValueOrDefault(item);
                if (_settings.AutoRetryEnabled && retries < _settings.AutoRetryCount && failure?.NeedsHuman != true)
                {
                    _retries[item] = retries + 1;
                    tried.Clear();
                    _notBefore[item] = DateTime.UtcNow.AddSeconds(Math.Max(0, _settings.AutoRetryDelaySeconds));
                    item.Status = DownloadStatus.Queued;
                    Pump();
                    return;
                }
                _retries.Remove(item);
                _triedUrls.Remove(item);
            }
        }
        item.Status = failure?.NeedsHuman == true ? DownloadStatus.ErrorNeedsHuman : DownloadStatus.Failed;
        if (e is not SkippedException)
        {
            if (!item.Incognito)
                Notifier.NotifyFailed(item);
            if (_settings.HandOffToBrowserOnFailure && !item.IsTorrent && item.Url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                ShellOpener.Open(item.Url);
            Failed?.Invoke(item);
        }
        Finished();
    }

    // ---- before and after -----------------------------------------------------------------

    /// <summary>The rules for a first start: denied sites, excluded types, link validation, the small-download skip.</summary>
    private async Task PreStartAsync(DownloadItem item, CancellationToken ct)
    {
        bool forced;
        lock (_gate)
            forced = _forced.Remove(item);
        if (item.BytesReceived > 0 || item.ResumesFromPartial)
            return;
        var uri = Uri.TryCreate(item.Url, UriKind.Absolute, out var u) && !u.IsFile ? u : null;
        if (uri is not null && uri.Host.Length > 0 && _settings.DeniedSites.Any(s =>
                uri.Host.Equals(s, StringComparison.OrdinalIgnoreCase) || uri.Host.EndsWith("." + s, StringComparison.OrdinalIgnoreCase)))
            throw new SkippedException(Loc.Get("Skip_Denied", uri.Host));
        if (item.IsTorrent)
        {
            if (_settings.ValidateLinksBeforeStart && _validator is not null)
                await _validator.CheckAsync(item, ct);
            return;
        }
        var name = item.FileName.Length > 0 ? item.FileName : uri is null ? string.Empty : Uri.UnescapeDataString(uri.AbsolutePath);
        var extension = FileTypeInfo.ForFileName(name).Extension;
        var excluded = _settings.ExcludedExtensions.Split([',', ';', ' '], StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim().TrimStart('*').TrimStart('.').ToLowerInvariant());
        if (!forced && extension.Length > 0 && excluded.Contains(extension))
            throw new SkippedException(Loc.Get("Skip_Excluded", extension));
        long size = item.TotalBytes > 0 ? item.TotalBytes : -1;
        bool http = uri?.Scheme is "http" or "https";
        if (_validator is not null && (_settings.ValidateLinksBeforeStart || (_settings.SkipSmallDownloads && !forced && size < 0 && http)))
            size = await _validator.CheckAsync(item, ct);
        if (_settings.SkipSmallDownloads && !forced && size >= 0 && size < _settings.SmallDownloadKB * 1024L)
            throw new SkippedException(Loc.Get("Skip_Small", _settings.SmallDownloadKB));
    }

    /// <summary>Verification (AutoVerifyChecksum), the virus scan (ScanOnCompletion) and the mark of the web.</summary>
    private async Task<ScanState> AfterDownloadAsync(DownloadItem item)
    {
        var path = item.DestinationPath;
        if (string.IsNullOrEmpty(path) || !(File.Exists(path) || Directory.Exists(path)))
            return ScanState.None;
        if (_settings.AutoVerifyChecksum && !item.IsTorrent && !string.IsNullOrWhiteSpace(item.ExpectedHash))
            await VerifyAsync(item, item.ExpectedHash);
        var scan = ScanState.None;
        if (_settings.ScanOnCompletion)
        {
            _ui.Run(() => item.ScanStatus = ScanState.Scanning);
            scan = await AvScanner.ScanAsync(_settings, path);
            _ui.Run(() => item.ScanStatus = scan);
        }
        if (!item.IsTorrent && !item.Incognito)
            MarkOfTheWeb.Apply(item, true);
        return scan;
    }

    // ---- watch folder ---------------------------------------------------------------------

    private void Watch()
    {
        _watcher?.Dispose();
        _watcher = null;
        var folder = _settings.WatchFolderPath;
        if (!_settings.WatchFolderEnabled || string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
            return;
        foreach (var file in Directory.GetFiles(folder))
            _ = IntakeAsync(file);
        _watcher = new FileSystemWatcher(folder) { NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite };
        _watcher.Created += (_, e) => _ = IntakeAsync(e.FullPath);
        _watcher.Renamed += (_, e) => _ = IntakeAsync(e.FullPath);
        _watcher.EnableRaisingEvents = true;
    }

    /// <summary>
    /// Adds a dropped .torrent file, or the http(s)/ftp(s)/magnet lines of a link list (.txt, .lst,
    /// .links), and renames the file to "…added" so it is taken once.
    /// </summary>
    private async Task IntakeAsync(string file)
    {
        var extension = Path.GetExtension(file).ToLowerInvariant();
        if (extension is not (".torrent" or ".txt" or ".lst" or ".links"))
            return;
        for (int attempt = 0; attempt < 20; attempt++)
        {
            try
            {
                if (!File.Exists(file))
                    return;
                // Taken once its size stops changing: it may still be being written.
                var size = new FileInfo(file).Length;
                await Task.Delay(300);
                if (!File.Exists(file) || size == 0 || new FileInfo(file).Length != size)
                    continue;
                var taken = file + ".added";
                File.Move(file, taken, overwrite: true);
                if (extension == ".torrent")
                {
                    _ui.Run(() => AddTorrentFile(taken));
                    return;
                }
                var links = (await File.ReadAllLinesAsync(taken)).Select(l => l.Trim())
                    .Where(l => l.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase)
                        || (Uri.TryCreate(l, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https" or "ftp" or "ftps"))
                    .ToList();
                _ui.Run(() => { foreach (var link in links) Add(new DownloadItem { Url = link }); });
                return;
            }
            catch (IOException)
            {
                await Task.Delay(250); // still open elsewhere, or taken meanwhile
            }
        }
    }
}
