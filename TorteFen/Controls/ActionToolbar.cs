using TorteFen.Helpers;
using TorteFen.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Controls;

/// <summary>
/// Toolbar for the selected downloads. Each button shows when any selected item supports its
/// action, and a click runs that action on every selected item that supports it.
/// </summary>
public sealed class ActionToolbar : UserControl
{
    public static readonly DependencyProperty ItemProperty =
        DependencyProperty.Register(nameof(Item), typeof(DownloadItem), typeof(ActionToolbar),
            new PropertyMetadata(null, (d, e) =>
                ((ActionToolbar)d).OnItemChanged(e.OldValue as DownloadItem, e.NewValue as DownloadItem)));

    public DownloadItem? Item
    {
        get => (DownloadItem?)GetValue(ItemProperty);
        set => SetValue(ItemProperty, value);
    }

    /// <summary>
    /// A single Item maps to a one-element selection, and null maps to an empty one, which
    /// collapses the bar.
    /// </summary>
    private void OnItemChanged(DownloadItem? oldItem, DownloadItem? newItem) =>
        SetItems(newItem is null ? [] : [newItem]);

    private ActionContext? _ctx;
    // Item vs multi-selection: with the list's selection wired in, buttons act on the whole
    // selection, and visibility is per operation — available when at least one selected item
    // supports it.
    private IReadOnlyList<DownloadItem> _items = [];
    // Single DownloadItem still works (wrapped as a one-item set).
    private DownloadItem? _item;

    /// <summary>
    /// Detach must run before _items is replaced, or handlers on the old selection would stay
    /// subscribed and keep calling Refresh. A null list is treated as empty.
    /// </summary>
    public void SetItems(IReadOnlyList<DownloadItem> items)
    {
        DetachTracked();
        _items = items ?? [];
        // _item is only the non-null marker Refresh checks for an empty selection; the buttons
        // scan every item.
        _item = _items.Count > 0 ? _items[0] : null;
        AttachTracked();
        Refresh();
    }

