using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using TorteFen.Helpers;

namespace TorteFen.Models;

/// <summary>
/// The user's settings. Every setting raises PropertyChanged; SettingsStore keeps them in
/// settings.json. Limits in KB/s treat 0 as unlimited.
/// </summary>
public sealed partial class AppSettings : ObservableObject
{
    public const string DefaultUserAgent = "TorteFen/1.0 (Windows NT 10.0; Win64; x64) DownloadManager";

    /// <summary>File-type names used by save-location rules ("type:&lt;name&gt; = folder").</summary>
    public static class Type
    {
        public const string Image = "image";
    }

    // ---- window, look and behaviour ------------------------------------------------------
    [ObservableProperty] private string? _language;
    [ObservableProperty] private bool _trainerShown;
    [ObservableProperty] private bool _firstRunShown;
    [ObservableProperty] private UiDensity _density;
    /// <summary>"Light", "Dark", or anything else for the system theme.</summary>
    [ObservableProperty] private string _appearance = "Default";
    /// <summary>A ThemeCatalog colour id.</summary>
    [ObservableProperty] private string _themeColor = "Neutral";
    [ObservableProperty] private string _iconColorMode = "Default";
    [ObservableProperty] private bool _useSystemAccent = true;
    /// <summary>The UI font family, applied at start; blank is the default font.</summary>
    [ObservableProperty] private string _appFont = string.Empty;
    [ObservableProperty] private bool _animationsEnabled = true;
    [ObservableProperty] private bool _modalDialogs;
    [ObservableProperty] private bool _keepRunningOnClose;
    [ObservableProperty] private bool _keepRunningInTaskbar;
    [ObservableProperty] private bool _showTaskbarBadge = true;
    [ObservableProperty] private bool _flashTaskbarOnFinish = true;
    [ObservableProperty] private bool _monitorClipboard;
    [ObservableProperty] private bool _confirmDelete = true;
    [ObservableProperty] private bool _isIncognito;
    /// <summary>The release server the update check asks (GitHub's API; a local stand-in for trials).</summary>
    [ObservableProperty] private string _updateServerUrl = "https://api.github.com";
    /// <summary>Comma-joined DownloadAction names shown in the list toolbar.</summary>
    [ObservableProperty] private string _toolbarActions = "ClearCompleted,WhenDone,PauseAll,ResumeAll,DeleteSelected";
    /// <summary>Comma-joined DownloadAction names offered on each row, in order.</summary>
    [ObservableProperty] private string _rowActions = "PauseResume,Retry,Open,Show,Cancel,Delete,Details,CopyLink";
    [ObservableProperty] private DownloadViewMode _viewMode;
    [ObservableProperty] private DownloadSortKey _sortKey;
    [ObservableProperty] private bool _sortDescending = true;
    [ObservableProperty] private DownloadGroupKey _groupKey;

    // ---- intake --------------------------------------------------------------------------
    [ObservableProperty] private bool _confirmEachDownload;
    [ObservableProperty] private bool _warnOnDuplicate = true;
    [ObservableProperty] private bool _skipSmallDownloads;
    [ObservableProperty] private int _smallDownloadKB = 100;
    /// <summary>Extensions never captured, e.g. "pdf, svg".</summary>
    [ObservableProperty] private string _excludedExtensions = string.Empty;
    [ObservableProperty] private bool _validateLinksBeforeStart;
    [ObservableProperty] private bool _watchFolderEnabled;
    [ObservableProperty] private string _watchFolderPath = string.Empty;

