using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using Microsoft.UI;
using Windows.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.ViewModels;

namespace TorteFen;

/// <summary>
/// The application: app-wide resources, the service container, the main window, the tray and the
/// IPC server that a second instance, a notification action, an agent or a widget talks to.
/// </summary>
public sealed partial class App : Application
{
    public static IServiceProvider Services { get; private set; } = null!;

    /// <summary>Kept up to date from the main window's Activated event.</summary>
    public static bool HasForeground { get; private set; }

    /// <summary>The main window's X11 id (Uno reports 1 for every window, so it is looked up through X11).</summary>
    public static ulong MainWindowId => X11WindowDress.MainWindow;

    public static Window? MainAppWindow { get; private set; }

    private IpcServer? _ipc;
    private LinuxTrayIcon? _tray;
    private LinuxTaskbarBadge? _badge;
    private MainPage? _page;
    private MainViewModel _vm = null!;
    private bool _shown;

    public App()
    {
        // Application's constructor set the culture from the language Uno saved at the last start.
        Program.ApplyLanguageOverride();
        Resources.MergedDictionaries.Add(new XamlControlsResources());
        // The settings controls register their default styles with Uno.
        CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.Initialize();
        CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.RegisterDefaultStyles();
        CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.RegisterResourceDictionariesBySource();
        Resources["FileTypeFont"] = new FontFamily("ms-appx:///Assets/Fonts/fa-solid-900.ttf#Font Awesome 6 Free");
        Resources["BrandFont"] = new FontFamily("ms-appx:///Assets/Fonts/fa-brands-400.ttf#Font Awesome 6 Brands");
        Resources["AppIconBrush"] = new SolidColorBrush(Color.FromArgb(255, 139, 92, 246));
        Resources["ToolbarIconBrush"] = new SolidColorBrush(Color.FromArgb(255, 139, 92, 246));
        Resources["IncognitoAccentBrush"] = new SolidColorBrush(Color.FromArgb(255, 219, 39, 119));
        Resources["CriticalActionBrush"] = new SolidColorBrush(Color.FromArgb(255, 196, 43, 28));
        Resources["ToolbarButtonStyle"] = PlainButtonStyle(new Thickness(10, 6, 10, 6));
        Resources["IconActionButtonStyle"] = PlainButtonStyle(new Thickness(6));
    }

