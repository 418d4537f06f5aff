/*
 * Names the actions that can be chosen for a download row; members number from zero, so
 * PauseResume is the default value.
 */
namespace TorteFen.Helpers;

/// <summary>
/// Action chosen for a download row.
/// </summary>
public enum DownloadAction
{
    PauseResume,
    Open,
    Show,
    Preview,
    Details,
    Cancel,
    Retry,
    Verify,
    Rename,
    Schedule,
    Delete,
    OpenWhenDone,
    CopyLink,
    AddMirror,
    Reannounce,
    Recheck,
    Power,
    CreateTorrent,
    ExtractLinks,
    Feeds,
    AddFeed,
    ClearCompleted,
    PauseAll,
    ResumeAll,
    DeleteSelected,
    MoveToQueue,
    /// <summary>
    /// Shares Power's value, so both names compare equal and one switch cannot have a case for
    /// each.
    /// </summary>
    WhenDone = Power,
}
