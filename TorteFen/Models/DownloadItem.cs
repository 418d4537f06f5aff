using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using TorteFen.Helpers;

namespace TorteFen.Models;

/// <summary>
/// One download. The engine writes the plain state (status, byte counts, speed, history,
/// part map…); the display lines, flags and action state are derived from it, and every
/// change raises PropertyChanged for the state and for what derives from it. Events may be
/// raised on any thread.
/// </summary>
public sealed partial class DownloadItem : ObservableObject
{
    // ---- state ---------------------------------------------------------------------------

    /// <summary>Stable id (agent requests, notifications).</summary>
    [ObservableProperty] private string _id = Guid.NewGuid().ToString("N");
    [ObservableProperty] private string _url = string.Empty;
    [ObservableProperty] private string _fileName = string.Empty;
    /// <summary>Full path of the file (or a torrent's folder) on disk.</summary>
    [ObservableProperty] private string? _destinationPath;
    [ObservableProperty] private DownloadStatus _status;
    [ObservableProperty] private long _bytesReceived;
    /// <summary>0 or less while the size is unknown.</summary>
    [ObservableProperty] private long _totalBytes;
    /// <summary>Current transfer speed.</summary>
    [ObservableProperty][property: JsonIgnore] private double _bytesPerSecond;
    /// <summary>Time spent transferring so far.</summary>
    [ObservableProperty] private double _elapsedSeconds;
    /// <summary>Open connections of a running HTTP/FTP transfer.</summary>
    [ObservableProperty][property: JsonIgnore] private int _connections;
    /// <summary>Recent speed samples in bytes per second, oldest first.</summary>
    [ObservableProperty][property: JsonIgnore] private double[] _speedHistory = [];
    /// <summary>Completed fraction (0–1) of each part of a segmented transfer, in file order.</summary>
    [ObservableProperty][property: JsonIgnore] private double[] _partMap = [];
    [ObservableProperty] private DateTimeOffset _added = DateTimeOffset.Now;
    /// <summary>When a queued download is due to start; null when not scheduled.</summary>
    [ObservableProperty] private DateTimeOffset? _scheduledStart;
    [ObservableProperty] private bool _isTorrent;
    /// <summary>Incognito downloads leave no trace: they are not stored, marked or notified.</summary>
    [ObservableProperty] private bool _incognito;
    [ObservableProperty] private DownloadPriority _priority;
    /// <summary>Per-download limit in KB/s; 0 or less is unlimited.</summary>
    [ObservableProperty] private int _speedLimitKB;
    [ObservableProperty] private IReadOnlyList<string> _tags = [];
    [ObservableProperty] private string? _expectedHash;
    [ObservableProperty] private VerifyState _verifyStatus;
    [ObservableProperty] private ScanState _scanStatus;
    /// <summary>Why the last attempt failed.</summary>
    [ObservableProperty] private string? _failReason;
    /// <summary>What the user could try about the failure.</summary>
    [ObservableProperty] private string? _failAdvice;
    /// <summary>A retry would continue from the partial data instead of starting over.</summary>
    [ObservableProperty] private bool _resumesFromPartial;
    [ObservableProperty] private bool _openWhenDone;
    [ObservableProperty] private bool _addedByAgent;
    [ObservableProperty][property: JsonIgnore] private bool _isSelected;
    /// <summary>An ImageSource set by the thumbnail loader.</summary>
    [ObservableProperty][property: JsonIgnore] private object? _thumbnail;
    /// <summary>A torrent's per-file priorities set in the details pane (path → 0 skip … 3 high), kept across restarts.</summary>
    [ObservableProperty] private IReadOnlyDictionary<string, int>? _filePriorities;
    /// <summary>Live torrent state while the torrent engine holds it.</summary>
    [ObservableProperty][property: JsonIgnore] private TorrentDetails? _torrent;

    /// <summary>Alternative URLs of the same file.</summary>
    public ObservableCollection<string> Mirrors { get; init; } = [];