    private static Style PlainButtonStyle(Thickness padding) => new(typeof(Button))
    {
        Setters =
        {
            new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Transparent)),
            new Setter(Control.BorderThicknessProperty, new Thickness(0)),
            new Setter(Control.PaddingProperty, padding),
        },
    };

    protected override void OnLaunched(LaunchActivatedEventArgs args)
    {
        // The container captures the UI thread's dispatcher, so it is built here.
        Services = ServiceConfiguration.Build();
        InitPlatformServices();
        DesktopFont.Apply(Services.GetRequiredService<AppSettings>().AppFont);

        var window = new Window { Title = "TorteFen" };
        MainAppWindow = window;
        window.Activated += (_, e) => HasForeground = e.WindowActivationState != WindowActivationState.Deactivated;
        // Closing the window keeps the app in the tray when the settings say so.
        window.Closed += (_, e) =>
        {
            if (!Services.GetRequiredService<AppSettings>().KeepRunningOnClose || _tray is null) return;
            e.Handled = true;
            X11WindowDress.HideAll();
        };
        X11WindowDress.CustomFrame = OperatingSystem.IsLinux();
        _page = new MainPage(window);
        window.Content = _page;
        _vm = Services.GetRequiredService<MainViewModel>();

        // Feed matches in download mode (and accepted entries) go to the list, into the feed's folder.
        var feeds = Services.GetRequiredService<RssMonitorService>();
        feeds.DownloadRequested += (url, folder, _) => _vm.AddToFolder(url, folder);
        feeds.Start();
        if (OperatingSystem.IsLinux()) _badge = new LinuxTaskbarBadge(_vm, window.DispatcherQueue);

        _ipc = new IpcServer(OnIpcAsync);
        _ipc.Start();

        _ = InitTrayAsync();
        // Started by the autostart entry: only the tray.
        if (Program.LaunchedAtStartup) return;
        ShowMainWindow();
        // The start's own request, consumed once.
        if (Program.InitialOpenTarget is { } target) _ = _page.AddFromExternalAsync(target);
        else if (Program.InitialShowAdd) _ = _page.ShowAddDialogExternalAsync();
        else if (Program.InitialPaste) _ = _page.PasteToAddAsync();
    }

    /// <summary>Hands the desktop implementations to the core's static holders.</summary>
    private static void InitPlatformServices()
    {
        // With no App.xaml, the app's own string resources are registered here.
        Windows.ApplicationModel.Resources.ResourceLoader.DefaultLanguage = "en";
        Windows.ApplicationModel.Resources.ResourceLoader.AddLookupAssembly(typeof(App).Assembly);
        Loc.Initialize(new UnoLocalizer());
        WindowFocus.Initialize(new UnoWindowFocus());
        if (OperatingSystem.IsMacOS())
        {
            ShellOpener.Initialize(new MacShellOpener());
            PowerManager.Initialize(new MacPowerManager());
            Notifier.Initialize(new MacNotifier());
            FileRecycler.Initialize(new MacFileRecycler());
            MarkOfTheWeb.Initialize(new MacMarkOfTheWeb());
            ThumbnailLoader.Initialize(new MacThumbnailLoader());
            return;
        }
        ShellOpener.Initialize(new LinuxShellOpener());
        PowerManager.Initialize(new LinuxPowerManager());
        Notifier.Initialize(new LinuxDBusNotifier());
        FileRecycler.Initialize(new LinuxFileRecycler());
        MarkOfTheWeb.Initialize(new LinuxMarkOfTheWeb());
        ThumbnailLoader.Initialize(new LinuxThumbnailLoader());
        GameDetector.Initialize(new X11GameDetector());
    }

    /// <summary>Runs on the IPC server's thread; the work is done on the UI thread.</summary>
    private Task<string?> OnIpcAsync(string text, IpcMessage? message)
    {
        var done = new TaskCompletionSource<string?>();
        if (MainAppWindow?.DispatcherQueue.TryEnqueue(async () =>
            {
                try { done.TrySetResult(await HandleIpcAsync(text, message)); }
                catch (Exception ex) { done.TrySetException(ex); }
            }) != true)
        {
            done.TrySetResult(null);
        }
        return done.Task;
    }

    private async Task<string?> HandleIpcAsync(string text, IpcMessage? message)
    {
        Log.For("ipc").LogDebug("message {Text}", text);
        if (text == Ipc.QuitMessage)
        {
            Quit();
            return null;
        }
        if (message?.Agent is { } agent)
            return JsonSerializer.Serialize(await AgentHandler.HandleAsync(_vm, agent), IpcJson.Default.AgentReply);
        if (message?.Widget is { } widget)
            return JsonSerializer.Serialize(WidgetSnapshot.From(_vm.Downloads, widget.MaxItems), IpcJson.Default.WidgetSnapshot);
        if (message?.NotifAction is { } action)
        {
            HandleNotificationAction(action, message);
            return null;
        }
        ShowMainWindow();
        if (_page is null) return null;
        if (message is { Browser: true }) return await _page.HandleBrowserJobAsync(new DownloadRequest { Url = message.Url }) ? "{\"ok\":true}" : "{\"ok\":false}";
        if (text == Ipc.AddMessage) await _page.ShowAddDialogExternalAsync();
        else if (text == Ipc.PasteMessage) await _page.PasteToAddAsync();
        else if (message?.Url is { } url) await _page.AddFromExternalAsync(url);
        else if (message?.AddUrl is { } addUrl) await _page.ShowAddDialogAsync(addUrl);
        return null;
    }

    /// <summary>A button of a notification, sent back by the notifier over IPC.</summary>
    private void HandleNotificationAction(string action, IpcMessage message)
    {
        var item = _vm.Downloads.FirstOrDefault(d => (message.NotifPath is { } p && d.DestinationPath == p) || (message.NotifUrl is { } u && d.Url == u));
        var feeds = Services.GetRequiredService<RssMonitorService>();
        var feed = feeds.Feeds.FirstOrDefault(f => f.Id == message.NotifFeed);
        switch (action)
        {
            case "open" when message.NotifPath is { } path:
                ShellOpener.Open(path);
                break;
            case "show" when message.NotifPath is { } path:
                ShellOpener.Reveal(path);
                break;
            case "retry" when item is not null:
                _vm.RetryCommand.Execute(item);
                break;
            case "openWhenDone" when item is not null:
                item.OpenWhenDone = true;
                _vm.Persist();
                break;
            case "rename" when item is not null && _vm.RenameRequested is { } rename:
                ShowMainWindow();
                _ = rename(item);
                break;
            case "feed-download" when feed is not null:
                feeds.AcceptAll(feed);
                break;
            case "feed-skip" when feed is not null:
                feeds.DismissAll(feed);
                break;
        }
    }

    private void ShowMainWindow()
    {
        if (MainAppWindow is not { } window) return;
        var first = !_shown;
        _shown = true;
        X11WindowDress.ShowAll();
        window.Activate();
        if (!first)
        {
            // A minimised window comes back too.
            X11WindowDress.Restore(MainWindowId);
            return;
        }
        X11WindowDress.Apply();
        X11FirstPaint.Nudge(window);
    }

    /// <summary>Creates or removes the tray icon to match KeepRunningOnClose / KeepRunningInTaskbar.</summary>
    public async Task InitTrayAsync()
    {
        if (!OperatingSystem.IsLinux()) return;
        var settings = Services.GetRequiredService<AppSettings>();
        var wanted = settings.KeepRunningOnClose || settings.KeepRunningInTaskbar || Program.LaunchedAtStartup;
        if (!wanted)
        {
            _tray?.Unregister();
            _tray = null;
            return;
        }
        if (_tray is not null) return;
        var tray = new LinuxTrayIcon(() => MainAppWindow?.DispatcherQueue.TryEnqueue(ShowMainWindow), () => MainAppWindow?.DispatcherQueue.TryEnqueue(Quit));
        _tray = tray;
        if (!await tray.RegisterAsync() && _tray == tray) _tray = null;
    }

    /// <summary>Flashes the main window's taskbar entry.</summary>
    public void RequestAttention() => X11WindowDress.DemandAttention(MainWindowId);

    /// <summary>A full shutdown: the IPC server, the tray and the UI thread.</summary>
    public void Quit()
    {
        _ipc?.Dispose();
        _tray?.Unregister();
        _badge?.Dispose();
        _vm?.Persist();
        PowerManager.KeepAwake(false);
        Services?.GetService<IUiDispatcher>()?.Shutdown();
        Exit();
    }
}