    // Item status changes (IsDownloading/IsCompleted/...) alter availability; refresh on those.
    private void OnTrackedChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Progress-only notifications are skipped because they fire often and do not change which
        // actions apply.
        if (!DownloadItem.IsProgressOnly(e.PropertyName)) Refresh();
    }

    // Explicit tracking so DetachTracked removes exactly what AttachTracked attached.
    private readonly List<DownloadItem> _tracked = [];

    private void AttachTracked()
    {
        foreach (var it in _items)
        {
            // Removing the handler before adding it keeps it attached only once, even though
            // Loaded calls AttachTracked again on items already attached.
            it.PropertyChanged -= OnTrackedChanged;
            it.PropertyChanged += OnTrackedChanged;
            if (!_tracked.Contains(it)) _tracked.Add(it);
        }
    }

    private void DetachTracked()
    {
        // Handlers are removed from _tracked rather than _items, so this still works after _items
        // has been replaced.
        foreach (var it in _tracked) it.PropertyChanged -= OnTrackedChanged;
        _tracked.Clear();
    }

    public void Configure(ActionContext ctx) => _ctx = ctx;

    // Compact bar height on the title-bar band.
    private const double TableAppBarCompactHeight = 40.0;

    // PrimaryCommands mutated in place by SetActions — NEVER reassigned. Reassignment makes
    // the CommandBar re-parent every bar button out of the visual tree, and the
    // reattached buttons stop receiving pointer input.
    private readonly CommandBar _host;

    // Per-button registry so Refresh can flip icon/colour/visibility in place.
    private readonly List<(DownloadAction Action, AppBarButton Button, FontIcon Icon)> _buttons = [];

    public ActionToolbar()
    {
        _host = new CommandBar
        {
            Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
            DefaultLabelPosition = CommandBarDefaultLabelPosition.Right,
            // Responsive: bar buttons shrink into the overflow (…) menu as the toolbar gets
            // narrower — no absolute collapse point.
            IsDynamicOverflowEnabled = true,
            HorizontalAlignment = HorizontalAlignment.Left,
        };

        // Normal compact height: this bar sits on the dashboard title-bar band, and 40 keeps
        // button padding, text, icon and background centred in the band's own height.
        _host.Resources["AppBarThemeCompactHeight"] = TableAppBarCompactHeight;

        Content = _host;

        // Handlers removed on Unload are attached again when the control is loaded back into the
        // tree.
        Loaded += (_, _) => { AttachTracked(); Refresh(); };
        Unloaded += (_, _) => DetachTracked();
    }

    // Builds the buttons into the EXISTING PrimaryCommands collection (identity must never
    // change: rebuilding re-parents the buttons out of the tree → no input). Refresh is the only
    // place that sets Visibility, which is what hides actions an item doesn't support.
    public void SetActions(IEnumerable<DownloadAction> actions)
    {
        // The collection is cleared and refilled, never replaced; see the note on _host.
        _host.PrimaryCommands.Clear();
        _buttons.Clear();

        foreach (var action in actions)
        {
            var d = ActionCatalog.Get(action);
            var icon = new FontIcon { FontFamily = IconFont.Family };
            var btn = new AppBarButton
            {
                Icon = icon,
                Label = ActionCatalog.DisplayName(action),
                // Labeled actions show their label; the rest stay icon-only.
                LabelPosition = d.Labeled ? CommandBarLabelPosition.Default : CommandBarLabelPosition.Collapsed,
                // Visibility, Foreground (state-tinted) and ToolTip are NOT bound here — Refresh
                // drives them from whichever item's status we want represented (any in the
                // selection, for multi-select).
            };
            // Invoking acts on the whole selection (multi-select) — buttons only show while at
            // least one selected item supports the action, and each executes on those items.
            btn.Click += (_, _) =>
            {
                // Clicks before Configure is called do nothing.
                if (_ctx is null) return;
                var desc = ActionCatalog.Get(action);
                // Targets are recomputed at click time, so items whose state changed since the
                // last Refresh are skipped.
                var targets = new List<DownloadItem>();
                foreach (var it in _items)
                    if (desc.Visibility(it) == Visibility.Visible) targets.Add(it);
                if (targets.Count == 0) return;

                // Bulk verbs (multi-select) go straight to the bulk handlers: cancel-confirm for
                // N, and Delete's batch contract.
                if (targets.Count > 1 && action == DownloadAction.Cancel && _ctx.CancelMany is { } cancelMany)
                    cancelMany(targets);
                else if (targets.Count > 1 && action == DownloadAction.Delete && _ctx.DeleteMany is { } deleteMany)
                    deleteMany(targets);
                else
                    foreach (var it in targets) desc.Execute(it, _ctx);
            };

            _host.PrimaryCommands.Add(btn);
            _buttons.Add((action, btn, icon));
        }

        Refresh();
    }

    // Optional band brushes: Item is the regular foreground on the band, Critical replaces the
    // critical-action brush; null restores the item-driven brushes.
    private (Brush Item, Brush Critical)? _bandBrushes;

    public (Brush Item, Brush Critical)? BandBrushes
    {
        get => _bandBrushes;
        set
        {
            _bandBrushes = value;
            // With no override, Foreground is cleared back to the inherited or theme value rather
            // than set to a fixed brush.
            if (value is { } colorOverride)
                _host.Foreground = colorOverride.Item; // normal: stable custom regular fg
            else _host.ClearValue(Control.ForegroundProperty);
            Refresh();
        }
    }

    private void Refresh()
    {
        // Collapsed while nothing is selected.
        TorteFen.Models.DownloadItem? summary = _item;
        _host.Visibility = summary is null ? Visibility.Collapsed : Visibility.Visible;
        // Nothing is selected, so the buttons are left untouched.
        if (summary is null) return;

        // Scan the full multi-selection: Visible when ANY selected item supports the op;
        // Refresh runs on every property change of EVERY selected item (see OnTrackedChanged).
        foreach (var (action, btn, icon) in _buttons)
        {
            var d = ActionCatalog.Get(action);
            // The first selected item that supports the action drives the glyph, tint and tooltip.
            // If none does, the previous representative is kept, and the button is collapsed
            // anyway.
            DownloadItem? representative = summary;
            bool anyVisible = false;
            foreach (var it in _items)
                if (d.Visibility(it) == Visibility.Visible) { if (!anyVisible) representative = it; anyVisible = true; }
            summary = representative;
            // IconFont descriptors give font glyphs directly; the rest go through GlyphMap first.
            icon.Glyph = d.IconFont ? d.Glyph(summary) : GlyphMap.Map(d.Glyph(summary));
            // Stateful toggles DON'T change label/icon/position — just the fill: accented when
            // the state is ON, background when off.
            if (d.ToggleState(summary) is { } on)
            {
                ToggleVisuals.Apply(btn, icon, on);
                // Icon ink: band brush (or the app icon brush) when off; on the pale ACTIVE fill
                // it must be black.
                btn.Foreground = on
                    ? new SolidColorBrush(Microsoft.UI.Colors.Black)
                    : (_bandBrushes?.Item ?? (Brush)Application.Current.Resources["AppIconBrush"]!);
            }
            else
            {
                var fg = d.Brush(summary);
                // Under band brushes, the critical brush (matched by reference to the app
                // resource) becomes the Critical brush, and every other brush becomes the band's
                // Item brush.
                if (_bandBrushes is { } cb) fg = ReferenceEquals(fg, Application.Current.Resources["CriticalActionBrush"]) ? cb.Critical : cb.Item;
                icon.Foreground = fg;
                btn.Foreground = fg;
            }
            btn.Visibility = anyVisible ? Visibility.Visible : Visibility.Collapsed;
            // Setting the tooltip only when its text changes avoids resetting it on every item
            // property change. The automation name is kept equal to the tooltip.
            var tip = d.Tooltip(summary);
            // Idempotent: only touch the tooltip when its text changes.
            if (Microsoft.UI.Xaml.Controls.ToolTipService.GetToolTip(btn) as string != tip)
            {
                Microsoft.UI.Xaml.Controls.ToolTipService.SetToolTip(btn, tip);
                // Automation name mirrors the tooltip.
                Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(btn, tip);
            }
        }
    }
}