    // ---- derived -------------------------------------------------------------------------

    public bool HasKnownSize => TotalBytes > 0;

    /// <summary>0–100; 0 while the size is unknown.</summary>
    public double Progress => IsCompleted ? 100 : HasKnownSize ? Math.Min(100, 100.0 * BytesReceived / TotalBytes) : 0;

    public bool IsCompleted => Status == DownloadStatus.Completed;

    public bool IsFailed => Status is DownloadStatus.Failed or DownloadStatus.ErrorNeedsHuman;

    /// <summary>Finished, but the file is no longer on disk.</summary>
    public bool IsFileMissing => IsCompleted && !string.IsNullOrEmpty(DestinationPath)
        && !File.Exists(DestinationPath) && !Directory.Exists(DestinationPath);

    public string NotificationKey => Id;

    public string IconGlyph => FileTypeInfo.ForFileName(FileName).Glyph;

    public string ExtensionLabel => IsTorrent ? Loc.Get("Filter_Torrent")
        : FileTypeInfo.ForFileName(FileName).Extension is { Length: > 0 } extension ? extension.ToUpperInvariant() : "—";

    public string StatusLine => Status switch
    {
        DownloadStatus.Downloading => Loc.Get("TState_Downloading") + (BytesPerSecond > 0
            ? " · " + FormatBytes((long)BytesPerSecond) + "/s" + (HasKnownSize && TotalBytes > BytesReceived
                ? " · " + FormatDuration((TotalBytes - BytesReceived) / BytesPerSecond)
                : string.Empty)
            : string.Empty),
        DownloadStatus.Queued when ScheduledStart is { } at => Loc.Get("TState_Scheduled") + " · " + at.LocalDateTime.ToString("g", CultureInfo.CurrentCulture),
        DownloadStatus.Queued => Loc.Get("TState_Queued"),
        DownloadStatus.Paused => Loc.Get("TState_Paused"),
        DownloadStatus.Completed => Loc.Get("TState_Completed"),
        _ => Loc.Get("TState_Failed") + (string.IsNullOrEmpty(FailReason) ? string.Empty : ": " + FailReason),
    };

    public string SizeLine => !HasKnownSize ? FormatBytes(BytesReceived)
        : IsCompleted ? FormatBytes(TotalBytes)
        : $"{FormatBytes(BytesReceived)} / {FormatBytes(TotalBytes)} ({Progress.ToString("0", CultureInfo.CurrentCulture)}%)";

    public string AverageSpeedLine => ElapsedSeconds > 0 && BytesReceived > 0
        ? FormatBytes((long)(BytesReceived / ElapsedSeconds)) + "/s"
        : string.Empty;

    public string ElapsedLine => ElapsedSeconds > 0 ? FormatDuration(ElapsedSeconds) : string.Empty;

    public string ConnectionsLine => Connections.ToString(CultureInfo.CurrentCulture);

    public bool ShowConnections => Status == DownloadStatus.Downloading && Connections > 0;

    /// <summary>Empty when no scan ran.</summary>
    public string ScanStatusText => ScanStatus switch
    {
        ScanState.Scanning => Loc.Get("Scan_Running"),
        ScanState.Clean => Loc.Get("Scan_Clean"),
        ScanState.Threat => Loc.Get("Scan_Threat"),
        ScanState.Failed => Loc.Get("Scan_Failed"),
        _ => string.Empty,
    };

    /// <summary>Empty when the file was not checked.</summary>
    public string VerifyStatusText => VerifyStatus switch
    {
        VerifyState.Verifying => Loc.Get("Verify_Running"),
        VerifyState.Match => Loc.Get("Verify_Match"),
        VerifyState.Mismatch => Loc.Get("Verify_Mismatch"),
        _ => string.Empty,
    };

