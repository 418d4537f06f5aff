/*
 * Shows notification banners by running an AppleScript display notification command, with each
 * INotifier call mapping to a localized title and either the item's file name or a feed summary as
 * the body.
 */
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen;

/// <summary>Posts a macOS notification banner via <c>osascript</c>.</summary>
internal sealed class MacNotifier : INotifier
{
    /// <summary>
    /// Backslashes are doubled before quotes are escaped, so a"b becomes a\"b instead of having the
    /// added backslash doubled again.
    /// </summary>
    private static string Esc(string s) => (s ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");

    private static void Send(string title, string body) => Task.Run(() =>
        DesktopCli.Run("osascript", "-e", $"display notification \"{Esc(body)}\" with title \"{Esc(title)}\""));

    public void NotifyInfo(string title, string body) => Send(title, body);
    public void NotifyAdded(DownloadItem item) => Send(Loc.Get("Notify_Added"), item.FileName);
    public void NotifyComplete(DownloadItem item) => Send(Loc.Get("Notify_Complete"), item.FileName);
    public void NotifyFailed(DownloadItem item) => Send(Loc.Get("Notify_Failed"), item.FileName);
    public void NotifyFeedMatch(string feedId, string feedName, int count)
        => Send(Loc.Get("Notify_FeedMatchTitle"), Loc.Get("Notify_FeedMatchBody", count.ToString(), feedName));
}
