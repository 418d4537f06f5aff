using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Serialization;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Microsoft.Extensions.Logging;

namespace TorteFen;

/// <summary>Single source of truth for browser-extension ids.</summary>
internal static class BrowserExtensionIds
{
    public const string Firefox = "tortefen@tortefen.app";
    public static readonly string[] Chromium =
    {
        "edjfkdchhgiklfmmelhipkjaggmhijmb",
        "obklchlcjpalbmkelibkkadbkhdfcmdf",
        "ecniidhlgogbepiipjjjncmbfmenoeip"
    };
}

/// <summary>
/// Linux native-messaging registration for the browser extensions. Browsers discover hosts by
/// manifest JSON at well-known paths; these manifests and the .desktop x-scheme-handler entry
/// are the Linux install integration.
/// </summary>
public static class LinuxBrowserIntegration
{
    private const string FirefoxExtensionId = BrowserExtensionIds.Firefox;
    private static readonly string[] ChromiumExtensionIds = BrowserExtensionIds.Chromium;

    /// <summary>Store pages of the browser extensions.</summary>
    public const string FirefoxStoreUrl = "https://addons.mozilla.org/addon/tortefen-download-manager/";
    public const string ChromeStoreUrl = "https://chromewebstore.google.com/detail/tortefen-download-manager/obklchlcjpalbmkelibkkadbkhdfcmdf";
    public const string EdgeStoreUrl = "https://microsoftedge.microsoft.com/addons/detail/tortefen-download-manager/ecniidhlgogbepiipjjjncmbfmenoeip";

    private static string Home =>
        Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

    /// <summary>Write (or repair) manifests for every supported browser, plus the desktop
    /// entry. Idempotent and cheap — called on every launch.</summary>
    public static void Register()
    {
        var exe = Environment.ProcessPath;
        if (string.IsNullOrEmpty(exe)) return;

        foreach (var dir in FirefoxManifestDirs())
        {
            WriteManifest(dir, exe, firefox: true);
            DesktopCli.Diag($"firefox manifest -> {dir}");
        }
        foreach (var (profile, hostRel) in ChromiumBrowsers)
        {
            if (!Directory.Exists(Path.Combine(Home, profile))) continue;
            WriteManifest(Path.Combine(Home, hostRel), exe, firefox: false);
        }
        RegisterFlatpakBrowsers(exe);
        RegisterDesktopEntry(exe);
    }

    /// <summary>Removes everything <see cref="Register"/> writes in the user profile.</summary>
    public static void Unregister()
    {
        foreach (var dir in FirefoxManifestDirs())
            TryDelete(Path.Combine(dir, "com.tortefen.host.json"));
        foreach (var (_, hostRel) in ChromiumBrowsers)
            TryDelete(Path.Combine(Home, hostRel, "com.tortefen.host.json"));
        TryDelete(Path.Combine(PortalManifestDir, "com.tortefen.host.json"));
        foreach (var (flatpak, _, rel) in FlatpakBrowsers)
        {
            var data = Path.Combine(Home, ".var", "app", flatpak);
            TryDelete(Path.Combine(data, rel, "com.tortefen.host.json"));
            TryDelete(Path.Combine(data, "data", "tortefen-host-spawn.sh"));
        }
        TryDelete(DesktopEntryPath);
    }

    /// <summary>native-messaging-hosts under the XDG data home.</summary>
    private static string PortalManifestDir
    {
        get
        {
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            return Path.Combine(
                dataHome is { Length: > 0 } ? dataHome : Path.Combine(Home, ".local", "share"),
                "native-messaging-hosts");
        }
    }

    /// <summary>Flatpak app id, whether it is Firefox, and the manifest dir relative to the
    /// app's data dir.</summary>
    private static readonly (string Flatpak, bool Firefox, string Rel)[] FlatpakBrowsers =
    {
        ("org.mozilla.firefox", true,  ".mozilla/native-messaging-hosts"),
        ("org.chromium.Chromium", false, "config/chromium/NativeMessagingHosts"),
        ("com.google.Chrome", false,     "config/google-chrome/NativeMessagingHosts"),
        ("com.microsoft.Edge", false,    "config/microsoft-edge/NativeMessagingHosts"),
        ("com.brave.Browser", false,     "config/BraveSoftware/Brave-Browser/NativeMessagingHosts"),
        ("com.vivaldi.Vivaldi", false,   "config/vivaldi/NativeMessagingHosts"),
        ("com.opera.Opera", false,       "config/opera/NativeMessagingHosts"),
    };