    /// <summary>The check's result with the hash algorithm, e.g. "Matches · SHA256".</summary>
    public string VerifiedLine => VerifyStatus == VerifyState.None ? string.Empty
        : ChecksumVerifier.DetectAlgorithm(ChecksumVerifier.Clean(ExpectedHash ?? string.Empty)) is { } algorithm
            ? VerifyStatusText + " · " + algorithm.Name
            : VerifyStatusText;

    public bool HasFailAdvice => !string.IsNullOrEmpty(FailAdvice);

    // ---- action state --------------------------------------------------------------------

    private bool IsRunning => Status is DownloadStatus.Downloading or DownloadStatus.Queued;

    /// <summary>Pause while running, resume otherwise (Segoe glyphs).</summary>
    public string ActionGlyph => IsRunning ? "\uE769" : "\uE768";
    public string ActionTooltip => Loc.Get(IsRunning ? "Tip_Pause" : "Tip_Resume");
    public bool ShowPauseResume => IsRunning || Status == DownloadStatus.Paused;

    public string TipOpen => Loc.Get("Tip_Open");
    public string TipShow => Loc.Get("Tip_Show");
    public string TipCancel => Loc.Get("Tip_Cancel");
    public string TipRetry => Loc.Get("Tip_Retry");
    public string TipVerify => Loc.Get("Tip_Verify");
    public string TipDelete => Loc.Get("Tip_Delete");
    public string TipPreview => Loc.Get("Tip_Preview");

    /// <summary>A paused or scheduled download can go back into the queue to start as soon as possible.</summary>
    public bool CanMoveToQueue => Status == DownloadStatus.Paused || (Status == DownloadStatus.Queued && ScheduledStart is not null);
    public bool CanCancel => !IsCompleted;
    public bool CanVerify => IsCompleted && !IsTorrent;
    public bool CanReannounce => IsTorrent && Torrent is not null;
    public bool CanRecheck => IsTorrent && Status is not DownloadStatus.Downloading and not DownloadStatus.Queued;
    public bool CanPreview => IsCompleted && !string.IsNullOrEmpty(DestinationPath) && File.Exists(DestinationPath);

    public string RenameMenuLabel => Loc.Get("Menu_Rename");
    public string ScheduleMenuLabel => ScheduledStart is { } at
        ? Loc.Get("Menu_Schedule") + " (" + at.LocalDateTime.ToString("g", CultureInfo.CurrentCulture) + ")"
        : Loc.Get("Menu_Schedule");
    public string OpenWhenDoneTooltip => Loc.Get("Menu_OpenWhenDone");

    /// <summary>Unfinished items show the action badge (and take "open when done").</summary>
    public bool ShowActionButton => !IsCompleted && !IsFailed;

    /// <summary>Segoe glyph of the action badge: downloading, paused, scheduled or queued.</summary>
    public string ActiveBadgeGlyph => Status switch
    {
        DownloadStatus.Downloading => "\uE896",
        DownloadStatus.Paused => "\uE769",
        _ => ScheduledStart is not null ? "\uE823" : "\uE121",
    };

    public bool ShowHighPriority => Priority == DownloadPriority.High;
    public bool ShowLowPriority => Priority == DownloadPriority.Low;

    // ---- helpers -------------------------------------------------------------------------

    private static readonly string[] ProgressNames =
    [
        nameof(BytesReceived), nameof(BytesPerSecond), nameof(ElapsedSeconds), nameof(Connections),
        nameof(SpeedHistory), nameof(PartMap), nameof(Progress), nameof(SizeLine), nameof(StatusLine),
        nameof(AverageSpeedLine), nameof(ElapsedLine), nameof(ConnectionsLine),
    ];

