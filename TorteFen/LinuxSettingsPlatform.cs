/*
 * Supplies the Linux side of the general settings page and the first-run flow. Folder and file
 * pickers are bound to the host window handle, while autostart and font choices are handed to
 * helpers. Default-handler registration and store pages go through xdg tools, the app restarts
 * itself through a detached shell, and updating only opens a download page. Most calls that can
 * fail catch their errors and report false or null instead of throwing.
 */
using System.Diagnostics;
using TorteFen.Helpers;
using TorteFen.Services;
using TorteFen.UI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace TorteFen;

/// Linux implementation of ISettingsPlatform (Settings → General).
public sealed class LinuxSettingsPlatform : ISettingsPlatform, IFirstRunPlatform
{
    /// <summary>
    /// Handle given to every picker through InitPicker, so each dialog is owned by the host window.
    /// </summary>
    private readonly nint _hwnd;
    /// <summary>
    /// Optional panel presenter; when it is null, ShowPanelAsync completes at once and shows
    /// nothing.
    /// </summary>
    private readonly Func<string, FrameworkElement, int, int, Task>? _showPanel;

    public LinuxSettingsPlatform(nint windowHandle, Func<string, FrameworkElement, int, int, Task>? showPanel = null)
    {
        _hwnd = windowHandle;
        _showPanel = showPanel;
        // Each entry's name is the key looked up in BrowserBins, so a renamed entry loses its
        // direct binary launch and always falls back to xdg-open.
        Browsers = new BrowserTarget[]
        {
            new("\uF269", "Firefox",
                "https://addons.mozilla.org/addon/tortefen-download-manager/", ""),
            new("\uF268", "Chrome",
                "https://chromewebstore.google.com/detail/tortefen-download-manager/obklchlcjpalbmkelibkkadbkhdfcmdf", ""),
            new("\uF282", "Edge",
                "https://microsoftedge.microsoft.com/addons/detail/tortefen-download-manager/ecniidhlgogbepiipjjjncmbfmenoeip", ""),
        };
    }

    /// Shows a panel through the host window's presenter, if one was given.
    public Task ShowPanelAsync(string title, FrameworkElement content, int width, int height)
        => _showPanel?.Invoke(title, content, width, height) ?? Task.CompletedTask;

    private void InitPicker(object picker)
    {
        // Failures here are swallowed, so the pick still runs and any error it causes lands in the
        // caller's catch.
        try { WinRT.Interop.InitializeWithWindow.Initialize(picker, _hwnd); } catch { }
    }

    public async Task<string?> PickFolderAsync()
    {
        try
        {
            var picker = new Windows.Storage.Pickers.FolderPicker
            {
                SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Downloads,
            };
            // The wildcard entry admits every file type.
            picker.FileTypeFilter.Add("*");
            InitPicker(picker);
            var folder = await picker.PickSingleFolderAsync();
            // A cancelled dialog yields a null folder, so callers see null for both a cancel and a
            // failure.
            return folder?.Path;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag($"folder picker unavailable: {ex.Message}");
            return null;
        }
    }

    public async Task<string?> PickExecutableAsync()
    {
        try
        {
            var picker = new Windows.Storage.Pickers.FileOpenPicker
            {
                SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Downloads,
            };
            picker.FileTypeFilter.Add("*");
            InitPicker(picker);
            var file = await picker.PickSingleFileAsync();
            // As with folders, null covers both a cancelled dialog and an unavailable picker.
            return file?.Path;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag($"file picker unavailable: {ex.Message}");
            return null;
        }
    }

    /// <summary>
    /// Autostart state lives in LinuxStartup; RunsOnStartup reads it back each time instead of
    /// caching it here.
    /// </summary>
    public void SetRunOnStartup(bool on) => LinuxStartup.Apply(on);

    public bool RunsOnStartup => LinuxStartup.Enabled;

    public IReadOnlyList<string> FontChoices => DesktopFont.Choices;

    /// Makes the app the default handler for torrent files and magnet links.
    public void OpenDefaultAppsSettings()
        => DesktopCli.Run("xdg-mime", new[] { "default", "tortefen.desktop", "application/x-bittorrent", "x-scheme-handler/magnet" });

