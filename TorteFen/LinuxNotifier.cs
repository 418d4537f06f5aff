/*
 * Turns download and feed events into desktop notifications by running notify-send, with a
 * localized title and the file name or a feed summary as the body.
 */
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen;

// INotifier via freedesktop's notify-send. Failures stay silent.
internal sealed class LinuxNotifier : INotifier
{
    /// <summary>
    /// Runs on a worker thread and is not awaited, so callers never wait for notify-send; the "--"
    /// keeps a title that starts with a dash from being read as an option.
    /// </summary>
    private static void Send(string title, string body)
        => Task.Run(() => DesktopCli.Run("notify-send",
            "--app-name=TorteFen", "--expire-time=5000",
            "--icon=folder-download", "--", title, body));

    public void NotifyInfo(string title, string body) => Send(title, body);

    public void NotifyAdded(DownloadItem item)
        => Send(Loc.Get("Notify_Added"), item.FileName);

    public void NotifyComplete(DownloadItem item)
        => Send(Loc.Get("Notify_Complete"), item.FileName);

    public void NotifyFailed(DownloadItem item)
        => Send(Loc.Get("Notify_Failed"), item.FileName);

    public void NotifyFeedMatch(string feedId, string feedName, int count)
        => Send(Loc.Get("Notify_FeedMatchTitle"),
            Loc.Get("Notify_FeedMatchBody", count.ToString(), feedName));
}
