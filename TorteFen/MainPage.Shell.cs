/*
 * Builds the main page's navigation shell: a rail whose layout follows the window width, an
 * overlay pane that hosts either the settings view or the feeds view, saved filter views, and
 * confirmation flows for destructive steps. InitRail wires the rail labels, the saved-views rail,
 * the feeds badge and the size handler. SyncRail is the shared re-highlight step that most
 * navigation handlers call last. Rail layout state lives in _railHidden, _railCompact and
 * _railOverlay; CloseRailOverlay restores the docked layout from the first two. Confirmations
 * await either ShowContentAsync or a frosted layer added to RootHost that is removed once the
 * choice resolves.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using TorteFen.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Theming;
using TorteFen.UI;
using WinRT.Interop;

namespace TorteFen;

/// <summary>
/// The page's shell: frame grips, the nav rail (full, compact, hidden with an overlay), the
/// Settings/Feeds overlay pane, saved views, the batch confirmations and the small dialogs
/// the Add dialog and the toolbar share.
/// </summary>
public sealed partial class MainPage
{
    private const double RailFullWidth = 200;
    private const double RailCompactWidth = 56;
    /// <summary>
    /// Below this width the rail shows icons only; below RailHiddenBelow it collapses entirely.
    /// Example: 850 gives the compact rail, 700 the hidden one, and 1200 the full one unless
    /// DensityMetrics.IsCompact forces compact.
    /// </summary>
    private const double RailCompactBelow = 1000;
    private const double RailHiddenBelow = 720;

    /// <summary>The saved view currently applied (null: none).</summary>
    private SavedView? _activeView;

    /// <summary>The category picked in the rail; the rail offers none, so it stays null.</summary>
    private object? _selectedCategory;

    /// <summary>The download engine's queue, as the view model holds it.</summary>
    private DownloadQueue _queue => ViewModel.Queue;

    // ----- Window frame -----

    private void AddGrip(WindowEdge edge, HorizontalAlignment horizontal, VerticalAlignment vertical, double width, double height)
    {
        // The grip is placed through AddFramePiece and also recorded in _frameGrips.
        var grip = new WindowChromeRegion
        {
            Edge = edge,
            HorizontalAlignment = horizontal,
            VerticalAlignment = vertical,
            Width = width,
            Height = height,
        };
        AddFramePiece(grip);
        _frameGrips.Add(grip);
    }

    // ----- Rail -----

    private void InitRail()
    {
        // The labels are filled before the loop below, because the loop copies each label's text
        // into that button's tooltip and automation name.
        NavDownloadsLabel.Text = Loc.Get("DownloadsTab/Header");
        NavFeedsLabel.Text = Loc.Get("Feeds_Header");
        NavIncognitoLabel.Text = Loc.Get("Incognito_Pill");
        NavSettingsLabel.Text = Loc.Get("Settings_TabHeader");
        NavExitLabel.Text = Loc.Get("Jump_Exit");
        foreach (var (button, label) in new[] { (NavDownloads, NavDownloadsLabel), (NavFeeds, NavFeedsLabel), (NavSettings, NavSettingsLabel), (NavExit, NavExitLabel) })
        {
            ToolTipService.SetToolTip(button, label.Text);
            Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(button, label.Text);
        }
        // Incognito is not in the loop, so it gets an automation name but no tooltip.
        Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(NavIncognito, NavIncognitoLabel.Text);

        // The views rail receives callbacks for activating and editing a view; the brush is passed
        // as a lambda, so it is looked up when the rail asks for it rather than here.
        _viewsRail = new SavedViewsRail(NavViewsList, ViewModel, (Style)Resources["RailItemStyle"],
            () => (Brush)Application.Current.Resources["SubtleFillColorSecondaryBrush"],
            ActivateSavedView, EditSavedViewAsync);
        _viewsRail.Rebuild();
        // Any change to the saved-views collection rebuilds and re-highlights the rail, including
        // the in-place replacement that EditSavedViewAsync uses to store an edit.
        ViewModel.SavedViews.CollectionChanged += (_, _) => { _viewsRail.Rebuild(); SyncRail(); };

        var feeds = App.Services.GetRequiredService<RssMonitorService>();
        // Example: 0 hides the badge, 42 shows "42", and 150 shows "99+".
        void Badge(int count)
        {
            FeedsBadge.Visibility = count > 0 ? Visibility.Visible : Visibility.Collapsed;
            FeedsBadgeText.Text = count > 99 ? "99+" : count.ToString();
        }
        Badge(feeds.PendingCount);
        // The count change is queued onto the page's dispatcher before it touches the badge
        // controls.
        feeds.PendingCountChanged += n => DispatcherQueue.TryEnqueue(() => Badge(n));

        // Every size change reruns the mode check; SyncRail then sets the initial highlight once
        // everything is wired.
        SizeChanged += (_, e) => UpdateRailMode(e.NewSize.Width);
        SyncRail();
    }

    /// <summary>Re-highlights the rail: the Downloads entry, the active saved view, Feeds or Settings.</summary>
    private void SyncRail()
    {
        // Returns without effect until InitRail has built _viewsRail.
        if (_viewsRail is null)
        {
            return;
        }
        var overlay = SettingsPane.Visibility == Visibility.Visible;
        // The feeds pane is recognised by reference identity of the hosted content; any other
        // content while the pane is open counts as Settings.
        var feeds = overlay && _feedsView is not null && ReferenceEquals(SettingsHost.Content, _feedsView);
        // A view that was removed from the collection is dropped here, so the rail never
        // highlights an entry it no longer lists.
        if (_activeView is not null && !ViewModel.SavedViews.Contains(_activeView))
        {
            _activeView = null;
        }
        _viewsRail.Active = _activeView;
        _viewsRail.Sync(overlay);
        // With no overlay and an active saved view, none of these three pills shows; the views
        // rail marks the view instead.
        NavDownloadsPill.Visibility = !overlay && _activeView is null ? Visibility.Visible : Visibility.Collapsed;
        NavFeedsPill.Visibility = feeds ? Visibility.Visible : Visibility.Collapsed;
        NavSettingsPill.Visibility = overlay && !feeds ? Visibility.Visible : Visibility.Collapsed;
        SaveViewButton.Content = Loc.Get(_activeView is null ? "Views_Save" : "Views_UpdateActive");
    }

    /// <summary>Full rail on a wide window, icons only on a medium one, hidden behind the toggle on a narrow one.</summary>
    private void UpdateRailMode(double width)
    {
        // A zero width is ignored, which keeps the current mode instead of reading it as a hidden
        // rail.
        if (width <= 0)
        {
            return;
        }
        var hidden = width < RailHiddenBelow;
        // Hidden takes precedence; otherwise compact applies below RailCompactBelow or whenever
        // the density setting is compact.
        var compact = !hidden && (width < RailCompactBelow || DensityMetrics.IsCompact);
        // If neither flag changes, nothing is touched, so resizing within one band does no layout
        // work.
        if (hidden == _railHidden && compact == _railCompact)
        {
            return;
        }
        // The overlay is undone first: it spans three columns and overrides width and background,
        // and that must not persist into the new layout.
        CloseRailOverlay();
        _railHidden = hidden;
        _railCompact = compact;
        RailColumn.Width = new GridLength(hidden ? 0 : compact ? RailCompactWidth : RailFullWidth);
        NavRail.Visibility = hidden ? Visibility.Collapsed : Visibility.Visible;
        SetRailLabels(!compact);
        // The toggle lives in the title strip; a hidden rail needs it even without the custom frame.
        TitleIdentity.Visibility = hidden || X11WindowDress.CustomFrame ? Visibility.Visible : Visibility.Collapsed;
    }

    private void SetRailLabels(bool show)
    {
        var v = show ? Visibility.Visible : Visibility.Collapsed;
        foreach (var label in new[] { NavDownloadsLabel, NavFeedsLabel, NavIncognitoLabel, NavSettingsLabel, NavExitLabel })
        {
            label.Visibility = v;
        }
        NavViewsList.Visibility = v;
    }

    private void OpenRailOverlay()
    {
        _railOverlay = true;
        // While it is an overlay, the rail spans all three columns at full width with an opaque
        // background and sits above the scrim (z-index 51 over 50), so it floats over the content.
        Grid.SetColumnSpan(NavRail, 3);
        NavRail.HorizontalAlignment = HorizontalAlignment.Left;
        NavRail.Width = RailFullWidth;
        NavRail.Background = (Brush)Application.Current.Resources["SolidBackgroundFillColorBaseBrush"];
        Canvas.SetZIndex(RailOverlayScrim, 50);
        Canvas.SetZIndex(NavRail, 51);
        // Labels always show here because the overlay rail always uses the full width.
        SetRailLabels(true);
        RailOverlayScrim.Visibility = Visibility.Visible;
        NavRail.Visibility = Visibility.Visible;
        AnimatePaneIn(NavRail, fromX: -48);
    }

    private void CloseRailOverlay()
    {
        // Closing is a no-op unless the overlay is open, so callers can call it unconditionally.
        if (!_railOverlay)
        {
            return;
        }
        _railOverlay = false;
        RailOverlayScrim.Visibility = Visibility.Collapsed;
        Grid.SetColumnSpan(NavRail, 1);
        // ClearValue drops the local values set by OpenRailOverlay, so whatever the markup or
        // style provides takes effect again.
        NavRail.ClearValue(FrameworkElement.HorizontalAlignmentProperty);
        NavRail.ClearValue(FrameworkElement.WidthProperty);
        NavRail.ClearValue(Panel.BackgroundProperty);
        Canvas.SetZIndex(NavRail, 0);
        // Visibility and labels are restored from the current docked-mode flags.
        NavRail.Visibility = _railHidden ? Visibility.Collapsed : Visibility.Visible;
        SetRailLabels(_railCompact != true);
    }

    private void OnRailToggleClick(object sender, RoutedEventArgs e)
    {
        // On a hidden rail the toggle opens or closes the overlay instead of resizing a column.
        if (_railHidden)
        {
            if (_railOverlay) CloseRailOverlay();
            else OpenRailOverlay();
            return;
        }
        // On a roomy window the toggle switches between the full and the icon rail.
        _railCompact = _railCompact != true;
        // UpdateRailMode compares its computed mode against _railCompact, so a later resize that
        // yields a different value puts the rail back to the width-based mode.
        RailColumn.Width = new GridLength(_railCompact == true ? RailCompactWidth : RailFullWidth);
        SetRailLabels(_railCompact != true);
    }

    private void OnRailScrimTapped(object sender, TappedRoutedEventArgs e) => CloseRailOverlay();

    private void OnNavDownloadsClick(object sender, RoutedEventArgs e)
    {
        CloseRailOverlay();
        SetOverlayPane(false);
        // Filters and the active view are cleared only when one is set, which leaves an unfiltered
        // list untouched.
        if (_activeView is not null || ViewModel.HasActiveFilters)
        {
            _activeView = null;
            ViewModel.ClearFilters();
        }
        SyncRail();
    }

    private void OnNavFeedsClick(object sender, RoutedEventArgs e)
    {
        CloseRailOverlay();
        // A second click on Feeds while the feeds pane shows closes the pane.
        if (SettingsPane.Visibility == Visibility.Visible && _feedsView is not null && ReferenceEquals(SettingsHost.Content, _feedsView))
        {
            SetOverlayPane(false);
            return;
        }
        // The feeds view is built once and reused; its command bar is detached once and then
        // hosted in OverlayCommandHost while the pane shows feeds.
        if (_feedsView is null)
        {
            _feedsView = new FeedsView(App.Services.GetRequiredService<RssMonitorService>(), SettingsPlatform(), _settings);
            _feedsCommandBar = _feedsView.DetachCommandBar();
        }
        SettingsTitle.Text = Loc.Get("Feeds_Header");
        SettingsHost.Content = _feedsView;
        OverlayCommandHost.Content = _feedsCommandBar;
        SetOverlayPane(true);
    }

    private UIElement? _feedsCommandBar;

    private void OnNavIncognitoClick(object sender, RoutedEventArgs e) => ToggleIncognito();

    private void OnNavExitClick(object sender, RoutedEventArgs e) => ((App)Application.Current).Quit();

    private void OnClearClick(object sender, RoutedEventArgs e) => ViewModel.ClearCompletedCommand.Execute(null);

    /// <summary>Toggles the Settings pane (the rail entry and Ctrl+,).</summary>
    private void OnSettingsToggle(object sender, RoutedEventArgs e)
    {
        CloseRailOverlay();
        // The Settings entry counts as showing when the pane is open and empty or holds the
        // settings view. So clicking Settings while Feeds is open switches to Settings instead of
        // closing the pane.
        var showingSettings = SettingsPane.Visibility == Visibility.Visible
            && (SettingsHost.Content is null || (_settingsView is not null && ReferenceEquals(SettingsHost.Content, _settingsView)));
        if (showingSettings)
        {
            SetOverlayPane(false);
            return;
        }
        _settingsView ??= new SettingsView(_settings, SettingsPlatform(), _llm, _logins);
        SettingsTitle.Text = Loc.Get("Settings_TabHeader");
        SettingsHost.Content = _settingsView;
        // Settings has no command bar, so the one left by Feeds is cleared.
        OverlayCommandHost.Content = null;
        SetOverlayPane(true);
    }

    /// <summary>Shows or hides the Settings/Feeds pane over the list (whichever view the host holds).</summary>
    private void SetOverlayPane(bool open)
    {
        // The animation runs only when the pane goes from closed to open, not when it switches
        // between Settings and Feeds.
        var wasOpen = SettingsPane.Visibility == Visibility.Visible;
        SettingsPane.Visibility = open ? Visibility.Visible : Visibility.Collapsed;
        // The list content and the pane are shown alternately, never together.
        ContentRoot.Visibility = open ? Visibility.Collapsed : Visibility.Visible;
        if (open && !wasOpen)
        {
            AnimatePaneIn(SettingsPane, fromY: 24);
        }
        SyncRail();
    }

    /// <summary>The settings platform (pickers, start-up, browser hooks) for this window.</summary>
    private ISettingsPlatform SettingsPlatform()
    {
        // The handle stays 0 when there is no window or the lookup throws; the exception is
        // swallowed.
        nint hwnd = 0;
        try { if (_window is not null) hwnd = WindowNative.GetWindowHandle(_window); } catch { }
        // The platform receives a callback that shows content in a dialog with only a close
        // button, at the size it asks for.
        return new LinuxSettingsPlatform(hwnd, async (title, content, width, height) =>
            await ShowContentAsync(title, content, null, null, Loc.Get("Common_Close"), width, height));
    }

    // ----- Filters and saved views -----

    private MenuFlyoutItemBase FilterItem(string key)
    {
        // The checked state matches the active filter keys case-insensitively.
        var item = new ToggleMenuFlyoutItem
        {
            Text = FilterLabel(key),
            IsChecked = ViewModel.ActiveFilterKeys.Contains(key, StringComparer.OrdinalIgnoreCase),
        };
        item.Click += (_, _) => ToggleFilter(key);
        return item;
    }

    private static string FilterLabel(string key) => new ViewModels.FilterChip(key).Label;

    /// <summary>Saves the current filters as a new view, or updates the active one.</summary>
    private async void OnSaveViewClick(object sender, RoutedEventArgs e)
    {
        // With an active view, the button updates that view (its label reads "Views_UpdateActive",
        // set in SyncRail) instead of asking for a name.
        if (_activeView is not null)
        {
            ViewModel.UpdateSavedView(_activeView);
            SyncRail();
            return;
        }
        var name = new TextBox { Header = Loc.Get("Views_Name"), MinWidth = 320 };
        var icon = new ViewIconPicker();
        var panel = new StackPanel { Spacing = 12, Children = { name, icon } };
        var result = await ShowContentAsync(Loc.Get("Views_Save"), panel, Loc.Get("Views_Save"), null,
            Loc.Get("Common_Cancel"), 420, 360, () => !string.IsNullOrWhiteSpace(name.Text));
        // The name is checked again here, besides the predicate passed to the dialog; a blank or
        // cancelled entry saves nothing.
        if (result != ContentDialogResult.Primary || string.IsNullOrWhiteSpace(name.Text))
        {
            return;
        }
        // ToList copies the active keys, so later filter changes do not alter the saved view's
        // list.
        var view = new SavedView { Name = name.Text.Trim(), Icon = icon.SelectedIcon, Filters = ViewModel.ActiveFilterKeys.ToList() };
        // The view is made active before it is added, so the SyncRail run by CollectionChanged
        // already highlights it.
        _activeView = view;
        ViewModel.SavedViews.Add(view);
        BuildFilterMenu();
        UpdateFilterBar();
        SyncRail();
    }

    private void ActivateSavedView(SavedView view)
    {
        CloseRailOverlay();
        SetOverlayPane(false);
        _activeView = view;
        // The view's filters replace the current ones.
        ViewModel.SetFilters(view.Filters);
        SyncRail();
    }

    /// <summary>Renames a saved view or changes its icon.</summary>
    private async Task EditSavedViewAsync(SavedView view)
    {
        // The editor starts from the view's current name and icon.
        var name = new TextBox { Header = Loc.Get("Views_Name"), Text = view.Name, MinWidth = 320 };
        var icon = new ViewIconPicker(view.Icon);
        var panel = new StackPanel { Spacing = 12, Children = { name, icon } };
        var result = await ShowContentAsync(Loc.Get("Views_Edit"), panel, Loc.Get("Common_OK"), null,
            Loc.Get("Common_Cancel"), 420, 360, () => !string.IsNullOrWhiteSpace(name.Text));
        if (result != ContentDialogResult.Primary)
        {
            return;
        }
        view.Name = name.Text.Trim();
        view.Icon = icon.SelectedIcon;
        // Replacing the entry with itself stores the list and rebuilds the rail.
        var index = ViewModel.SavedViews.IndexOf(view);
        // If the view was removed while the dialog was open, the index is -1 and only the object
        // itself changes.
        if (index >= 0) ViewModel.SavedViews[index] = view;
    }

    // ----- Confirmations -----

    /// <summary>The row actions the rows may show: the configured ones that are per-item actions.</summary>
    private static IEnumerable<DownloadAction> Usable(string rowActionsCsv) =>
        ActionCatalog.Parse(rowActionsCsv).Where(ActionCatalog.All.Contains);

    /// <summary>Asks once for the whole batch, then cancels or deletes each item.</summary>
    private Task ConfirmBatchAsync(List<DownloadItem> items, bool delete) =>
        RunBatchAsync(items, delete,
            count => delete
                ? ConfirmBatchDeleteAsync(count)
                : ConfirmDangerAsync(Loc.Get("Confirm_CancelTitle"), Loc.Get("Confirm_BatchCancelBody", count), Loc.Get("Confirm_CancelPrimary")),
            item =>
            {
                // Each target is sent to the view model's delete or cancel command.
                if (delete) ViewModel.DeleteDownloadCommand.Execute(item);
                else ViewModel.CancelCommand.Execute(item);
            });

    private async Task<bool> ConfirmBatchDeleteAsync(int count)
    {
        // With delete confirmation turned off, a batch delete proceeds without asking.
        if (!_settings.ConfirmDelete)
        {
            return true;
        }
        var (confirmed, dontAskAgain) = await ConfirmAsync(Loc.Get("Confirm_DeleteTitle"), Loc.Get("Confirm_BatchDeleteBody", count), Loc.Get("Confirm_DeletePrimary"));
        // The "don't ask again" choice is saved even when the user declined this delete.
        if (dontAskAgain)
        {
            _settings.ConfirmDelete = false;
            _settingsStore.Save(_settings);
        }
        return confirmed;
    }

    /// <summary>
    /// The batch rule: only the items the action applies to count (a cancel skips what can't be
    /// cancelled); nothing is asked for an empty batch; one "no" leaves every item alone.
    /// Returns how many items were acted on.
    /// </summary>
    internal static async Task<int> RunBatchAsync(IReadOnlyList<DownloadItem> items, bool delete,
        Func<int, Task<bool>> confirm, Action<DownloadItem> act)
    {
        // Distinct removes repeats, so each item is counted and acted on once. Example: cancelling
        // [a, b, a] where b cannot be cancelled gives targets [a] and confirm(1).
        var targets = items.Where(i => delete || i.CanCancel).Distinct().ToList();
        // The confirmation is not shown at all for an empty target list.
        if (targets.Count == 0 || !await confirm(targets.Count))
        {
            return 0;
        }
        foreach (var item in targets)
        {
            act(item);
        }
        return targets.Count;
    }

    private async Task CancelWithConfirmAsync(DownloadItem item)
    {
        // A single cancel always asks, whatever the settings say.
        if (await ConfirmDangerAsync(Loc.Get("Confirm_CancelTitle"), Loc.Get("Confirm_CancelBody", item.FileName), Loc.Get("Confirm_CancelPrimary")))
        {
            ViewModel.CancelCommand.Execute(item);
        }
    }

    /// <summary>A yes/no for a destructive step; true only for the confirm button.</summary>
    private async Task<bool> ConfirmDangerAsync(string title, string message, string confirmButton)
    {
        var body = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 420 };
        // Only the confirm button yields true; cancel or any other close yields false.
        return await ShowContentAsync(title, body, confirmButton, null, Loc.Get("Common_Cancel"), 460, 220) == ContentDialogResult.Primary;
    }

    /// <summary>
    /// Shows a page-local choice panel over a frosted layer and resolves with the panel's choice
    /// (reported through <paramref name="bindDone"/>); <paramref name="onClosed"/> runs after it closes.
    /// </summary>
    private async Task<bool> ShowFrostedAsync(int layer, Action<Action<bool>> bindDone, Action<Action<bool>> show,
        bool includeFolder = true, string? warning = null, FrameworkElement? panel = null, Func<Task>? onClosed = null, double width = 0)
    {
        // The completion source resolves only once; TrySetResult ignores later reports of a
        // choice.
        var done = new TaskCompletionSource<bool>();
        void Done(bool accepted) => done.TrySetResult(accepted);
        // Done is handed out before the card is built, so the panel can already report its choice.
        bindDone(Done);

        var card = new StackPanel { Spacing = 10 };
        if (!string.IsNullOrEmpty(warning))
        {
            card.Children.Add(new InfoBar { Severity = InfoBarSeverity.Warning, IsOpen = true, IsClosable = false, Message = warning });
        }
        if (includeFolder)
        {
            card.Children.Add(new TextBlock { Text = _settings.DownloadFolder, Opacity = 0.7, TextTrimming = TextTrimming.CharacterEllipsis });
        }
        if (panel is not null)
        {
            card.Children.Add(panel);
        }
        // A semi-transparent black layer (alpha 0x80) spans every row and column of RootHost,
        // stacked at the caller's layer.
        var frost = new Grid { Background = new SolidColorBrush(Windows.UI.Color.FromArgb(0x80, 0, 0, 0)) };
        Grid.SetRowSpan(frost, RootHost.RowDefinitions.Count);
        Grid.SetColumnSpan(frost, RootHost.ColumnDefinitions.Count);
        Canvas.SetZIndex(frost, layer);
        // The card width defaults to 460 when no positive width is given.
        frost.Children.Add(new Border
        {
            Width = width > 0 ? width : 460,
            Padding = new Thickness(24, 20, 24, 20),
            CornerRadius = new CornerRadius(8),
            BorderThickness = new Thickness(1),
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Background = (Brush)Application.Current.Resources["SolidBackgroundFillColorBaseBrush"],
            BorderBrush = (Brush)Application.Current.Resources["CardStrokeColorDefaultBrush"],
            Child = card,
        });
        RootHost.Children.Add(frost);
        // The layer is already in the tree when show runs.
        show(Done);
        bool accepted;
        try
        {
            accepted = await done.Task;
        }
        finally
        {
            // The layer is removed in finally, and clearing the card detaches the caller's panel
            // so that panel can be placed elsewhere later.
            RootHost.Children.Remove(frost);
            card.Children.Clear();
        }
        // onClosed runs only after the layer is gone.
        if (onClosed is not null)
        {
            await onClosed();
        }
        return accepted;
    }

    // ----- Add dialog helpers -----

    private static void ApplyMirrorModeHint(CheckBox mirrorMode, TextBlock hint) =>
        hint.Text = Loc.Get(mirrorMode.IsChecked == true ? "Add_MirrorHint" : "Add_BatchHint");

    private void RefreshTagSuggestions(AutoSuggestBox box, List<string> chosen)
    {
        // A null text counts as empty, and an empty query matches every known tag not already
        // chosen.
        var q = (box.Text ?? string.Empty).Trim();
        box.ItemsSource = ViewModel.AllKnownTags()
            .Where(t => !chosen.Contains(t, StringComparer.OrdinalIgnoreCase) && t.Contains(q, StringComparison.OrdinalIgnoreCase))
            .ToList();
    }

    private void TryAddTag(AutoSuggestBox box, List<string> tags, StackPanel chips)
    {
        var tag = (box.Text ?? string.Empty).Trim();
        // Blank input and case-insensitive duplicates are not added; the box is cleared either
        // way.
        if (tag.Length > 0 && !tags.Contains(tag, StringComparer.OrdinalIgnoreCase))
        {
            tags.Add(tag);
        }
        box.Text = string.Empty;
        RenderTagChips(chips, tags);
    }

    private void RenderTagChips(StackPanel chips, List<string> tags)
    {
        chips.Children.Clear();
        foreach (var tag in tags)
        {
            var chip = new TagChip(forRemove: true) { Label = tag };
            // Each chip's click removes its tag and redraws the whole set.
            chip.Click += (_, _) => { tags.Remove(tag); RenderTagChips(chips, tags); };
            chips.Children.Add(chip);
        }
        // The chip row is hidden while there are no tags.
        chips.Visibility = tags.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    // ----- Other -----

    private void OpenPreviewWindow(DownloadItem item)
    {
        // When TryShow returns null, the item opens in the detail pane instead.
        if (PreviewWindow.TryShow(_window, item) is null)
        {
            OpenDetailPane(item);
        }
    }

    /// <summary>Announces a short status message; never throws.</summary>
    private void TrySay(string text)
    {
        // Both the diagnostic line and the notification run in a try; any exception is swallowed.
        try
        {
            DesktopCli.Diag(text);
            Notifier.NotifyInfo("TorteFen", text);
        }
        catch
        {
        }
    }
}