    /// Detached /bin/sh waiter relaunches the install once this process
    /// has exited; the app is asked to quit, with a hard exit after 5 s.
    public bool RestartApp()
    {
        try
        {
            // Without the running executable's path there is nothing to relaunch, so the restart
            // reports false.
            var exe = Environment.ProcessPath;
            if (string.IsNullOrEmpty(exe))
                return false;

            // The shell polls with kill -0 every 0.2 s until this process ID is gone, then execs
            // the saved path. The path travels in an environment variable so that spaces or quotes
            // in it never become part of the script text.
            Process.Start(new ProcessStartInfo("/bin/sh")
            {
                UseShellExecute = false,
                ArgumentList = { "-c", $"while kill -0 {Environment.ProcessId} 2>/dev/null; do sleep 0.2; done; exec \"$TORTEFEN_RESTART_EXE\"" },
                Environment = { ["TORTEFEN_RESTART_EXE"] = exe },
            });
            var dq = DispatcherQueue.GetForCurrentThread();
            // On the UI thread, quit is queued at low priority so RestartApp returns before
            // closing starts; with no dispatcher, Quit is called directly.
            if (dq is null) FireQuit(); else dq.TryEnqueue(DispatcherQueuePriority.Low, FireQuit);
            // Hard exit five seconds later whether or not Quit has finished, which also releases
            // the waiting shell.
            _ = Task.Delay(TimeSpan.FromSeconds(5)).ContinueWith(_ => Environment.Exit(0));
            return true;
        }
        catch { return false; }
    }

    /// Asks the running app to quit.
    internal static void FireQuit() => (Microsoft.UI.Xaml.Application.Current as App)?.Quit();

    public bool IsPackaged => false;

    /// Updating opens the download page in the user's browser.
    public bool UpdateSupported => true;
    public bool UpdateOpensBrowser => true;
    public Task<UpdateAvailability> CheckForUpdateAsync()
    {
        // Resolves services from the app container, so it must only run after App.Services is
        // built; the check reuses the download service's routed HTTP client and the configured
        // update server URL.
        var http = App.Services.GetRequiredService<HttpDownloadService>();
        return GitHubUpdateCheck.CheckAsync(http.RoutedClient, App.Services.GetRequiredService<Models.AppSettings>().UpdateServerUrl);
    }

    public Task<bool> RunUpdateAsync()
    {
        // Does not wait for the browser; true only means the launch was requested.
        DesktopCli.Run("xdg-open", new[] { GitHubUpdateCheck.DownloadPageUrl });
        return Task.FromResult(true);
    }

    public IReadOnlyList<BrowserTarget> Browsers { get; }

    /// Session-only flag; not persisted.
    public bool BrowserSetupPromptShown { get; set; }

    /// <summary>
    /// Constant: this platform reports its browser registration as intact and the packaged
    /// registration step as done.
    /// </summary>
    public bool BrowserRegistrationIntact => true;

    public bool LaunchPackagedBrowserRegistration() => true;

    /// No setup file on Linux.
    public string? BrowserSetupFile => null;
    public void RevealBrowserSetupFile()
    {
    }

    public void RegisterBrowserBridge() => LinuxBrowserIntegration.Register();

    /// Opens the add-on's store page in a known browser found on PATH,
    /// falling back to xdg-open.
    public Task OpenBrowserStoreAsync(BrowserTarget target)
    {
        // A target with no store URL does nothing.
        if (string.IsNullOrEmpty(target.StoreUrl)) return Task.CompletedTask;
        // Candidates are tried in listed order, and the first one found on PATH that starts gets
        // the URL. For example, if only the third candidate exists, it is used; if none start,
        // xdg-open hands the URL to the default browser.
        if (BrowserBins.TryGetValue(target.Name, out var bins))
            foreach (var bin in bins)
                if (OnPath(bin) && LaunchBrowser(bin, target.StoreUrl)) return Task.CompletedTask;
        DesktopCli.Run("xdg-open", new[] { target.StoreUrl });
        return Task.CompletedTask;
    }

    /// <summary>
    /// Keys must equal BrowserTarget.Name exactly, because the dictionary lookup is case-sensitive.
    /// </summary>
    private static readonly Dictionary<string, string[]> BrowserBins = new()
    {
        ["Firefox"] = new[] { "firefox", "firefox-esr" },
        ["Chrome"] = new[] { "google-chrome", "google-chrome-stable", "chromium", "chromium-browser" },
        ["Edge"] = new[] { "microsoft-edge", "microsoft-edge-stable" },
    };

    private static bool LaunchBrowser(string bin, string url)
    {
        try
        {
            // Disposing releases only this process handle; the launched browser keeps running.
            using var process = Process.Start(new ProcessStartInfo(bin)
            {
                UseShellExecute = false,
                ArgumentList = { url },
            });
            return process is not null;
        }
        catch { return false; }
    }

    private static bool OnPath(string name)
    {
        // Checks only that a file of that name exists in a non-blank PATH entry, not that it is
        // executable; an unset PATH matches nothing.
        foreach (var dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':'))
            if (!string.IsNullOrWhiteSpace(dir) && File.Exists(Path.Combine(dir, name))) return true;
        return false;
    }
}
