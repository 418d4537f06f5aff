/*
 * Shows the number of active downloads and their combined progress on the desktop launcher item
 * through the LauncherEntry D-Bus signal. UnityLauncherEntry is the bus object whose Update event
 * becomes that signal. LinuxTaskbarBadge connects to the session bus in the background and marks
 * itself dirty whenever the download list, an item or the badge setting changes. A 250 ms
 * dispatcher timer then recomputes and emits only when something is dirty and registration has
 * finished. Dispose sends a cleared badge before closing the connection.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.ViewModels;
using TorteFen.Services;
using Tmds.DBus;
using Microsoft.UI.Xaml;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Foundation;

namespace TorteFen;

/// D-Bus object that emits the LauncherEntry Update signal for this app.
public sealed class UnityLauncherEntry : IUnityLauncherEntry, IDBusObject
{
    /// <summary>
    /// Raised by Emit; once WatchUpdateAsync has attached the handler, Tmds.DBus sends each
    /// invocation out as the Update signal.
    /// </summary>
    public event Action<(string app, IDictionary<string, object> properties)>? Update;

    public ObjectPath ObjectPath => Path;

    public Task<IDisposable> WatchUpdateAsync(
        Action<(string app, IDictionary<string, object> properties)> handler,
        Action<Exception>? onError = null)
        => SignalWatcher.AddAsync(this, nameof(Update), handler);

    public void Emit(IDictionary<string, object> properties)
        => Update?.Invoke(("application://tortefen.desktop", properties));

    /// <summary>
    /// Fixed object path under which RegisterObjectAsync exposes the entry.
    /// </summary>
    public static readonly ObjectPath Path = new("/com/canonical/unity/launcherentry/tortefen");
}

/// Unity LauncherEntry over the session bus: count and progress bar on
/// the taskbar/dock launcher item.
internal sealed class LinuxTaskbarBadge : IDisposable
{
    private readonly MainViewModel _vm;
    private readonly DispatcherQueueTimer _timer;
    private Connection? _connection;
    private UnityLauncherEntry? _entry;
    /// <summary>
    /// Starts true so that the first tick after registration publishes the initial state.
    /// </summary>
    private bool _dirty = true;
    /// <summary>
    /// A -1 count never equals a computed count, so the first Apply always emits.
    /// </summary>
    private long _lastCount = -1;
    private int _lastPermille = -1;

    public LinuxTaskbarBadge(MainViewModel vm, DispatcherQueue dispatcher)
    {
        _vm = vm;
        // Items already in the list are hooked here; later ones are hooked and unhooked in
        // OnCollectionChanged.
        foreach (var d in vm.Downloads)
            d.PropertyChanged += OnItemChanged;
        vm.Downloads.CollectionChanged += OnCollectionChanged;
        vm.Settings.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(vm.Settings.ShowTaskbarBadge)) _dirty = true; };
        _timer = dispatcher.CreateTimer();
        _timer.Interval = TimeSpan.FromMilliseconds(250);
        // While registration is pending, the tick leaves _dirty set, so changes made before the
        // bus connects are published once _entry appears.
        _timer.Tick += (_, _) => { if (!_dirty || _entry is null) return; _dirty = false; Apply(); };
        _timer.Start();
        // Registration runs on the thread pool so the constructor never waits on the bus; if it
        // fails, _entry stays null and nothing is ever emitted.
        _ = Task.Run(RegisterAsync);
    }

    private async Task RegisterAsync()
    {
        try
        {
            var conn = new Connection(Address.Session);
            await conn.ConnectAsync();
            var entry = new UnityLauncherEntry();
            await conn.RegisterObjectAsync(entry);
            // Fields are set only after both awaits succeed, so a half-registered entry is never
            // used.
            _connection = conn;
            _entry = entry;
            DesktopCli.Diag("launcher badge: LauncherEntry registered");
        }
        catch (Exception ex)
        {
            DesktopCli.Diag($"launcher badge unavailable: {ex.Message}");
        }
    }

    private void OnCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems is not null)
            foreach (DownloadItem d in e.OldItems)
                d.PropertyChanged -= OnItemChanged;
        if (e.NewItems is not null)
            foreach (DownloadItem d in e.NewItems)
                d.PropertyChanged += OnItemChanged;
        _dirty = true;
    }

    private void OnItemChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only these properties affect the count or the progress; other changes don't trigger a
        // recompute.
        if (e.PropertyName is nameof(DownloadItem.Status) or nameof(DownloadItem.BytesReceived) or nameof(DownloadItem.TotalBytes))
            _dirty = true;
    }

    private void Apply()
    {
        long recv = 0, total = 0;
        long active = 0;
        var anyDownloading = false;
        foreach (var d in _vm.Downloads)
        {
            // Queued, downloading and paused items all count toward the badge, but the bar shows
            // only while at least one item is downloading.
            if (d.Status is DownloadStatus.Queued or DownloadStatus.Downloading or DownloadStatus.Paused)
            {
                active++;
                if (d.Status == DownloadStatus.Downloading)
                    anyDownloading = true;
                // Unknown sizes stay out of the fraction.
                if (d.HasKnownSize)
                {
                    recv += d.BytesReceived;
                    total += d.TotalBytes;
                }
            }
        }
        // With the setting off, the count drops to zero and is hidden, while the progress bar is
        // still computed and sent.
        if (!_vm.Settings.ShowTaskbarBadge) active = 0;
        var progressVisible = anyDownloading && total > 0;
        // Example: 30 MB received of 120 MB across known-size items gives 0.25, or permille 250;
        // the clamp keeps any overshoot at 1.0.
        var progress = progressVisible ? Math.Min(1.0, (double)recv / total) : 0.0;
        // Permille serves only as the change key, so moves under 0.1% send no new signal; -1 marks
        // a hidden bar.
        var permille = progressVisible ? (int)(progress * 1000) : -1;
        if (active == _lastCount && permille == _lastPermille)
            return;
        _lastCount = active;
        _lastPermille = permille;
        Emit(active, progress, progressVisible);
    }

    private void Emit(long count, double progress, bool progressVisible)
    {
        try
        {
            _entry?.Emit(new Dictionary<string, object>
            {
                ["count"] = count,
                ["count-visible"] = count > 0,
                ["progress"] = progress,
                ["progress-visible"] = progressVisible,
            });
        }
        catch { /* badge is cosmetic */ }
    }

    public void Dispose()
    {
        _timer.Stop();
        _vm.Downloads.CollectionChanged -= OnCollectionChanged;
        foreach (var d in _vm.Downloads)
            d.PropertyChanged -= OnItemChanged;
        // Clears the count and bar while the connection still exists, so the launcher keeps no
        // stale badge.
        Emit(0, 0, false);
        _connection?.Dispose();
        _connection = null;
        _entry = null;
    }
}
