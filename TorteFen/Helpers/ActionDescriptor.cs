using TorteFen.Models;
using TorteFen.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Helpers;

/// <summary>
/// What per-row actions need from the page: the view model, the owner window and
/// the page's handlers.
/// </summary>
public sealed class ActionContext
{
    public required MainViewModel Vm { get; init; }

    /// <summary>The window the page belongs to, used to parent dialogs.</summary>
    public nint OwnerHwnd { get; init; }

    /// <summary>
    /// These handlers are not required, so any left unset are null when an action invokes them.
    /// </summary>
    public Action<DownloadItem> Verify { get; init; }
    public Action<DownloadItem> Rename { get; init; }
    public Action<DownloadItem> Schedule { get; init; }
    public Action<DownloadItem> Cancel { get; init; }
    public Action<DownloadItem> Delete { get; init; }
    public Action<DownloadItem> Preview { get; init; }
    public Action<DownloadItem> Details { get; init; }
    public Action<DownloadItem> AddMirror { get; init; }
    /// <summary>
    /// The Many variants take the whole selection at once rather than one item per call.
    /// </summary>
    public Action<IReadOnlyList<DownloadItem>> CancelMany { get; init; }
    public Action<IReadOnlyList<DownloadItem>> DeleteMany { get; init; }
    public Action<DownloadItem> EditTags { get; init; }
    public Action<DownloadItem> Diagnose { get; init; }
    public Action<DownloadItem> FindMirrors { get; init; }
    public Action<DownloadItem> SmartRename { get; init; }
    public Action<DownloadItem> Summarize { get; init; }
    public Action<DownloadItem> Organize { get; init; }
    public Action<DownloadItem> SpeedLimitCustom { get; init; }
    /// <summary>
    /// Queried at call time rather than stored as a bool, so availability can change after the
    /// context is built.
    /// </summary>
    public Func<bool> AiAvailable { get; init; }
}

/// <summary>
/// Declaration of one per-row action, so each action is declared once.
/// </summary>
public sealed class ActionDescriptor
{
    /// <summary>The action this control triggers.</summary>
    public required DownloadAction Action { get; init; }

    /// <summary>Icon glyph. Function, not value: glyphs may depend on item state.</summary>
    public required Func<DownloadItem, string> Glyph { get; init; }

    /// <summary>Tooltip text for the item.</summary>
    public required Func<DownloadItem, string> Tooltip { get; init; }

    /// <summary>
    /// Evaluated per item, letting one declaration show or hide the control depending on that row's
    /// state.
    /// </summary>
    public required Func<DownloadItem, Visibility> Visibility { get; init; }

    /// <summary>Brush for the item.</summary>
    public required Func<DownloadItem, Brush> Brush { get; init; }

    /// <summary>Runs the action for the item.</summary>
    public required Action<DownloadItem, ActionContext> Execute { get; init; }

    /// <summary>Whether the glyph is drawn with the icon font.</summary>
    public bool IconFont { get; init; }

    /// <summary>Visible text label.</summary>
    public Func<DownloadItem, string>? Label { get; init; }

    /// <summary>
    /// Set apart from Label, which supplies the text when one is shown.
    /// </summary>
    public bool Labeled { get; init; }

    /// <summary>Checked state; null for commands.</summary>
    public Func<DownloadItem, bool?> ToggleState { get; init; } = _ => null;
}
