/*
 * Decides, for each list-toolbar action, whether the items now visible give it anything to act on,
 * so its button can be enabled or disabled.
 */
using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>Whether a list-toolbar action has anything to act on in the visible list.</summary>
public static class ToolbarActions
{
    public readonly record struct ActionState(bool Enabled);

    /// <summary>
    /// An empty visible list disables the four listed actions, while any other action stays
    /// enabled. For example, a single Paused item enables ResumeAll but not PauseAll.
    /// </summary>
    public static ActionState State(DownloadAction action, IReadOnlyList<DownloadItem> visible, bool inCategory) => action switch
    {
        DownloadAction.ClearCompleted => new(visible.Any(d => d.IsCompleted)),
        DownloadAction.PauseAll => new(visible.Any(d => d.Status is DownloadStatus.Downloading or DownloadStatus.Queued)),
        DownloadAction.ResumeAll => new(visible.Any(d => d.Status is DownloadStatus.Paused or DownloadStatus.Failed)),
        DownloadAction.DeleteSelected => new(visible.Any(d => d.IsSelected)),
        _ => new(true),
    };
}
