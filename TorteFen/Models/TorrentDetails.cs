using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using TorteFen.Helpers;

namespace TorteFen.Models;

/// <summary>
/// Live state of a torrent download, written by the torrent engine. The collections
/// may change on any thread.
/// </summary>
public sealed partial class TorrentDetails : ObservableObject
{
    /// <summary>The engine's state in words, e.g. "Downloading" or "Seeding".</summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(StateText))] private string _state = string.Empty;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(PeersLine))] private int _seeds;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(PeersLine))] private int _leechers;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(DownloadLine))] private double _downloadRate;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(UploadLine))] private double _uploadRate;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(DownloadLine), nameof(RatioLine))] private long _downloaded;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(UploadLine), nameof(RatioLine))] private long _uploaded;

    public ObservableCollection<TorrentTrackerItem> Trackers { get; } = [];
    public ObservableCollection<TorrentPeerItem> Peers { get; } = [];
    public ObservableCollection<TorrentFileItem> Files { get; } = [];

    public string StateText => State;
    public string PeersLine => Loc.Get("Torrent_PeersLine", Seeds, Leechers);
    public string DownloadLine => $"↓ {DownloadItem.FormatBytes((long)DownloadRate)}/s · {DownloadItem.FormatBytes(Downloaded)}";
    public string UploadLine => $"↑ {DownloadItem.FormatBytes((long)UploadRate)}/s · {DownloadItem.FormatBytes(Uploaded)}";
    public string RatioLine => Loc.Get("Torrent_RatioLine", Downloaded > 0 ? (double)Uploaded / Downloaded : 0.0);
}

/// <summary>A tracker of a torrent and its announce status.</summary>
public sealed record TorrentTrackerItem(string Url, string DetailLine);

/// <summary>A connected peer.</summary>
public sealed record TorrentPeerItem(string Address, bool IsSeeder, string Client, double Progress, double DownloadRate, double UploadRate)
{
    public string InfoLine => string.IsNullOrEmpty(Client)
        ? Progress.ToString("P0", CultureInfo.CurrentCulture)
        : Client + " · " + Progress.ToString("P0", CultureInfo.CurrentCulture);

    public string SpeedLine => $"↓ {DownloadItem.FormatBytes((long)DownloadRate)}/s ↑ {DownloadItem.FormatBytes((long)UploadRate)}/s";
}

/// <summary>
/// One file of a torrent. <see cref="PriorityIndex"/> is two-way: 0 skip, 1 low, 2 normal,
/// 3 high; the engine watches it.
/// </summary>
public sealed partial class TorrentFileItem : ObservableObject
{
    public TorrentFileItem(string path, long length)
    {
        Path = path;
        Length = length;
        OpenCommand = new RelayCommand(() => { if (FullPath is { } p) ShellOpener.Open(p); });
        RevealCommand = new RelayCommand(() => { if (FullPath is { } p) ShellOpener.Reveal(p); });
    }

    /// <summary>Path inside the torrent.</summary>
    public string Path { get; }
    public long Length { get; }

    [ObservableProperty, NotifyPropertyChangedFor(nameof(PercentComplete), nameof(StatusLine), nameof(SizeLine), nameof(HasOutput))]
    private long _bytesDownloaded;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(StatusLine), nameof(Wanted))]
    private int _priorityIndex = 2;

    /// <summary>Where the file is written on disk.</summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasOutput))]
    private string? _fullPath;

    public bool Wanted => PriorityIndex > 0;
    public double PercentComplete => Length > 0 ? Math.Min(100, 100.0 * BytesDownloaded / Length) : 0;
    public string SizeLine => $"{DownloadItem.FormatBytes(BytesDownloaded)} / {DownloadItem.FormatBytes(Length)}";
    public string StatusLine => !Wanted ? Loc.Get("Prio_Skip")
        : BytesDownloaded >= Length ? Loc.Get("TState_Completed")
        : PercentComplete.ToString("0", CultureInfo.CurrentCulture) + "%";

    public string IconGlyph => FileTypeInfo.ForFileName(Path).Glyph;

    /// <summary>0xRRGGBB tint of the file-type icon.</summary>
    public uint IconColor => FileTypeInfo.ForFileName(Path).Category switch
    {
        FileCategory.Image or FileCategory.ImageAnimated => 0x3FA66Bu,
        FileCategory.Video => 0xE0584Bu,
        FileCategory.Audio => 0x9B59B6u,
        FileCategory.Document => 0x4C8DF6u,
        FileCategory.Spreadsheet => 0x2E9E5Bu,
        FileCategory.Presentation => 0xE67E22u,
        FileCategory.Archive => 0xB8862Bu,
        _ => 0x8A8F98u,
    };

    /// <summary>Some of the file is on disk, so it can be opened or shown.</summary>
    public bool HasOutput => BytesDownloaded > 0 && FullPath is { } p && File.Exists(p);

    public ICommand OpenCommand { get; }
    public ICommand RevealCommand { get; }
}
