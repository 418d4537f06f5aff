using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.UI;
using Windows.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;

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

    public App()
    {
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

        var window = new Window { Title = "TorteFen" };
        MainAppWindow = window;
        window.Activated += (_, e) => HasForeground = e.WindowActivationState != WindowActivationState.Deactivated;
        // Closing the window keeps the app in the tray when the settings say so.
        window.AppWindow.Closing += (_, e) =>
        {
            if (!Services.GetRequiredService<AppSettings>().KeepRunningOnClose || _tray is null) return;
            e.Cancel = true;
            X11WindowDress.HideAll();
        };
        X11WindowDress.CustomFrame = OperatingSystem.IsLinux();
        window.Content = new Grid();

        _ipc = new IpcServer(OnIpcAsync);
        _ipc.Start();

        _ = InitTrayAsync();
        // Started by the autostart entry: only the tray.
        if (!Program.LaunchedAtStartup) ShowMainWindow();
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
        if (MainAppWindow?.DispatcherQueue.TryEnqueue(() =>
            {
                try { done.TrySetResult(HandleIpc(text, message)); }
                catch (Exception ex) { done.TrySetException(ex); }
            }) != true)
        {
            done.TrySetResult(null);
        }
        return done.Task;
    }

    private string? HandleIpc(string text, IpcMessage? message)
    {
        Log.For("ipc").LogDebug("message {Text}", text);
        switch (text)
        {
            case Ipc.QuitMessage:
                Quit();
                return null;
            default:
                ShowMainWindow();
                return null;
        }
    }

    private void ShowMainWindow()
    {
        if (MainAppWindow is not { } window) return;
        var first = !_shown;
        _shown = true;
        X11WindowDress.ShowAll();
        window.Activate();
        if (!first) return;
        X11WindowDress.Apply();
        X11FirstPaint.Nudge(window);
    }

    private bool _shown;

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
        PowerManager.KeepAwake(false);
        Services?.GetService<IUiDispatcher>()?.Shutdown();
        Exit();
    }
}