    /// <summary>Manifests for sandboxed (Flatpak) browsers. Their manifest file= is an
    /// executable wrapper that runs this binary on the host through flatpak-spawn.</summary>
    private static void RegisterFlatpakBrowsers(string exe)
    {
        var appsDir = Path.Combine(Home, ".var", "app");

        // One manifest in the real data dir, pointing at this binary.
        if (Directory.Exists(appsDir))
        {
            WriteManifest(PortalManifestDir, exe, true);
            DesktopCli.Diag($"portal manifest -> {PortalManifestDir}");
        }

        foreach (var (flatpak, firefox, rel) in FlatpakBrowsers)
        {
            var baseDir = Path.Combine(appsDir, flatpak);
            if (!Directory.Exists(baseDir)) continue;

            try
            {
                var wrapper = Path.Combine(baseDir, "data", "tortefen-host-spawn.sh");
                Directory.CreateDirectory(Path.GetDirectoryName(wrapper)!);
                File.WriteAllText(wrapper, "#!/bin/sh\nexec flatpak-spawn --host " + ShellQuote(exe) + " \"$@\"\n");
                MakeExecutable(wrapper);
                WriteManifest(Path.Combine(baseDir, rel), wrapper, firefox);
                DesktopCli.Diag($"flatpak {flatpak} manifest -> {rel}" +
                    (firefox ? "" : $" (if the extension can't connect: flatpak override --user --talk-name=org.freedesktop.Flatpak {flatpak})"));
            }
            catch { /* e.g. a read-only container — skip rather than abort the rest */ }
        }
    }

    private static string ShellQuote(string value) => "'" + value.Replace("'", "'\\''") + "'";

    private static void MakeExecutable(string path)
    {
        try
        {
            File.SetUnixFileMode(path,
                UnixFileMode.OtherExecute | UnixFileMode.OtherRead |
                UnixFileMode.GroupExecute | UnixFileMode.GroupRead |
                UnixFileMode.UserExecute | UnixFileMode.UserWrite | UnixFileMode.UserRead);
        }
        catch { }
    }

    /// <summary>native-messaging-hosts under every existing Mozilla root, plus the snap
    /// Firefox copy when that snap is installed. ~/.mozilla's own dir is always first once any
    /// root exists.</summary>
    private static IEnumerable<string> FirefoxManifestDirs()
    {
        string? xdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        var configHome = xdgConfig is { Length: > 0 } ? xdgConfig : Path.Combine(Home, ".config");
        string? xdgData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        var dataHome = xdgData is { Length: > 0 } ? xdgData : Path.Combine(Home, ".local", "share");

        var moz = Path.Combine(Home, ".mozilla");
        var roots = new[] {
            moz,
            Path.Combine(configHome, "mozilla"),
            Path.Combine(dataHome, "mozilla")
        };

        var dirs = new List<string>();
        foreach (var root in roots)
            if (Directory.Exists(root)) dirs.Add(Path.Combine(root, "native-messaging-hosts"));

        // The snap Firefox reads its own copy under ~/snap/firefox; the canonical dir is kept too.
        var canonical = Path.Combine(moz, "native-messaging-hosts");
        var snapFirefox = Path.Combine(Home, "snap", "firefox");
        if (Directory.Exists(snapFirefox))
        {
            if (!dirs.Contains(canonical)) dirs.Add(canonical);
            dirs.Add(Path.Combine(snapFirefox, "common", ".mozilla", "native-messaging-hosts"));
        }
        else if (dirs.Count > 0 && !dirs.Contains(canonical))
            dirs.Insert(0, canonical);

        return dirs;
    }

    private static void WriteManifest(string dir, string exe, bool firefox)
    {
        try
        {
            Directory.CreateDirectory(dir);
            // Firefox lists extension ids; Chromium lists origins with a trailing slash.
            object manifest = firefox
                ? new { name = "com.tortefen.host", description = "TorteFen Download Manager", path = exe, type = "stdio",
                    allowed_extensions = new[] { FirefoxExtensionId } }
                : new { name = "com.tortefen.host", description = "TorteFen Download Manager", path = exe, type = "stdio",
                    allowed_origins = Array.ConvertAll(ChromiumExtensionIds, id => $"chrome-extension://{id}/") };
            File.WriteAllText(Path.Combine(dir, "com.tortefen.host.json"),
                JsonSerializer.Serialize(manifest, new JsonSerializerOptions { WriteIndented = true }));
        }
        catch { }
    }

    private static string DesktopEntryPath =>
        Path.Combine(Home, ".local", "share", "applications", "tortefen.desktop");

