/*
 * Describes every download action as a set of lambdas that work out a button's glyph, tooltip,
 * label, visibility, brush and toggle state from a download item, plus an Execute that runs the
 * action against a context offering a view model and optional callbacks. All and MainToolbarPool
 * give the default ordered compositions of the per-item and main-toolbar pools. The static Map
 * holds the descriptors, and Get, DisplayGlyph and DisplayUsesIconFont look actions up in it.
 * Parse and Serialize turn a user's chosen list into a comma-joined string and back, keeping its
 * order. Brushes come from application resources, read each time a Brush lambda runs.
 */
using System.Linq;
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Windows.ApplicationModel.DataTransfer;
using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>
/// User-curated action registry.
///
/// Each <see cref="DownloadAction"/> has one <see cref="ActionDescriptor"/>
/// carrying the per-item properties (glyph, tooltip, visibility, brush,
/// toggle state) and the command adapter. Two pools:
///   - <see cref="All"/>             — per-item actions.
///   - <see cref="MainToolbarPool"/> — top-toolbar-only actions.
/// </summary>
public static class ActionCatalog
{
    /// <summary>Recommended default order + composition for the per-item pool.</summary>
    public static readonly IReadOnlyList<DownloadAction> All = new[]
    {
        DownloadAction.PauseResume, DownloadAction.MoveToQueue, DownloadAction.Open, DownloadAction.Show,
        DownloadAction.Preview, DownloadAction.Details, DownloadAction.Cancel, DownloadAction.Retry,
        DownloadAction.Verify, DownloadAction.Rename, DownloadAction.Schedule, DownloadAction.Delete,
        DownloadAction.OpenWhenDone, DownloadAction.CopyLink, DownloadAction.AddMirror,
        DownloadAction.Reannounce, DownloadAction.Recheck,
    };

    /// <summary>Default order + composition for the main-toolbar overflow pool.</summary>
    public static readonly IReadOnlyList<DownloadAction> MainToolbarPool = new[]
    {
        DownloadAction.ClearCompleted, DownloadAction.Power,
        DownloadAction.PauseAll, DownloadAction.ResumeAll, DownloadAction.DeleteSelected,
        DownloadAction.CreateTorrent,
    };

    /// <summary>Default brush for non-destructive actions.</summary>
    private static Brush Accent => (Brush)Application.Current.Resources["AppIconBrush"];

    /// <summary>Red reserved for destructive commands — see App.xaml.</summary>
    private static Brush Critical => (Brush)Application.Current.Resources["CriticalActionBrush"];
    /// <summary>
    /// Collapsed takes the element out of layout instead of just hiding it, so a hidden action
    /// button leaves no gap in the row.
    /// </summary>
    private static Visibility ToVis(bool b) => b ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>Plain-text clipboard write (no rich format).</summary>
    private static void CopyToClipboard(string text)
    {
        // Null, empty or whitespace-only text returns before the clipboard is touched, so CopyLink
        // on an item without a URL does nothing. Its Visibility lambda also collapses the button
        // in that same case.
        if (string.IsNullOrWhiteSpace(text)) return;
        // Any exception thrown while building or setting the package is swallowed. The caller gets
        // no error and no signal that the copy did not happen.
        try
        {
            // The Copy operation marks the package as a copy rather than a move or link.
            var pkg = new DataPackage { RequestedOperation = DataPackageOperation.Copy };
            // SetText adds only the plain-text format, so no rich or HTML version of the URL goes
            // onto the clipboard.
            pkg.SetText(text);
            // SetContent replaces whatever the clipboard held with this package.
            Clipboard.SetContent(pkg);
        }
        catch { /* clipboard write failed; silently skip */ }
    }