    // ---- save locations ------------------------------------------------------------------
    [ObservableProperty, NotifyPropertyChangedFor(nameof(Folder))] private string _downloadFolder = KnownFolder(null, "Downloads");
    [ObservableProperty] private string _imageFolder = KnownFolder(Environment.SpecialFolder.MyPictures, "Pictures");
    [ObservableProperty] private string _videoFolder = KnownFolder(Environment.SpecialFolder.MyVideos, "Videos");
    [ObservableProperty] private string _musicFolder = KnownFolder(Environment.SpecialFolder.MyMusic, "Music");
    [ObservableProperty] private string _documentFolder = KnownFolder(null, "Documents");
    /// <summary>"Default", "ByType" or "Custom".</summary>
    [ObservableProperty] private string _saveLocationMode = "Default";
    /// <summary>Lines "who=where": who is "type:&lt;name&gt;" or a domain.</summary>
    [ObservableProperty] private string? _customRoutes;

    /// <summary>The download folder under the name older settings code uses.</summary>
    [JsonIgnore]
    public string Folder { get => DownloadFolder; set => DownloadFolder = value; }

    // ---- schedule and transfer -----------------------------------------------------------
    [ObservableProperty] private bool _downloadWindowEnabled;
    [ObservableProperty] private int _downloadWindowStartHour = 1;
    [ObservableProperty] private int _downloadWindowEndHour = 7;
    /// <summary>Bit 0 = Sunday … bit 6 = Saturday.</summary>
    [ObservableProperty] private int _downloadWindowDays = 0x7F;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(EffectiveGlobalBytesPerSecond))] private bool _scheduledThrottleEnabled;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(EffectiveGlobalBytesPerSecond))] private int _scheduleStartHour = 9;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(EffectiveGlobalBytesPerSecond))] private int _scheduleEndHour = 17;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(EffectiveGlobalBytesPerSecond))] private int _scheduleLimitKBps = 512;
    [ObservableProperty] private int _maxConcurrentDownloads = 3;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(EffectiveGlobalBytesPerSecond))] private int _globalLimitKBps;
    [ObservableProperty] private int _perDownloadLimitKBps;
    [ObservableProperty] private int _maxParts = 8;
    [ObservableProperty] private bool _streamableVideoDownloads;
    [ObservableProperty] private bool _resumeInterruptedOnStart = true;
    [ObservableProperty] private bool _useServerMirrors = true;
    [ObservableProperty] private bool _autoRetryEnabled = true;
    [ObservableProperty] private int _autoRetryCount = 3;
    [ObservableProperty] private int _autoRetryDelaySeconds = 10;
    [ObservableProperty] private bool _handOffToBrowserOnFailure;
    [ObservableProperty] private bool _autoOpenOnCompletion;

    // ---- after download ------------------------------------------------------------------
    [ObservableProperty] private bool _scanOnCompletion;
    [ObservableProperty] private string _scannerPath = string.Empty;
    /// <summary>Scanner arguments; {file} is replaced by the file's path.</summary>
    [ObservableProperty] private string _scannerArguments = "{file}";
    [ObservableProperty] private int _scannerThreatExitCode = 1;
    [ObservableProperty] private bool _autoVerifyChecksum = true;

    // ---- torrents ------------------------------------------------------------------------
    [ObservableProperty] private int _maxFilesPerTorrent = 100;
    [ObservableProperty] private int _maxTorrentUploadKBps;
    [ObservableProperty] private int _maxTorrentDownloadKBps;
    [ObservableProperty] private bool _seedAfterComplete = true;
    [ObservableProperty] private int _seedRatioLimit = 2;
    [ObservableProperty] private bool _torrentRequireEncryption;
    [ObservableProperty] private bool _torrentSequential;
    /// <summary>0 picks a free port.</summary>
    [ObservableProperty] private int _torrentListenPort;
    [ObservableProperty] private bool _torrentLocalPeerDiscovery = true;
    [ObservableProperty] private int _torrentMaxConnections = 200;
    [ObservableProperty] private bool _torrentSuperSeed;
    [ObservableProperty] private int _torrentUploadSlots = 8;
    [ObservableProperty] private bool _torrentPeerExchange = true;
    [ObservableProperty] private bool _torrentPortForwarding = true;

    // ---- privacy and network -------------------------------------------------------------
    [ObservableProperty] private string _userAgent = DefaultUserAgent;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(AntiFingerprint))] private bool _antiFingerprintEnabled;
    [ObservableProperty] private PrivacyLevel _privacyLevel;
    /// <summary>"Auto" or "HttpsOnly".</summary>
    [ObservableProperty] private string _secureTransport = "Auto";
    /// <summary>"None", "System" or "Custom".</summary>
    [ObservableProperty] private string _proxyMode = "System";
    /// <summary>"Http" or "Socks5".</summary>
    [ObservableProperty] private string _proxyType = "Http";
    [ObservableProperty] private string _proxyHost = string.Empty;
    [ObservableProperty] private int _proxyPort = 8080;
    [ObservableProperty] private string _proxyUsername = string.Empty;
    /// <summary>Only ever the output of SecureStore.ProtectString.</summary>
    [ObservableProperty] private string _proxyPassword = string.Empty;
    /// <summary>"System", "DoH" or "DoT".</summary>
    [ObservableProperty] private string _dnsMode = "System";
    /// <summary>"Cloudflare", "Google", "Quad9" or "Custom".</summary>
    [ObservableProperty] private string _dnsProvider = "Cloudflare";
    [ObservableProperty] private string _dnsCustomServer = string.Empty;

    /// <summary>Sites downloads are not taken from (they stay with the real browser).</summary>
    public List<string> DeniedSites { get; set; } = [];

    /// <summary>Sites where the privacy protections are off.</summary>
    public List<string> PrivacyExemptSites { get; set; } = [];

    /// <summary>The anti-fingerprint switch under the name newer settings code uses.</summary>
    [JsonIgnore]
    public bool AntiFingerprint { get => AntiFingerprintEnabled; set => AntiFingerprintEnabled = value; }

    // ---- agents and AI -------------------------------------------------------------------
    /// <summary>Read by AgentAuthorization straight from settings.json.</summary>
    [ObservableProperty] private bool _agentControlEnabled;
    [ObservableProperty] private bool _agentLogEnabled;
    [ObservableProperty] private bool _aiEnabled;
    /// <summary>"Off", "Claude", "OpenAiCompatible", "Ollama", "LmStudio", "Gemini" or "OperatingSystem".</summary>
    [ObservableProperty] private string _llmProvider = "Off";
    // Each provider keeps its own endpoint (base URL), model and key; keys are only ever the
    // output of SecureStore.ProtectString.
    [ObservableProperty] private string _claudeEndpoint = "https://api.anthropic.com";
    [ObservableProperty] private string _claudeApiKey = string.Empty;
    [ObservableProperty] private string _claudeModel = string.Empty;
    [ObservableProperty] private string _openAiEndpoint = "https://api.openai.com/v1";
    [ObservableProperty] private string _openAiApiKey = string.Empty;
    [ObservableProperty] private string _openAiModel = string.Empty;
    [ObservableProperty] private string _ollamaEndpoint = "http://localhost:11434";
    [ObservableProperty] private string _ollamaModel = string.Empty;
    [ObservableProperty] private string _lmStudioEndpoint = "http://localhost:1234/v1";
    [ObservableProperty] private string _lmStudioModel = string.Empty;
    [ObservableProperty] private string _geminiEndpoint = "https://generativelanguage.googleapis.com";
    [ObservableProperty] private string _geminiApiKey = string.Empty;
    [ObservableProperty] private string _geminiModel = string.Empty;
    [ObservableProperty] private bool _aiDiagnoseFailures = true;
    [ObservableProperty] private bool _aiFindMirrors = true;
    [ObservableProperty] private bool _aiSmartRename = true;
    [ObservableProperty] private bool _aiSummarize = true;
    [ObservableProperty] private bool _aiSmartOrganize = true;

    // ---- feeds ---------------------------------------------------------------------------
    /// <summary>"Downloads" (feeds follow the download folders) or "FeedsRoot".</summary>
    [ObservableProperty] private string _feedFolderMode = "Downloads";
    [ObservableProperty] private string? _feedsRootFolder;
    [ObservableProperty] private bool _dismissedFeedFolderPrompt;
    [ObservableProperty] private bool _feedDefaultReview;
    [ObservableProperty] private int _feedDefaultPollMinutes = 30;
    [ObservableProperty] private DownloadPriority _feedDefaultPriority;

    // ---- derived and operations ----------------------------------------------------------

    /// <summary>
    /// The global speed limit in force now, in bytes per second (0 = unlimited): the global
    /// limit, lowered to the scheduled limit during the scheduled hours.
    /// </summary>
    public long EffectiveGlobalBytesPerSecond => EffectiveBytesPerSecondAt(DateTime.Now);

    internal long EffectiveBytesPerSecondAt(DateTime now)
    {
        long global = GlobalLimitKBps > 0 ? GlobalLimitKBps * 1024L : 0;
        if (!ScheduledThrottleEnabled || ScheduleLimitKBps <= 0 || !WithinHours(now.Hour, ScheduleStartHour, ScheduleEndHour))
            return global;
        long scheduled = ScheduleLimitKBps * 1024L;
        return global > 0 ? Math.Min(global, scheduled) : scheduled;
    }

    /// <summary>start ≤ hour &lt; end, wrapping past midnight; equal hours mean all day.</summary>
    private static bool WithinHours(int hour, int start, int end) =>
        start == end || (start < end ? hour >= start && hour < end : hour >= start || hour < end);

    public IEnumerable<string> SitesNeedingRealBrowser => DeniedSites;

    public void AddRealBrowserSite(string site) => SetDenied(site, true);

    public void RemoveRealBrowserSite(string site) => SetDenied(site, false);

    public void AddPrivacyOffSite(string site) => SetPrivacyExempt(site, true);

    /// <summary>Adds or removes a site (given as a host or a URL) from <see cref="DeniedSites"/>.</summary>
    public void SetDenied(string site, bool on) => SetSite(DeniedSites, site, on, nameof(DeniedSites));

    public void SetPrivacyExempt(string site, bool on) => SetSite(PrivacyExemptSites, site, on, nameof(PrivacyExemptSites));

    private void SetSite(List<string> sites, string site, bool on, string propertyName)
    {
        var host = NormalizeSite(site);
        if (host.Length == 0)
            return;
        bool changed;
        if (on)
        {
            changed = !sites.Contains(host, StringComparer.OrdinalIgnoreCase);
            if (changed)
                sites.Add(host);
        }
        else
        {
            changed = sites.RemoveAll(s => string.Equals(s, host, StringComparison.OrdinalIgnoreCase)) > 0;
        }
        if (changed)
            OnPropertyChanged(propertyName);
    }

    /// <summary>"https://Example.com:8080/x" → "example.com".</summary>
    internal static string NormalizeSite(string? site)
    {
        var text = (site ?? string.Empty).Trim();
        if (Uri.TryCreate(text.Contains("://", StringComparison.Ordinal) ? text : "http://" + text, UriKind.Absolute, out var uri))
            text = uri.Host;
        return text.TrimEnd('.').ToLowerInvariant();
    }

    /// <summary>Sets the preset's switches (Custom changes none) and records the level.</summary>
    public void ApplyPrivacyLevel(PrivacyLevel level)
    {
        if (level != PrivacyLevel.Custom)
        {
            AntiFingerprintEnabled = level == PrivacyLevel.Strict;
            SecureTransport = level == PrivacyLevel.Strict ? "HttpsOnly" : "Auto";
        }
        PrivacyLevel = level;
    }

    private static string KnownFolder(Environment.SpecialFolder? folder, string name)
    {
        var path = folder is { } f ? Environment.GetFolderPath(f) : string.Empty;
        return string.IsNullOrEmpty(path)
            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), name)
            : path;
    }
}