    /// <summary>Per-user desktop entry: makes this install the magnet-link handler and gives
    /// the launcher its jump actions. Skipped when a system-wide entry is installed.</summary>
    private static void RegisterDesktopEntry(string exe)
    {
        try
        {
            if (File.Exists("/usr/share/applications/tortefen.desktop")) return;
            InstallUserIcon();
            Directory.CreateDirectory(Path.GetDirectoryName(DesktopEntryPath)!);
            File.WriteAllText(DesktopEntryPath, string.Join('\n',
                "[Desktop Entry]",
                "Type=Application",
                "Name=TorteFen",
                "Comment=Fast, private download manager",
                $"Exec=\"{exe}\" %u",
                "Terminal=false",
                "Icon=tortefen",
                "StartupWMClass=tortefen",
                "Categories=Network;FileTransfer;",
                "MimeType=x-scheme-handler/magnet;application/x-bittorrent;",
                "Actions=add;paste;open-folder;quit;",
                "",
                "[Desktop Action add]",
                "Name=" + Loc.Get("Jump_Add"),
                "Icon=tortefen-jump-add",
                $"Exec=\"{exe}\" --add",
                "",
                "[Desktop Action paste]",
                "Name=" + Loc.Get("Jump_Paste"),
                "Icon=tortefen-jump-paste",
                $"Exec=\"{exe}\" --paste",
                "",
                "[Desktop Action open-folder]",
                "Name=" + Loc.Get("Jump_OpenFolder"),
                "Icon=tortefen-jump-folder",
                $"Exec=\"{exe}\" --open-folder",
                "",
                "[Desktop Action quit]",
                "Name=" + Loc.Get("Jump_Exit"),
                "Icon=tortefen-jump-exit",
                $"Exec=\"{exe}\" --quit",
                ""));
            DesktopCli.Run("update-desktop-database", Path.GetDirectoryName(DesktopEntryPath)!);
            DesktopCli.Run("xdg-mime", "default", "tortefen.desktop", "x-scheme-handler/magnet");
            // Refresh KDE's service cache; fall back to the older tool if the newer one fails.
            if (!DesktopCli.Run("kbuildsycoca6")) DesktopCli.Run("kbuildsycoca5");
        }
        catch { }
    }

    /// <summary>The desktop entry and its actions refer to icons by name from the user hicolor
    /// dir.</summary>
    private static void InstallUserIcon()
    {
        InstallThemeIcon("tortefen-128.png", "tortefen.png", "128x128");
        InstallThemeIcon("jump-add.png", "tortefen-jump-add.png", "32x32");
        InstallThemeIcon("jump-paste.png", "tortefen-jump-paste.png", "32x32");
        InstallThemeIcon("jump-folder.png", "tortefen-jump-folder.png", "32x32");
        InstallThemeIcon("jump-exit.png", "tortefen-jump-exit.png", "32x32");
    }

    private static void InstallThemeIcon(string sourceName, string destName, string sizeDir)
    {
        try
        {
            var src = Path.Combine(AppContext.BaseDirectory, "Assets", "integration", sourceName);
            if (!File.Exists(src)) return;
            var dir = Path.Combine(Home, ".local", "share", "icons", "hicolor", sizeDir, "apps");
            Directory.CreateDirectory(dir);
            var dest = Path.Combine(dir, destName);
            if (!File.Exists(dest) || new FileInfo(dest).Length != new FileInfo(src).Length)
                File.Copy(src, dest, overwrite: true);
        }
        catch { }
    }

    private static void TryDelete(string path)
    {
        try { if (File.Exists(path)) File.Delete(path); } catch { }
    }

    private static readonly (string Profile, string HostRel)[] ChromiumBrowsers =
    {
        (".config/google-chrome",              ".config/google-chrome/NativeMessagingHosts"),
        (".config/chromium",                   ".config/chromium/NativeMessagingHosts"),
        (".config/microsoft-edge",             ".config/microsoft-edge/NativeMessagingHosts"),
        (".config/BraveSoftware/Brave-Browser", ".config/BraveSoftware/Brave-Browser/NativeMessagingHosts"),
        (".config/vivaldi",                    ".config/vivaldi/NativeMessagingHosts"),
        (".config/opera",                      ".config/opera/NativeMessagingHosts"),
    };
}

/// <summary>
/// Freedesktop.org Notifications over the session D-Bus, via Tmds.DBus. Action buttons are
/// routed back over IPC. Falls back to <see cref="LinuxNotifier"/> (notify-send) if the bus,
/// the notification daemon, or the ActionInvoked watch is unavailable.
/// </summary>
internal sealed class LinuxDBusNotifier : INotifier
{
    private readonly LinuxNotifier _fallback = new();

    private readonly ConcurrentDictionary<uint, (string? Path, string? Url, string? FeedId)> _active = new();
    private IFreedesktopNotifications? _proxy;
    private readonly SemaphoreSlimLazy _init = new();
    // Per-key replaces_id — a repeat of the same key replaces its toast instead of stacking.
    private readonly ConcurrentDictionary<string, uint> _lastId = new(StringComparer.OrdinalIgnoreCase);

    private const string StageAdded = "add";
    private const string StageComplete = "done";
    private const string StageFailed = "fail";