    private static readonly Dictionary<DownloadAction, ActionDescriptor> Map = new()
    {
        [DownloadAction.PauseResume] = new()
        {
            Action = DownloadAction.PauseResume,
            Glyph = i => i.ActionGlyph,
            Tooltip = i => i.ActionTooltip,
            Visibility = i => ToVis(i.ShowPauseResume),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.TogglePauseCommand.Execute(i),
        },
        [DownloadAction.MoveToQueue] = new()
        {
            Action = DownloadAction.MoveToQueue,
            Glyph = _ => "\uF252", IconFont = true,
            Tooltip = _ => Loc.Get("Tip_MoveToQueue"),
            Visibility = i => ToVis(i.CanMoveToQueue),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.MoveToQueueCommand.Execute(i),
        },
        [DownloadAction.Open] = new()
        {
            Action = DownloadAction.Open,
            Glyph = _ => "\uE8E5", // OpenFile — distinct from Show's folder glyph
            Tooltip = i => i.TipOpen,
            Visibility = i => ToVis(i.IsCompleted && !i.IsFileMissing),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.OpenFileCommand.Execute(i),
        },
        [DownloadAction.Show] = new()
        {
            Action = DownloadAction.Show,
            Glyph = _ => "\uE838", // OpenFolderHorizontal
            Tooltip = i => i.TipShow,
            Visibility = i => ToVis(i.IsCompleted && !i.IsFileMissing),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.ShowInFolderCommand.Execute(i),
        },
        [DownloadAction.Cancel] = new()
        {
            Action = DownloadAction.Cancel,
            Glyph = _ => "\uE711",
            Tooltip = i => i.TipCancel,
            Visibility = i => ToVis(i.CanCancel),
            Brush = _ => Critical, // Cancel = discard download data → destructive → red
            Labeled = true,
            Execute = (i, c) => { if (c.Cancel != null) c.Cancel(i); else c.Vm.CancelCommand.Execute(i); },
        },
        [DownloadAction.Retry] = new()
        {
            Action = DownloadAction.Retry,
            // When partial data can be resumed, swap to a Resume affordance.
            Glyph = i => i.ResumesFromPartial ? "\uE768" : "\uE72C", // Play : Refresh
            Tooltip = i => i.ResumesFromPartial ? Loc.Get("Tip_Resume") : i.TipRetry,
            Label = i => i.ResumesFromPartial ? Loc.Get("Tip_Resume") : i.TipRetry,
            Visibility = i => ToVis(i.IsFailed || i.IsFileMissing),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.RetryCommand.Execute(i),
        },
        [DownloadAction.Verify] = new()
        {
            Action = DownloadAction.Verify,
            Glyph = _ => "\uE73E", // CheckMark
            Tooltip = i => i.TipVerify,
            Visibility = i => ToVis(i.CanVerify && !i.IsFileMissing),
            Brush = _ => Accent,
            Execute = (i, c) => c.Verify?.Invoke(i),
        },
        // Per-torrent actions. Reannounce only applies where CanReannounce.
        [DownloadAction.Reannounce] = new()
        {
            Action = DownloadAction.Reannounce,
            Glyph = _ => "\uE72C",
            Tooltip = _ => Loc.Get("Torrent_Reannounce"),
            Visibility = i => ToVis(i.CanReannounce),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.ForceAnnounceTracker(i),
        },
        // Recheck — re-hash the payload on disk.
        [DownloadAction.Recheck] = new()
        {
            Action = DownloadAction.Recheck,
            Glyph = _ => "\uE930", // SyncFolder
            Tooltip = _ => Loc.Get("Torrent_Recheck"),
            Visibility = i => ToVis(i.CanRecheck),
            Brush = _ => Accent,
            Execute = (i, c) => c.Vm.RecheckTorrentCommand.Execute(i),
        },
        [DownloadAction.Rename] = new()
        {
            Action = DownloadAction.Rename, Glyph = _ => "\uE8AC", // Rename
            Tooltip = i => i.RenameMenuLabel,
            Visibility = i => ToVis(!i.IsTorrent), // torrent name comes from meta info
            Brush = _ => Accent,
            Execute = (i, c) => c.Rename?.Invoke(i),
        },
        [DownloadAction.Schedule] = new()
        {
            Action = DownloadAction.Schedule, Glyph = _ => "\uE787", // Calendar
            Tooltip = i => i.ScheduleMenuLabel,
            Visibility = i => ToVis(!i.IsCompleted),
            Brush = _ => Accent,
            Execute = (i, c) => c.Schedule?.Invoke(i),
        },
        [DownloadAction.Delete] = new()
        {
            Action = DownloadAction.Delete,
            Glyph = _ => "\uE74D",
            Tooltip = i => i.TipDelete,
            Visibility = i => ToVis(i.IsCompleted),
            Brush = _ => Critical, // Delete = destructive → red
            Labeled = true,
            Execute = (i, c) => { if (c.Delete != null) c.Delete(i); else c.Vm.DeleteDownloadCommand.Execute(i); },
        },
        // Per-item toggle. Execute wired directly to ToggleOpenWhenDoneCommand.
        [DownloadAction.OpenWhenDone] = new()
        {
            Action = DownloadAction.OpenWhenDone,
            Glyph = _ => "\uE8E5", // OpenFile (Segoe MDL2)
            Tooltip = i => i.OpenWhenDoneTooltip,
            Visibility = i => ToVis(i.ShowActionButton),
            Brush = _ => Accent,
            Labeled = true,
            ToggleState = i => i.OpenWhenDone,
            Execute = (i, c) => c.Vm.ToggleOpenWhenDoneCommand.Execute(i),
        },
        [DownloadAction.Details] = new()
        {
            Action = DownloadAction.Details,
            Glyph = _ => "\uE946", // Info
            Tooltip = _ => Loc.Get("Tip_Details"),
            Visibility = _ => Visibility.Visible,
            Brush = _ => Accent,
            Execute = (i, c) => c.Details?.Invoke(i),
        },
        [DownloadAction.Preview] = new()
        {
            Action = DownloadAction.Preview, Glyph = _ => "\uE890", // PreviewLink
            Tooltip = i => i.TipPreview,
            Visibility = i => ToVis(i.CanPreview),
            Brush = _ => Accent,
            Execute = (i, c) => c.Preview?.Invoke(i),
        },
        [DownloadAction.CopyLink] = new()
        {
            Action = DownloadAction.CopyLink, Glyph = _ => "\uE8C8", // Copy
            Tooltip = _ => Loc.Get("Ctx_CopyLink"),
            Visibility = i => string.IsNullOrWhiteSpace(i.Url) ? Visibility.Collapsed : Visibility.Visible,
            Brush = _ => Accent,
            Execute = (i, _) => CopyToClipboard(i.Url),
        },
        [DownloadAction.AddMirror] = new()
        {
            Action = DownloadAction.AddMirror, Glyph = _ => "\uE774", // Globe
            Tooltip = _ => Loc.Get("Add_Mirror"),
            Visibility = i => ToVis(!i.IsCompleted && !i.IsTorrent),
            Brush = _ => Accent,
            Execute = (i, c) => c.AddMirror?.Invoke(i),
        },

        // ── Main-toolbar pool ─────────────────────────────────────────────
        // These entries are collapsed in the per-item views and their Execute
        // is a no-op here; they are handled outside the registry.
        [DownloadAction.Power] = new()
        {
            Action = DownloadAction.Power, Glyph = _ => "\uE7E8",
            Tooltip = _ => Loc.Get("Finish_ToolbarName"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.CreateTorrent] = new()
        {
            Action = DownloadAction.CreateTorrent, Glyph = _ => "\uE898",
            Tooltip = _ => Loc.Get("CreateTorrent_Button"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.Feeds] = new()
        {
            Action = DownloadAction.Feeds, Glyph = _ => "\uF09E", IconFont = true,
            Tooltip = _ => Loc.Get("Feeds_Header"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.AddFeed] = new()
        {
            Action = DownloadAction.AddFeed, Glyph = _ => FaIcons.Plus, IconFont = true,
            Tooltip = _ => Loc.Get("Feeds_AddFeed"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.ExtractLinks] = new()
        {
            Action = DownloadAction.ExtractLinks, Glyph = _ => "\uE71B",
            Tooltip = _ => Loc.Get("BulkPaste_Button"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.ClearCompleted] = new()
        {
            Action = DownloadAction.ClearCompleted, Glyph = _ => "\uF51A", IconFont = true,
            Tooltip = _ => Loc.Get("Tip_Clear"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        // Pause/resume every download in one toolbar action. Pausing is
        // non-destructive and reversible, so it uses the accent brush.
        [DownloadAction.PauseAll] = new()
        {
            // F04C = Media Pause (icon-font codepoint).
            Action = DownloadAction.PauseAll, Glyph = _ => "\uF04C", IconFont = true,
            Tooltip = _ => Loc.Get("Action_PauseAll"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.ResumeAll] = new()
        {
            // F04B = Media Play (icon-font codepoint).
            Action = DownloadAction.ResumeAll, Glyph = _ => "\uF04B", IconFont = true,
            Tooltip = _ => Loc.Get("Action_ResumeAll"),
            Visibility = _ => Visibility.Collapsed,
            Brush = _ => Accent,
            Execute = (_, _) => { },
        },
        [DownloadAction.DeleteSelected] = new()
        {
            // F2ED = rounded trash can (icon-font codepoint), distinct from
            // the per-row Delete glyph 0xE74D so the two stay distinguishable.
            Action = DownloadAction.DeleteSelected, Glyph = _ => "\uF2ED", IconFont = true,
            Tooltip = _ => Loc.Get("Action_DeleteSelected"),
            Visibility = _ => Visibility.Collapsed,
            // Bulk delete = destructive → red (same as Cancel/Delete).
            Brush = _ => Critical,
            Execute = (_, _) => { },
        },
    };

    /// <summary>
    /// Looks the descriptor up by indexer, which throws KeyNotFoundException for an action without
    /// an entry. Each member of All and MainToolbarPool has one. Parse accepts any enum name, so
    /// its result is not restricted to keyed actions.
    /// </summary>
    public static ActionDescriptor Get(DownloadAction a) => Map[a];

    /// <summary>Shared display name — icon menu tooltips and overflow-flyout labels both use this.</summary>
    public static string DisplayName(DownloadAction a) => a switch
    {
        DownloadAction.PauseResume => Loc.Get("Action_PauseResume"),
        DownloadAction.MoveToQueue => Loc.Get("Action_MoveToQueue"),
        DownloadAction.Cancel => Loc.Get("Tip_Cancel"),
        DownloadAction.Retry => Loc.Get("Tip_Retry"),
        DownloadAction.Open => Loc.Get("Tip_Open"),
        DownloadAction.Show => Loc.Get("Tip_Show"),
        DownloadAction.Delete => Loc.Get("Tip_Delete"),
        DownloadAction.Verify => Loc.Get("Tip_Verify"),
        DownloadAction.Rename => Loc.Get("Menu_Rename"),
        DownloadAction.Schedule => Loc.Get("Menu_Schedule"),
        DownloadAction.OpenWhenDone => Loc.Get("Menu_OpenWhenDone"),
        DownloadAction.Details => Loc.Get("Tip_Details"),
        DownloadAction.Preview => Loc.Get("Tip_Preview"),
        DownloadAction.CopyLink => Loc.Get("Ctx_CopyLink"),
        DownloadAction.AddMirror => Loc.Get("Add_Mirror"),
        DownloadAction.Reannounce => Loc.Get("Torrent_Reannounce"),
        DownloadAction.Recheck => Loc.Get("Torrent_Recheck"),
        DownloadAction.Power => Loc.Get("Finish_ToolbarName"),
        DownloadAction.CreateTorrent => Loc.Get("CreateTorrent_Button"),
        DownloadAction.ExtractLinks => Loc.Get("BulkPaste_Button"),
        DownloadAction.Feeds => Loc.Get("Feeds_Header"),
        DownloadAction.AddFeed => Loc.Get("Feeds_AddFeed"),
        DownloadAction.ClearCompleted => Loc.Get("Tip_Clear"),
        DownloadAction.PauseAll => Loc.Get("Action_PauseAll"),
        DownloadAction.ResumeAll => Loc.Get("Action_ResumeAll"),
        DownloadAction.DeleteSelected => Loc.Get("Action_DeleteSelected"),
        _ => a.ToString(),
    };

    /// <summary>
    /// Display glyph for a toolbar overflow flyout item — same glyph the grid uses,
    /// except PauseResume shows a fixed pause glyph and Retry shows a refresh arrow
    /// instead of the resume play glyph.
    /// </summary>
    public static string DisplayGlyph(DownloadAction a) => a switch
    {
        DownloadAction.PauseResume => "\uE769", // always shows the pause glyph in overflow
        DownloadAction.Retry => "\uE72C",       // refresh
        _ => Map[a].Glyph(null!),
    };

    /// <summary>
    /// Reports whether an action's glyph string is a codepoint in the icon font rather than the
    /// symbol font; it should be applied together with the string DisplayGlyph returns. Only
    /// MoveToQueue, Feeds, AddFeed, ClearCompleted, PauseAll, ResumeAll and DeleteSelected set it
    /// here, and other entries keep the descriptor's default. Like Get, it throws for an action
    /// missing from Map.
    /// </summary>
    public static bool DisplayUsesIconFont(DownloadAction a) => Map[a].IconFont;

    /// <summary>Parse a persisted comma-joined action list, preserving its order, skipping unknown names.</summary>
    public static List<DownloadAction> Parse(string csv)
        => (csv ?? string.Empty).Split(',', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries)
            .Select(s => System.Enum.TryParse<DownloadAction>(s, out var a) ? (DownloadAction?)a : null)
            .Where(a => a.HasValue).Select(a => a!.Value).Distinct().ToList();

    /// <summary>
    /// Joining enum values writes each value's name, so All's first three members serialize as
    /// "PauseResume,MoveToQueue,Open". Parse reads that back in the same order: it splits on
    /// commas, trims each part, drops empty parts, keeps names Enum.TryParse accepts, and keeps the
    /// first of any duplicate. An empty sequence serializes to an empty string, which Parse turns
    /// back into an empty list. A name that no longer matches an enum member is dropped silently.
    /// Enum.TryParse matches case-sensitively here and also accepts numeric text such as "3".
    /// </summary>
    public static string Serialize(IEnumerable<DownloadAction> actions)
        => string.Join(",", actions);
}
