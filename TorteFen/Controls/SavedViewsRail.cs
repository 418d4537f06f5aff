/*
 * Renders the view model's saved views as a column of buttons inside a host panel and keeps their
 * highlight, labels and tooltips current. Rebuild empties the host and the row list, drops Active
 * if the view model no longer holds it, then builds one row per saved view. Sync restyles only the
 * rows that exist, so it has to run after Rebuild to reach new rows. Activation and editing go to
 * the injected callbacks, while update and delete call the view model directly.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.ViewModels;
using Windows.System;

namespace TorteFen.Controls;

/// <summary>
/// Builds, syncs and tears down the Saved Views rail and its per-item flyout menus.
/// </summary>
public sealed class SavedViewsRail
{
    /// <summary>
    /// Keeps each view beside the controls Sync restyles, so Sync never searches the visual tree.
    /// </summary>
    private sealed record Row(
        SavedView View, Button Item, Border Pill, TextBlock Label);

    private readonly Panel _host;
    private readonly MainViewModel _viewModel;
    private readonly Style _itemStyle;
    /// <summary>
    /// Called on each Sync pass, so every pass asks for the brush again.
    /// </summary>
    private readonly Func<Brush> _selectedBackground;
    private readonly Action<SavedView> _activate;
    private readonly Func<SavedView, Task> _edit;
    private readonly List<Row> _rows = new();

    public SavedViewsRail(
        Panel host, MainViewModel viewModel, Style itemStyle,
        Func<Brush> selectedBackground, Action<SavedView> activate,
        Func<SavedView, Task> edit)
    {
        _host = host;
        _viewModel = viewModel;
        _itemStyle = itemStyle;
        _selectedBackground = selectedBackground;
        _activate = activate;
        _edit = edit;
    }

    /// <summary>The view the rail currently highlights.</summary>
    public SavedView? Active { get; set; }

    public int Count => _rows.Count;

    public void Rebuild()
    {
        // Every host child is removed, not only earlier rows, so anything else in the host is lost
        // too.
        _host.Children.Clear();
        _rows.Clear();

        // A removed view may still be the highlighted one.
        if (Active is not null && !_viewModel.SavedViews.Contains(Active))
            Active = null;

        // Rows follow the order of SavedViews; highlighting waits for the next Sync.
        foreach (SavedView view in _viewModel.SavedViews)
            _rows.Add(BuildRow(view));
    }

    /// <summary>A <c>*</c> marks a selection the rail flags as active while the filter
    /// no longer matches it.</summary>
    public void Sync(bool suppressed)
    {
        foreach (Row row in _rows)
        {
            // Reference identity: another instance with the same name is not highlighted.
            bool selected = ReferenceEquals(Active, row.View);
            // Suppression hides every highlight, but the marker below still uses the selection;
            // for example, suppressed with Active unmatched gives no pill but the label "Name *".
            ApplyItem(row.Item, row.Pill, !suppressed && selected, _selectedBackground());
            bool drifted = selected && !_viewModel.MatchesSavedView(row.View);
            row.Label.Text = drifted ? $"{row.View.Name} *" : row.View.Name;
            // The tooltip and automation name copy the label, so the marker is also announced by
            // screen readers.
            ToolTipService.SetToolTip(row.Item, row.Label.Text);
            AutomationProperties.SetName(row.Item, row.Label.Text);
        }
    }

    private Row BuildRow(SavedView view)
    {
        var pill = new Border
        {
            Width = 3, Height = 14, CornerRadius = new CornerRadius(2),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
            Visibility = Visibility.Collapsed
        };

        var labelText = new TextBlock
        {
            Text = view.Name, FontSize = 13,
            VerticalAlignment = VerticalAlignment.Center,
            TextTrimming = TextTrimming.CharacterEllipsis
        };
        var content = new StackPanel
        {
            Orientation = Orientation.Horizontal, Spacing = 8,
            Margin = new Thickness(40, 0, 8, 0),
            VerticalAlignment = VerticalAlignment.Center
        };
        content.Children.Add(BuildIcon(view));
        content.Children.Add(labelText);

        // A Grid stacks the pill under the content at the left edge.
        var itemContent = new Grid();
        itemContent.Children.Add(pill);
        itemContent.Children.Add(content);

        var item = new Button { Style = _itemStyle, Height = 30, Content = itemContent };
        // The handler captures the row's own view, so it activates that view whatever Active is.
        item.Click += (_, _) => _activate(view);
        EnableEnterActivation(item);
        ToolTipService.SetToolTip(item, view.Name);

        // A right click builds a fresh flyout every time.
        item.RightTapped += (_, _) => BuildMenu(view).ShowAt(item);
        _host.Children.Add(item);

        return new Row(view, item, pill, labelText);
    }

    /// <summary>An empty icon string falls back to the generic columns glyph.</summary>
    private static FrameworkElement BuildIcon(SavedView view)
    {
        // A null icon falls back too.
        var glyph = string.IsNullOrEmpty(view.Icon) ? "\uF0B0" : view.Icon;
        var icon = new FontIcon
        {
            Glyph = glyph,
            FontFamily = (FontFamily)Application.Current.Resources["FileTypeFont"],
            FontSize = 12,
            Foreground = (Brush)Application.Current.Resources["AppIconBrush"],
            VerticalAlignment = VerticalAlignment.Center
        };
        return icon;
    }

    private MenuFlyout BuildMenu(SavedView view)
    {
        var edit = new MenuFlyoutItem { Text = Loc.Get("Views_Edit") };
        edit.Click += (_, _) => _edit(view);

        var update = new MenuFlyoutItem { Text = Loc.Get("Views_UpdateToCurrent") };
        update.Click += (_, _) => _viewModel.UpdateSavedView(view);

        var delete = new MenuFlyoutItem { Text = Loc.Get("Tip_Delete") };
        // No Rebuild runs here, so the rail refreshes only when its owner rebuilds it.
        delete.Click += (_, _) => _viewModel.RemoveSavedView(view);

        return new MenuFlyout
        {
            Items = { edit, update, new MenuFlyoutSeparator(), delete }
        };
    }

    /// <summary>The rows are real buttons; Enter invokes them like a click.</summary>
    public static void EnableEnterActivation(Button item) =>
        item.KeyDown += (s, e) =>
        {
            // An earlier handler that claimed Enter wins; invoking through the automation peer
            // raises Click as a mouse press would.
            if (!e.Handled && e.Key == VirtualKey.Enter && s is Button b)
            {
                new ButtonAutomationPeer(b).Invoke();
                // Handled stops Enter from travelling further after the click fires.
                e.Handled = true;
            }
        };

    public static void ApplyItem(Control item, Border pill, bool selected, Brush selectedBackground)
    {
        // Each unselected call allocates a fresh transparent brush.
        item.Background = selected ? selectedBackground
            : new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        pill.Background = (Brush)Application.Current.Resources["AppIconBrush"];
        // The pill always gets the icon brush but shows only when selected.
        pill.Visibility = selected ? Visibility.Visible : Visibility.Collapsed;
    }
}