    private async Task<IFreedesktopNotifications?> GetProxyAsync()
    {
        if (_init.Attempted) return _proxy;
        await _init.Gate.WaitAsync();
        try
        {
            if (_init.Attempted) return _proxy;
            _init.Attempted = true;
            var proxy = Tmds.DBus.Connection.Session.CreateProxy<IFreedesktopNotifications>(
                "org.freedesktop.Notifications", new Tmds.DBus.ObjectPath("/org/freedesktop/Notifications"));
            await proxy.WatchActionInvokedAsync(OnActionInvoked);
            _proxy = proxy;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("[tortefen] D-Bus notifications unavailable (" + ex.Message + "); using notify-send");
        }
        finally
        {
            _init.Gate.Release();
        }
        return _proxy;
    }

    private void OnActionInvoked((uint id, string key) e)
    {
        if (!_active.TryRemove(e.id, out var entry)) return;
        if (e.key == "default")
        {
            // Bare toast click: focus the window.
            Ipc.TrySendActivate();
            return;
        }

        Ipc.TrySendNotification(e.key, entry.Path, entry.Url, entry.FeedId);
    }

    private static string KeyFor(DownloadItem item, string stage) => item.NotificationKey + "-" + stage;

    private async void Send(string summary, string body, string[] actions, string? path, string? url,
        string? replaceKey = null, string? feed = null)
    {
        // No toast over another application's full-screen window (a game, a film).
        if (GameDetector.IsFullScreenAppRunning()) return;
        try
        {
            var proxy = await GetProxyAsync();
            if (proxy is null) { _fallback.NotifyInfo(summary, body); return; }

            uint replaces = 0;
            if (!string.IsNullOrEmpty(replaceKey))
                _lastId.TryGetValue(replaceKey, out replaces);

            uint id = await proxy.NotifyAsync("TorteFen", replaces, "tortefen", summary, body, actions,
                new Dictionary<string, object>(), 5000);

            if (replaces != 0) _active.TryRemove(replaces, out _);
            if (!string.IsNullOrEmpty(replaceKey)) _lastId[replaceKey] = id;
            _active[id] = (path, url, feed);
        }
        // A bus without a notification daemon fails here: notify-send still shows it.
        catch { _fallback.NotifyInfo(summary, body); }
    }

    public void NotifyInfo(string title, string body) => Send(title, body, new[] { "default", "" }, null, null);

    public void NotifyAdded(DownloadItem item)
    {
        var actions = new List<string> { "default", "", "openWhenDone", Loc.Get("Menu_OpenWhenDone") };
        if (!item.IsTorrent)
        {
            actions.Add("rename");
            actions.Add(Loc.Get("Menu_Rename"));
        }

        Send(Loc.Get("Notify_Added"), item.FileName, actions.ToArray(), item.DestinationPath, item.Url,
             KeyFor(item, StageAdded));
    }

    public void NotifyComplete(DownloadItem item)
    {
        // Body carries size and, when known, the elapsed time.
        string body = item.FileName;
        long size = item.HasKnownSize ? item.TotalBytes : item.BytesReceived;
        if (size > 0)
        {
            var stats = DownloadItem.FormatBytes(size);
            body += "\n" + (item.ElapsedSeconds > 0
                ? Loc.Get("Notify_CompleteStats", stats, DownloadItem.FormatDuration(item.ElapsedSeconds))
                : stats);
        }
        Send(Loc.Get("Notify_Complete"), body,
             new[] { "default", "", "open", Loc.Get("Tip_Open"), "show", Loc.Get("Tip_Show") },
             item.DestinationPath, item.Url, KeyFor(item, StageComplete));
    }

    public void NotifyFailed(DownloadItem item)
    {
        Send(Loc.Get("Notify_Failed"), item.FileName,
             new[] { "default", "", "retry", Loc.Get(item.ResumesFromPartial ? "Tip_Resume" : "Tip_Retry") },
             item.DestinationPath, item.Url, KeyFor(item, StageFailed));
    }

    /// <summary>Feed replaces_id is keyed by feed ID alone — a second poll cycle replaces the
    /// toast instead of stacking.</summary>
    public void NotifyFeedMatch(string feedId, string feedName, int count)
    {
        Send(Loc.Get("Notify_FeedMatchTitle"), Loc.Get("Notify_FeedMatchBody", count.ToString(), feedName),
             new[] { "default", "", "feed-download", Loc.Get("Feeds_DownloadAll"), "feed-skip", Loc.Get("Feeds_Skip"), "feed-dismiss", Loc.Get("Feeds_DismissNotification") },
             null, null, "feed:" + feedId, feedId);
    }

    private sealed class SemaphoreSlimLazy
    {
        public bool Attempted;
        public readonly SemaphoreSlim Gate = new(1);
    }
}
