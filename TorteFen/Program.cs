using Microsoft.Extensions.Logging;
using TorteFen.Helpers;
using TorteFen.Services;
using Uno.UI.Hosting;

namespace TorteFen;

/// <summary>
/// Custom desktop entry point.
/// </summary>
class Program
{
    /// <summary>
    /// Download target from the command line (a magnet: link, http(s) URL or a .torrent
    /// file path), consumed once by <see cref="App.OnLaunched"/> — the Linux equivalent
    /// of launching with a protocol argument. Empty when started normally.
    /// </summary>
    public static string? InitialOpenTarget { get; private set; }

    /// <summary>
    /// --verbose: extra diagnostic output.
    /// </summary>
    public static bool Verbose { get; private set; }

    /// <summary>--add: open the Add Download window on launch (the badge header's add
    /// button starts a second instance that hands this flag to the running one).</summary>
    public static bool InitialShowAdd { get; private set; }

    /// <summary>--paste: read the clipboard and build a download on open (badge header).</summary>
    public static bool InitialPaste { get; private set; }

    /// <summary>--autostart: the XDG autostart entry launched us at login — close
    /// any restore-session window and keep only the tray.</summary>
    public static bool LaunchedAtStartup { get; private set; }

    [STAThread]
    public static void Main(string[] args)
    {
        Verbose = HasFlag(args, "--verbose");
        InitialShowAdd = HasFlag(args, "--add");
        InitialPaste = HasFlag(args, "--paste");
        // LinuxStartup writes --startup into the autostart entry.
        LaunchedAtStartup = HasFlag(args, "--autostart") || HasFlag(args, "--startup");
        InitialOpenTarget = ExtractOpenTarget(args);

        if (HasFlag(args, "--quit"))
        {
            Ipc.TrySendQuit();
            return;
        }

        if (NativeMessagingHost.IsBrowserLaunch(args))
        {
            ProcessLauncher.Initialize(new DesktopProcessLauncher());
            using var stdin = Console.OpenStandardInput();
            using var stdout = Console.OpenStandardOutput();
            NativeMessagingHost.RunAsync(stdin, stdout).GetAwaiter().GetResult();
            return;
        }
        if (HasFlag(args, "--open-folder"))
        {
            // The desktop entry's "open folder" action: the download folder, in the file manager.
            DesktopCli.Run("xdg-open", new SettingsStore().LoadShared().DownloadFolder);
            return;
        }
        if (HasFlag(args, "--install-browser"))
        {
            RegisterBrowsers();
            return;
        }
        if (HasFlag(args, "--uninstall-browser"))
        {
            UnregisterBrowsers();
            return;
        }

        Log.Initialize(new DiagnosticLogProvider(Verbose ? LogLevel.Debug : LogLevel.Information));
        ProcessLauncher.Initialize(new DesktopProcessLauncher());

        // A second instance hands its request to the running one and exits; a login start just exits.
        if (HandOver())
        {
            DesktopCli.Diag("handed over to the running instance");
            return;
        }
        RegisterBrowsers();

        UnoPlatformHostBuilder.Create().App(() => new App()).UseX11().Build().Run();
    }

    private static bool HandOver()
    {
        // No socket file: nothing runs, so skip the connect wait.
        if (OperatingSystem.IsLinux() && !File.Exists(Ipc.PipeName)) return false;
        // A login start sends nothing, so the running instance's window stays as it is.
        if (LaunchedAtStartup) return Ipc.IsRunning();
        if (InitialOpenTarget is { } target) return Ipc.TrySendJob(target);
        if (InitialShowAdd) return Ipc.TrySend(Ipc.AddMessage);
        if (InitialPaste) return Ipc.TrySendPaste();
        return Ipc.TrySend(Ipc.ActivateMessage);
    }

    /// <summary>
    /// Registers the per-user browser integration: Linux native-messaging
    /// manifests for the available browsers or macOS NMH manifests.
    /// Idempotent.
    /// </summary>
    private static void RegisterBrowsers()
    {
        if (OperatingSystem.IsLinux()) LinuxBrowserIntegration.Register();
        else if (OperatingSystem.IsMacOS()) MacBrowserIntegration.Register();
    }

    private static void UnregisterBrowsers()
    {
        if (OperatingSystem.IsLinux()) LinuxBrowserIntegration.Unregister();
        else if (OperatingSystem.IsMacOS()) MacBrowserIntegration.Unregister();
    }

    /// <summary>Apply the General-settings Language override before any UI resource loads. Called from App's
    /// constructor: Uno's override can't be set before the Application exists.</summary>
    internal static void ApplyLanguageOverride()
    {
        System.Globalization.CultureInfo? culture = null;
        try
        {
            var language = new SettingsStore().LoadShared().Language;
            if (!string.IsNullOrWhiteSpace(language)) culture = new System.Globalization.CultureInfo(language);
        }
        catch { /* invalid culture code — keep the system language */ }
        // Uno saves the override and sets the culture from it at its next start; this start is set
        // below, to the system's language when there is no valid override.
        Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride = culture?.Name ?? "";
        culture ??= System.Globalization.CultureInfo.InstalledUICulture;
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
        System.Globalization.CultureInfo.CurrentCulture = culture;
        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
        System.Globalization.CultureInfo.CurrentUICulture = culture;
    }

    private static bool HasFlag(string[] args, string flag)
        => Array.Exists(args, a => string.Equals(a, flag, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// First non-flag argument that looks like a download target — a magnet:, http(s),
    /// ftp(s) URL or a .torrent file path. A flag name won't match
    /// any of these prefixes, so "--install-browser" is never captured as a target.
    /// </summary>
    private static string? ExtractOpenTarget(string[] args)
    {
        foreach (var a in args)
        {
            if (string.IsNullOrWhiteSpace(a) || a.StartsWith('-')) continue;
            if (a.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase)
                || a.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || a.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                || a.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase)
                || a.StartsWith("ftps://", StringComparison.OrdinalIgnoreCase)
                || a.EndsWith(".torrent", StringComparison.OrdinalIgnoreCase))
                return a;
        }
        return null;
    }
}
