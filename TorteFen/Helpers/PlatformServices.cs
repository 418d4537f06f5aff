using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>Desktop notifications for downloads and feeds.</summary>
public interface INotifier
{
    void NotifyInfo(string title, string body);
    void NotifyAdded(DownloadItem item);
    void NotifyComplete(DownloadItem item);
    void NotifyFailed(DownloadItem item);
    void NotifyFeedMatch(string feedId, string feedName, int count);
}

/// <summary>Keeps the machine awake and runs the "when done" action (Sleep, Hibernate, Shutdown).</summary>
public interface IPowerManager
{
    void KeepAwake(bool on);
    void RunFinishAction(string action);
}

/// <summary>Opens a file with its default app, or shows it in the file manager.</summary>
public interface IShellOpener
{
    void Open(string path);
    void Reveal(string path);
}

/// <summary>Moves a file to the trash, or deletes it when <c>permanent</c>.</summary>
public interface IFileRecycler
{
    Task DeleteAsync(string path, bool permanent);
}

/// <summary>Records (or clears) where a downloaded file came from.</summary>
public interface IMarkOfTheWeb
{
    void Apply(DownloadItem item, bool enabled);
    void Unblock(string path);
}

/// <summary>Fills <see cref="DownloadItem.Thumbnail"/> for a finished download.</summary>
public interface IThumbnailLoader
{
    void Refresh(DownloadItem item);
}

/// <summary>Tells whether a full-screen app (a game, a presentation) has the screen.</summary>
public interface IGameDetector
{
    bool IsFullScreenAppRunning();
}

/// <summary>Tells whether one of the app's windows has the focus.</summary>
public interface IWindowFocus
{
    bool AppHasForeground();
}

// Static holders over the platform implementations, set by the app at start-up.
// Until then each call does nothing and queries give false.

public static class ShellOpener
{
    private static IShellOpener? _impl;
    public static void Initialize(IShellOpener impl) => _impl = impl;
    public static void Open(string path) => _impl?.Open(path);
    public static void Reveal(string path) => _impl?.Reveal(path);
}

public static class PowerManager
{
    private static IPowerManager? _impl;
    public static void Initialize(IPowerManager impl) => _impl = impl;
    public static void KeepAwake(bool on) => _impl?.KeepAwake(on);
    public static void RunFinishAction(string action) => _impl?.RunFinishAction(action);
}

public static class Notifier
{
    private static INotifier? _impl;
    public static void Initialize(INotifier impl) => _impl = impl;
    public static void NotifyInfo(string title, string body) => _impl?.NotifyInfo(title, body);
    public static void NotifyAdded(DownloadItem item) => _impl?.NotifyAdded(item);
    public static void NotifyComplete(DownloadItem item) => _impl?.NotifyComplete(item);
    public static void NotifyFailed(DownloadItem item) => _impl?.NotifyFailed(item);
    public static void NotifyFeedMatch(string feedId, string feedName, int count) => _impl?.NotifyFeedMatch(feedId, feedName, count);
}

public static class FileRecycler
{
    private static IFileRecycler? _impl;
    public static void Initialize(IFileRecycler impl) => _impl = impl;
    public static Task DeleteAsync(string path, bool permanent) => _impl?.DeleteAsync(path, permanent) ?? Task.CompletedTask;
}

public static class MarkOfTheWeb
{
    private static IMarkOfTheWeb? _impl;
    public static void Initialize(IMarkOfTheWeb impl) => _impl = impl;
    public static void Apply(DownloadItem item, bool enabled) => _impl?.Apply(item, enabled);
    public static void Unblock(string path) => _impl?.Unblock(path);
}

public static class ThumbnailLoader
{
    private static IThumbnailLoader? _impl;
    public static void Initialize(IThumbnailLoader impl) => _impl = impl;
    public static void Refresh(DownloadItem item) => _impl?.Refresh(item);
}

public static class GameDetector
{
    private static IGameDetector? _impl;
    public static void Initialize(IGameDetector impl) => _impl = impl;
    public static bool IsFullScreenAppRunning() => _impl?.IsFullScreenAppRunning() ?? false;
}

public static class WindowFocus
{
    private static IWindowFocus? _impl;
    public static void Initialize(IWindowFocus impl) => _impl = impl;
    public static bool AppHasForeground() => _impl?.AppHasForeground() ?? false;
}
