using System.ComponentModel;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Theming;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace TorteFen.Controls;

/// <summary>The row's inline quick actions — a live projection of the configurable RowActions.
/// Rebuilt when the action configuration changes.</summary>
public sealed class RowActionBar : UserControl
{
    /// <summary>
    /// Typed as object so any bound value can be assigned; anything that is not a DownloadItem
    /// reads back as null and clears the cluster.
    /// </summary>
    public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
        nameof(Item), typeof(object), typeof(RowActionBar),
        new PropertyMetadata(null, (d, e) => ((RowActionBar)d).OnItemChanged(e.NewValue as DownloadItem)));

    public DownloadItem? Item { get => GetValue(ItemProperty) as DownloadItem; set => SetValue(ItemProperty, value); }

    /// <summary>
    /// Shared by every row: one Configure call reconfigures all live bars through ConfigChanged.
    /// </summary>
    private static ActionContext? _ctx;
    private static List<DownloadAction> _actions = new();
    private static event EventHandler? ConfigChanged;
    public static void Configure(ActionContext ctx, IEnumerable<DownloadAction> actions)
    {
        // The list is copied, so later changes to the caller's sequence do not reach the bars
        // until Configure runs again.
        _ctx = ctx; _actions = actions.ToList(); ConfigChanged?.Invoke(null, EventArgs.Empty);
    }

    private DownloadItem? _item;
    private PropertyChangedEventHandler? _onItemChanged;
    private readonly StackPanel _host;
    // (action, button) of the currently rebuilt cluster — refreshed in place (no create/destroy
    // churn per property burst), rebuilt only when the action SET changes.
    private readonly List<(DownloadAction Action, Button Button)> _inlineButtons = new();
    /// <summary>
    /// "\0" never equals a joined signature, even the empty one for no visible actions, so the next
    /// Rebuild always builds from scratch.
    /// </summary>
    private string _signature = "\0";
    private readonly EventHandler _onConfigChanged;

    public RowActionBar()
    {
        _host = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 2, VerticalAlignment = VerticalAlignment.Center };
        Content = _host;
        _onConfigChanged = (_, _) => Rebuild();
        // Unsubscribing first keeps a repeated Loaded from subscribing twice; the signature reset
        // forces a full rebuild because config may have changed while unloaded.
        Loaded += (_, _) => { ConfigChanged -= _onConfigChanged; ConfigChanged += _onConfigChanged; AttachItem(); _signature = "\0"; Rebuild(); };
        // The static event would otherwise keep an unloaded bar alive and rebuilding.
        Unloaded += (_, _) => { ConfigChanged -= _onConfigChanged; DetachItem(); };
    }

    private void OnItemChanged(DownloadItem? newItem)
    { DetachItem(); _item = newItem; _signature = "\0"; AttachItem(); Rebuild(); }

    private void AttachItem()
    {
        if (_item is null) return;
        // One handler instance is reused so the -= in DetachItem and AttachItem matches what was
        // added.
        _onItemChanged ??= (_, e) =>
        {
            // Progress bursts change no action's visibility, glyph or tooltip — rebuilding
            // the cluster for them is pure churn.
            if (DownloadItem.IsProgressOnly(e.PropertyName)) return;
            // PropertyChanged may be raised off the UI thread; controls may only be touched on the
            // dispatcher thread.
            if (DispatcherQueue.HasThreadAccess) Rebuild();
            else DispatcherQueue.TryEnqueue(Rebuild);
        };
        _item.PropertyChanged -= _onItemChanged;
        _item.PropertyChanged += _onItemChanged;
    }

    private void DetachItem()
    {
        if (_item is not null && _onItemChanged is not null) _item.PropertyChanged -= _onItemChanged;
    }

    private void Rebuild()
    {
        // With no item or before Configure, the bar is empty and the signature is reset so the
        // next valid state rebuilds.
        if (_item is not DownloadItem item || _ctx is null)
        {
            _host.Children.Clear();
            _inlineButtons.Clear();
            _signature = "\0";
            return;
        }
        // Configured order wins; at most two actions show inline, e.g. four visible actions yield
        // only the first two.
        var visible = _actions.Where(a => ActionCatalog.Get(a).Visibility(item) == Visibility.Visible)
                               .Take(2).ToList();

        // Structural change (a different visible set) → build the cluster once. Otherwise the
        // structure is unchanged and only the live state needs refreshing in place.
        string signature = string.Join(",", visible.Select(a => (int)a));
        if (signature == _signature)
        {
            RefreshInline(item);
            return;
        }
        _signature = signature;

        _host.Children.Clear();
        _inlineButtons.Clear();
        foreach (var a in visible)
        {
            var button = MakeButton(item, a);
            _host.Children.Add(button);
            _inlineButtons.Add((a, button));
        }
    }

    /// <summary>Updates the glyph, toggle visuals and tooltip of the current inline buttons in
    /// place, without tearing the cluster down.</summary>
    private void RefreshInline(DownloadItem item)
    {
        foreach (var (action, button) in _inlineButtons)
        {
            var d = ActionCatalog.Get(action);
            if (button.Content is FontIcon icon)
            {
                icon.Glyph = d.IconFont ? d.Glyph(item) : GlyphMap.Map(d.Glyph(item));
                bool? on = d.ToggleState(item);
                if (on is not null) ToggleVisuals.Apply(button, icon, on.Value);
                else icon.Foreground = d.Brush(item);
            }
            string tip = d.Tooltip(item);
            // Skipping an unchanged tooltip avoids resetting it on every non-progress property
            // change.
            if (ToolTipService.GetToolTip(button) as string != tip)
            {
                ToolTipService.SetToolTip(button, tip);
                AutomationProperties.SetName(button, tip);
            }
        }
    }

    private Button MakeButton(DownloadItem item, DownloadAction action)
    {
        var d = ActionCatalog.Get(action);
        double glyphSize = DensityMetrics.RowActionGlyphSize;
        var icon = d.IconFont ? IconFont.Fa(d.Glyph(item), glyphSize) : IconFont.Segoe(d.Glyph(item), glyphSize);
        var button = new Button
        {
            Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
            Width = DensityMetrics.RowActionButtonSize,
            Height = DensityMetrics.RowActionButtonSize,
            Content = icon,
        };
        bool? isOn = d.ToggleState(item);
        if (isOn is not null) ToggleVisuals.Apply(button, icon, isOn.Value);
        else icon.Foreground = d.Brush(item);
        string tip = d.Tooltip(item);
        ToolTipService.SetToolTip(button, tip);
        // Named for screen readers (keyboard access) — the icon font carries no text of its own.
        AutomationProperties.SetName(button, tip);
        // The context is read at click time, so a later Configure applies to existing buttons.
        button.Click += (_, _) => { if (_ctx is not null) d.Execute(item, _ctx); };
        return button;
    }
}