    private static readonly Dictionary<string, string[]> Derived = new()
    {
        [nameof(Status)] =
        [
            nameof(IsCompleted), nameof(IsFailed), nameof(IsFileMissing), nameof(Progress), nameof(StatusLine), nameof(SizeLine),
            nameof(ActionGlyph), nameof(ActionTooltip), nameof(ShowPauseResume), nameof(CanMoveToQueue), nameof(CanCancel),
            nameof(CanVerify), nameof(CanRecheck), nameof(CanPreview), nameof(ShowActionButton), nameof(ActiveBadgeGlyph),
            nameof(ShowConnections),
        ],
        [nameof(BytesReceived)] = [nameof(Progress), nameof(SizeLine), nameof(StatusLine), nameof(AverageSpeedLine)],
        [nameof(TotalBytes)] = [nameof(HasKnownSize), nameof(Progress), nameof(SizeLine), nameof(StatusLine)],
        [nameof(BytesPerSecond)] = [nameof(StatusLine)],
        [nameof(ElapsedSeconds)] = [nameof(ElapsedLine), nameof(AverageSpeedLine)],
        [nameof(Connections)] = [nameof(ConnectionsLine), nameof(ShowConnections)],
        [nameof(FileName)] = [nameof(IconGlyph), nameof(ExtensionLabel)],
        [nameof(DestinationPath)] = [nameof(IsFileMissing), nameof(CanPreview)],
        [nameof(IsTorrent)] = [nameof(ExtensionLabel), nameof(CanVerify), nameof(CanReannounce), nameof(CanRecheck)],
        [nameof(Torrent)] = [nameof(CanReannounce)],
        [nameof(ScheduledStart)] = [nameof(StatusLine), nameof(ScheduleMenuLabel), nameof(CanMoveToQueue), nameof(ActiveBadgeGlyph)],
        [nameof(Priority)] = [nameof(ShowHighPriority), nameof(ShowLowPriority)],
        [nameof(ScanStatus)] = [nameof(ScanStatusText)],
        [nameof(VerifyStatus)] = [nameof(VerifyStatusText), nameof(VerifiedLine)],
        [nameof(ExpectedHash)] = [nameof(VerifiedLine)],
        [nameof(FailReason)] = [nameof(StatusLine)],
        [nameof(FailAdvice)] = [nameof(HasFailAdvice)],
        [nameof(Id)] = [nameof(NotificationKey)],
    };

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);
        if (e.PropertyName is { } name && Derived.TryGetValue(name, out var derived))
            foreach (var dependent in derived)
                base.OnPropertyChanged(new PropertyChangedEventArgs(dependent));
    }

    /// <summary>
    /// True for the frequent notifications of a running transfer (bytes, speed, time and
    /// their lines), which never change which actions apply to the item.
    /// </summary>
    public static bool IsProgressOnly(string? propertyName) =>
        propertyName is not null && Array.IndexOf(ProgressNames, propertyName) >= 0;

    /// <summary>A size for people: "512 B", "1.5 KB", "3 MB", "1.07 GB".</summary>
    public static string FormatBytes(long bytes)
    {
        if (bytes < 1024)
            return Math.Max(0, bytes).ToString(CultureInfo.CurrentCulture) + " B";
        string[] units = ["KB", "MB", "GB", "TB", "PB"];
        double value = bytes;
        var unit = -1;
        while (value >= 1024 && unit < units.Length - 1)
        {
            value /= 1024;
            unit++;
        }
        return value.ToString(value < 10 ? "0.##" : value < 100 ? "0.#" : "0", CultureInfo.CurrentCulture) + " " + units[unit];
    }

    /// <summary>A duration for people: "45s", "3m 05s", "1h 02m", "2d 4h".</summary>
    public static string FormatDuration(double seconds)
    {
        var t = TimeSpan.FromSeconds(Math.Clamp(Math.Round(seconds), 0, 1e9));
        return t.TotalDays >= 1 ? $"{(int)t.TotalDays}d {t.Hours}h"
            : t.TotalHours >= 1 ? $"{t.Hours}h {t.Minutes:00}m"
            : t.TotalMinutes >= 1 ? $"{t.Minutes}m {t.Seconds:00}s"
            : $"{t.Seconds}s";
    }
}
