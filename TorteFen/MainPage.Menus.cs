/*
 * Switches the page between compact and comfort density, rebuilds the filter, sort/group and
 * when-done menus, runs the link-picker dialog, and handles paste and search shortcuts, incognito
 * and the agent pill. Density flows from the menu or a debounced width check into _settings,
 * through DensityMetrics.Current, then into the chrome and the re-bound lists. Each menu click
 * writes _settings and saves it through _settingsStore before rebuilding its own menu, so the
 * check marks always reflect the saved values. The link picker fills its rows either at once or
 * from the view model's LinkFilterProgress events.
 */
using System.Runtime.InteropServices;
using TorteFen.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Theming;
using TorteFen.UI;
using TorteFen.ViewModels;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.ApplicationModel.DataTransfer;
using Windows.Graphics;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>
    /// Compact shrinks the window to 700x640 logical pixels converted to physical by the
    /// rasterization scale, so at scale 1.5 that is 1050x960. Comfort restores the remembered or
    /// launch size. Any exception from the window calls is swallowed, so a failed resize leaves the
    /// current size.
    /// </summary>
    private void ResizeForDensity()
    {
        try
        {
            // Without a window there is nothing to resize.
            if (_window?.AppWindow is not { } appWindow)
            {
                return;
            }
            // Falls back to 1.0 while the page has no XamlRoot.
            var scale = XamlRoot?.RasterizationScale ?? 1.0;
            SizeInt32 Scaled(int width, int height) => new()
            {
                Width = (int)Math.Round(width * scale),
                Height = (int)Math.Round(height * scale),
            };
            if (DensityMetrics.IsCompact)
            {
                // The current size is saved before shrinking so that switching back to comfort can
                // return to it.
                _roomySize = appWindow.Size;
                appWindow.Resize(Scaled(700, 640));
            }
            else
            {
                // Restore the remembered size, but never below the wide layout's floor.
                var remembered = _roomySize.Width > 0 ? _roomySize : Scaled(LaunchWidth, LaunchHeight);
                // For example, a remembered width of 900 at scale 1.25 meets a floor of
                // ceil(1000.0) = 1000, so the window comes back 1000 wide with its remembered
                // height.
                var floor = (int)Math.Ceiling(800.0 * scale);
                appWindow.Resize(new SizeInt32 { Width = Math.Max(remembered.Width, floor), Height = remembered.Height });
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Builds a 14-point menu icon from the app's "FileTypeFont" resource for the given glyph.
    /// </summary>
    private static FontIcon MenuGlyph(string glyph) => new()
    {
        FontFamily = (FontFamily)Application.Current.Resources["FileTypeFont"],
        Glyph = glyph,
        FontSize = 14,
    };

    // Trailing-edge debounce so a drag settles once.
    private void ScheduleDensityForWidth()
    {
        // The timer and its Tick handler are created on the first call only, so later calls never
        // stack handlers.
        if (_densityTimer is null)
        {
            _densityTimer = DispatcherQueue.CreateTimer();
            _densityTimer.Interval = TimeSpan.FromMilliseconds(150);
            _densityTimer.IsRepeating = false;
            _densityTimer.Tick += (_, _) => SyncDensityToWidth(ActualWidth);
        }
        // Stopping and starting again resets the 150 ms countdown, so only the last call in a
        // burst fires, and ActualWidth is read at tick time.
        _densityTimer.Stop();
        _densityTimer.Start();
    }

    // Moves the density setting to what the width calls for and persists it.
    private void SyncDensityToWidth(double width)
    {
        // A width of zero or less means the page has not been laid out yet.
        if (width <= 0)
        {
            return;
        }
        var wanted = UiDensityRules.ForWidth(width);
        // An unchanged density skips the save and the rebuild, so repeated ticks at the same width
        // cost nothing.
        if (_settings.Density == wanted)
        {
            return;
        }
        _settings.Density = wanted;
        _settingsStore.Save(_settings);
        // The View menu is rebuilt so its compact check matches the new value. Unlike the menu
        // toggle, this path does not call ResizeForDensity, because here the width itself drove
        // the change.
        BuildViewMenu();
        ApplyDensity();
    }

    private void ApplyDensity()
    {
        // This must be set first, because the chrome sizes and the row templates below read their
        // values from DensityMetrics.
        DensityMetrics.Current = _settings.Density;
        ApplyChromeDensity();

        // Re-binding rebuilds the row templates from the live metrics.
        DownloadsList.ItemsSource = null;
        // Nulling every source forces RefreshVisible to assign a fresh ItemsSource. Its ungrouped
        // path skips the assignment when the same collection is already bound, so without this the
        // rows would keep their old templates.
        DownloadsCards.ItemsSource = null;
        GroupedCardsHost.ItemsSource = null;
        RefreshVisible();
    }

    /// <summary>
    /// Converts the logical minimum window size to physical pixels, rounding up so the limit never
    /// falls below the logical size. For example, 333 at scale 1.5 gives 499.5, which becomes 500.
    /// The scale used is kept in _limitsScale.
    /// </summary>
    private void ApplyWindowLimits()
    {
        // Recorded before applying.
        var scale = _limitsScale = XamlRoot?.RasterizationScale ?? 1;
        int Px(int logical) => (int)Math.Ceiling(logical * scale);

        // Size limits in physical pixels.
        X11WindowDress.SetSizeLimits(Px(DensityMetrics.WindowMinWidth), Px(DensityMetrics.WindowMinHeight), null);
    }

    /// <summary>
    /// Chrome changes run in this order: window limits, text and padding sizes, the compact
    /// button's look, toolbar labels, the status strip, and then the rail.
    /// </summary>
    private void ApplyChromeDensity()
    {
        ApplyWindowLimits();
        PageTitle.FontSize = DensityMetrics.PageTitleSize;
        SettingsTitle.FontSize = DensityMetrics.PageTitleSize;
        DownloadsCards.Padding = DensityMetrics.CardsPadding;
        SearchBox.Width = DensityMetrics.SearchBoxWidth;

        // In compact the button gets the accent brush with a white icon. In comfort it is
        // transparent and the icon's local Foreground is cleared, so the style's colour shows
        // again.
        var compact = DensityMetrics.IsCompact;
        // One assignment per surface: setting Background first and ClearValue after is an
        // order-dependent dance that can land on whichever ran last.
        CompactButton.Background = compact ? (Brush)Application.Current.Resources["AppIconBrush"]
                                           : new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        if (compact)
        {
            CompactButtonIcon.Foreground = new SolidColorBrush(Microsoft.UI.Colors.White);
        }
        else
        {
            CompactButtonIcon.ClearValue(TextBlock.ForegroundProperty);
        }
        ClearButtonLabel.Visibility = DensityMetrics.ShowToolbarLabels ? Visibility.Visible : Visibility.Collapsed;
        SyncStatusStrip();
        // The rail state is reset before the rail update. The update itself waits while
        // ActualWidth is still 0, before the first layout.
        _railCompact = null;
        if (ActualWidth > 0)
        {
            UpdateRailMode(ActualWidth);
        }
    }
    private void SyncStatusStrip()
    {
        // In compact chrome the strip shows only while it hosts something.
        var hasContent = AgentPill.Visibility == Visibility.Visible
            || IncognitoPill.Visibility == Visibility.Visible
            || FinishSegment.Visibility == Visibility.Visible;
        // In comfort the strip is always shown. In compact it shows only while the agent pill, the
        // incognito pill or the finish segment is visible.
        StatusStrip.Visibility = !DensityMetrics.IsCompact || hasContent
            ? Visibility.Visible : Visibility.Collapsed;
    }
    /// <summary>
    /// Rebuilds the filter flyout from FilterCatalog.Keys. A new submenu opens whenever a key's
    /// group differs from the previous key's group, so each group's keys must be listed together in
    /// the catalog to land in one submenu.
    /// </summary>
    private void BuildFilterMenu()
    {
        FilterMenu.Items.Clear();
        var active = new HashSet<string>(ViewModel.ActiveFilterKeys, StringComparer.OrdinalIgnoreCase);

        MenuFlyoutSubItem current = null;
        FilterGroup? currentGroup = null;
        foreach (var key in FilterCatalog.Keys)
        {
            var group = FilterCatalog.GroupOf(key);
            if (current is null || group != currentGroup)
            {
                current = new MenuFlyoutSubItem { Text = FilterGroupLabel(group) };
                FilterMenu.Items.Add(current);
                currentGroup = group;
            }
            current.Items.Add(FilterItem(key));
        }
        var tags = ViewModel.AllKnownTags();
        // The tag submenu is added only when tags exist. Its keys are the tag names prefixed with
        // "tag:".
        if (tags.Count > 0)
        {
            var tagMenu = new MenuFlyoutSubItem { Text = Loc.Get("Filter_Tags") };
            foreach (var tag in tags)
            {
                tagMenu.Items.Add(FilterItem("tag:" + tag));
            }
            FilterMenu.Items.Add(tagMenu);
        }
        FilterMenu.Items.Add(new MenuFlyoutSeparator());
        // The label reads "update" while a saved view is active, matching SaveViewButton in
        // UpdateFilterBar.
        var save = new MenuFlyoutItem { Text = Loc.Get(_activeView is null ? "Views_Save" : "Views_UpdateActive") };
        save.Click += OnSaveViewClick;
        FilterMenu.Items.Add(save);
    }
    /// <summary>
    /// Any group other than Status, Kind or FileType gets the Tags label.
    /// </summary>
    private static string FilterGroupLabel(FilterGroup g) => g switch
    {
        FilterGroup.Status => Loc.Get("Filter_Status"),
        FilterGroup.Kind => Loc.Get("Filter_Kind"),
        FilterGroup.FileType => Loc.Get("Filter_FileType"),
        _ => Loc.Get("Filter_Tags"),
    };
    /// <summary>
    /// Remove returns false when the key was absent, and then the key is added. Matching ignores
    /// case, so toggling "tag:Work" while "tag:work" is active removes it.
    /// </summary>
    private void ToggleFilter(string key)
    {
        // Multi-select + AND: flip this key, keep the rest.
        var set = new HashSet<string>(ViewModel.ActiveFilterKeys, StringComparer.OrdinalIgnoreCase);
        if (!set.Remove(key))
        {
            set.Add(key);
        }
        ViewModel.SetFilters(set);
    }
    private void UpdateFilterBar()
    {
        // This applies the same accent-or-transparent pattern as the compact button, driven by
        // whether any filter is active.
        var on = ViewModel.HasActiveFilters;
        FilterChipsBar.Visibility = on ? Visibility.Visible : Visibility.Collapsed;
        SaveViewButton.Content = Loc.Get(_activeView is null ? "Views_Save" : "Views_UpdateActive");
        FilterButton.Background = on ? (Brush)Application.Current.Resources["AppIconBrush"]
                                     : new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        if (on)
        {
            FilterButtonIcon.Foreground = new SolidColorBrush(Microsoft.UI.Colors.White);
        }
        else
        {
            FilterButtonIcon.ClearValue(TextBlock.ForegroundProperty);
        }
    }
    private void OnFilterChipRemove(object sender, RoutedEventArgs e)
    {
        // The chip comes from the DataContext of the clicked element. Clicks from elements without
        // a FilterChip context are ignored.
        if ((sender as FrameworkElement)?.DataContext is FilterChip chip)
        {
            ViewModel.RemoveFilter(chip.Key);
        }
    }
    private void OnFilterClearAll(object sender, RoutedEventArgs e) => ViewModel.ClearFilters();
    private void OnGroupChevronTapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
    {
        // Toggles the group key in _collapsedGroups. RefreshVisible then empties the Items of
        // every collapsed group, so only the header stays in view.
        if (sender is not FrameworkElement fe || GroupHeaderContext.Resolve(fe.DataContext) is not { } g)
        {
            return;
        }
        if (!_collapsedGroups.Remove(g.Key))
        {
            _collapsedGroups.Add(g.Key);
        }
        RefreshVisible();
    }
    /// <summary>
    /// Each sort key becomes a checkable item. Clicking one saves the key, rebuilds this menu so
    /// the check moves, reapplies the current search text and syncs the rail.
    /// </summary>
    private void BuildSortMenu()
    {
        SortMenu.Items.Clear();
        foreach (var key in DownloadSorting.SortKeys)
        {
            var captured = key;
            var item = new ToggleMenuFlyoutItem { Text = DownloadSorting.Label(key), IsChecked = _settings.SortKey == key };
            item.Click += (_, _) =>
            {
                _settings.SortKey = captured;
                _settingsStore.Save(_settings);
                BuildSortMenu();
                ViewModel.ApplySearch(SearchBox.Text);
                SyncRail();
            };
            SortMenu.Items.Add(item);
        }
        SortMenu.Items.Add(new MenuFlyoutSeparator());
        var descending = new ToggleMenuFlyoutItem
        {
            Text = Loc.Get("Sort_Descending"),
            IsChecked = _settings.SortDescending,
        };
        descending.Click += (_, _) =>
        {
            // The saved flag is flipped instead of reading IsChecked, and the rebuilt menu then
            // shows the new state.
            _settings.SortDescending = !_settings.SortDescending;
            _settingsStore.Save(_settings);
            BuildSortMenu();
            ViewModel.ApplySearch(SearchBox.Text);
            SyncRail();
        };
        SortMenu.Items.Add(descending);

        // Grouping lives in the same flyout as sorting.
        SortMenu.Items.Add(new MenuFlyoutSeparator());
        var groupMenu = new MenuFlyoutSubItem { Text = Loc.Get("Group_Button") };
        foreach (var key in DownloadSorting.GroupKeys)
        {
            var captured = key;
            var item = new ToggleMenuFlyoutItem { Text = DownloadSorting.Label(key), IsChecked = _settings.GroupKey == key };
            item.Click += (_, _) =>
            {
                _settings.GroupKey = captured;
                _settingsStore.Save(_settings);
                // Collapsed keys belong to the previous grouping, so they are cleared. The list is
                // rebuilt with RefreshVisible instead of ApplySearch.
                _collapsedGroups.Clear();
                BuildSortMenu();
                RefreshVisible();
                SyncRail();
            };
            groupMenu.Items.Add(item);
        }
        SortMenu.Items.Add(groupMenu);
    }

    private void OnCreateTorrentClick(object sender, RoutedEventArgs e) => ShowCreateTorrentDialogAsync();
    private void BuildWhenDoneMenu()
    {
        // Each choice pairs the value stored in FinishAction with its localisation key. A click
        // sets FinishAction and does not rebuild the menu here.
        WhenDoneMenu.Items.Clear();
        (string Value, string Key)[] choices =
        {
            ("Nothing", "Finish_Nothing"), ("Sleep", "Finish_Opt_Sleep"),
            ("Hibernate", "Finish_Opt_Hibernate"), ("Shutdown", "Finish_Opt_Shutdown"),
        };
        foreach (var (value, key) in choices)
        {
            var captured = value;
            var item = new ToggleMenuFlyoutItem
            {
                Text = Loc.Get(key),
                IsChecked = ViewModel.FinishAction == captured,
            };
            item.Click += (_, _) => ViewModel.FinishAction = captured;
            WhenDoneMenu.Items.Add(item);
        }
    }
    private void UpdateFinishSegment()
    {
        // The segment is armed for any non-empty value other than "Nothing". Its label key is
        // built from the value, so "Sleep" gives "Finish_Opt_Sleep", the same key the menu uses.
        var armed = ViewModel.FinishAction is { Length: > 0 } f && f != "Nothing";
        FinishSegment.Visibility = armed ? Visibility.Visible : Visibility.Collapsed;
        if (armed)
        {
            FinishSegmentText.Text = Loc.Get("Finish_Opt_" + ViewModel.FinishAction);
        }
    }
    /// <summary>
    /// Clicking the segment reopens the when-done menu, anchored to the segment.
    /// </summary>
    private void OnFinishSegmentClick(object sender, RoutedEventArgs e)
        => WhenDoneMenu.ShowAt(FinishSegment);

    /// Hands extracted links to the picker, vetted by the AI filter when it is on.
    public async Task HandleGrabbedLinksAsync(List<string> urls)
    {
        // An empty list shows no dialog.
        if (urls.Count == 0)
        {
            return;
        }
        await ShowLinkPickerDialogAsync(urls, ViewModel.AiLinkFilterActive);
    }

    private async Task ShowLinkPickerDialogAsync(List<string> urls, bool vetWithAi = false)
    {
        // A second call while a picker or add dialog is open returns without showing anything. The
        // finally block clears the flag even if the dialog throws.
        if (_addDialogOpen)
        {
            return;
        }
        _addDialogOpen = true;
        try
        {
            var checks = new List<CheckBox>();
            // Spacing is the stack's.
            var list = new StackPanel { Spacing = 2 };
            var scroll = new ScrollViewer
            {
                Content = list,
                MaxHeight = 300,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollMode = ScrollMode.Enabled,
            };
            var header = new TextBlock { Opacity = 0.7, TextWrapping = TextWrapping.Wrap };
            // Select-all pushes its state to every row. Populate re-checks it, which re-checks all
            // rows.
            var all = new CheckBox { Content = Loc.Get("LinkPicker_SelectAll"), IsChecked = true, MinWidth = 0 };
            all.Checked += (_, _) => { foreach (var c in checks) c.IsChecked = true; };
            all.Unchecked += (_, _) => { foreach (var c in checks) c.IsChecked = false; };

            // Indeterminate ring plus the word.
            var loading = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 10 };
            loading.Children.Add(new ProgressRing { IsActive = true, Width = 22, Height = 22 });
            loading.Children.Add(new TextBlock { Text = Loc.Get("LinkPicker_Filtering"), VerticalAlignment = VerticalAlignment.Center });

            var content = new StackPanel
            {
                Spacing = 10,
                MinWidth = 460,
            };
            content.Children.Add(header);
            content.Children.Add(loading);
            content.Children.Add(all);
            content.Children.Add(scroll);

            // This tracks the list the rows were built from, so checkbox indexes map back to URLs.
            List<string> current = urls;
            // Set once the dialog returns. The next progress event after that unsubscribes the
            // handler and changes nothing.
            bool closed = false;

            // Replaces all rows with one checked, trimmed, tooltipped checkbox per URL, and
            // updates the count in the header.
            void Populate(List<string> rows)
            {
                list.Children.Clear();
                checks.Clear();
                foreach (var url in rows)
                {
                    var row = new CheckBox { IsChecked = true };
                    row.Content = new TextBlock
                    {
                        Text = url,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                        FontSize = DensityMetrics.MetaSize,
                        Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"],
                    };
                    ToolTipService.SetToolTip(row, url);
                    checks.Add(row);
                    list.Children.Add(row);
                }
                header.Text = Loc.Get("LinkPicker_Found", rows.Count);
                all.Content = Loc.Get("LinkPicker_SelectAll");
                all.IsChecked = true;

                // Nothing to grab: hide the empty list.
                var empty = rows.Count == 0;
                scroll.Visibility = empty ? Visibility.Collapsed : Visibility.Visible;
            }

            // The "reading" phase shows the spinner and hides the list. Any other phase replaces
            // the rows with the given subset, and each such event resets every checkbox to
            // checked.
            void OnFilterProgress(string phase, List<string> subset)
            {
                if (closed)
                {
                    ViewModel.LinkFilterProgress -= OnFilterProgress;
                    return;
                }
                if (phase == "reading")
                {
                    header.Text = Loc.Get("LinkPicker_Filtering");
                    loading.Visibility = Visibility.Visible;
                    all.Visibility = Visibility.Collapsed;
                    scroll.Visibility = Visibility.Collapsed;
                    return;
                }
                loading.Visibility = Visibility.Collapsed;
                all.Visibility = Visibility.Visible;
                current = subset;
                Populate(subset);
            }

            void StartAiFilter()
            {
                ViewModel.LinkFilterProgress += OnFilterProgress;
                // The filter task is not awaited. Its results arrive only through
                // LinkFilterProgress.
                _ = ViewModel.RunLinkFilterAsync();
            }

            // With vetting on, the list stays hidden until the filter reports. With it off, the
            // given URLs are listed at once.
            if (vetWithAi)
            {
                header.Text = Loc.Get("LinkPicker_Filtering");
                loading.Visibility = Visibility.Visible;
                all.Visibility = Visibility.Collapsed;
                scroll.Visibility = Visibility.Collapsed;
                StartAiFilter();
            }
            else
            {
                loading.Visibility = Visibility.Collapsed;
                Populate(urls);
            }

            // No validation callback is passed, so the primary button closes the dialog
            // unconditionally.
            var result = await ShowContentAsync(Loc.Get("LinkPicker_Title"), content, Loc.Get("Add_Primary"), null, Loc.Get("Common_Cancel"), 520, 460, null);
            closed = true;
            if (result != ContentDialogResult.Primary)
            {
                return;
            }

            var picked = new List<string>();
            // Bounded by both lists: the filter can replace them while the dialog is up.
            for (var i = 0; i < checks.Count && i < current.Count; i++)
            {
                if (checks[i].IsChecked == true)
                {
                    picked.Add(current[i]);
                }
            }
            if (picked.Count > 0)
            {
                // Only checked URLs are added, as one batch, and nothing is added when none are
                // checked.
                await ViewModel.AddBatchAsync(picked);
            }
        }
        finally
        {
            _addDialogOpen = false;
        }
    }
    private async void OnPasteAccelerator(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        var xr = XamlRoot;
        // While a text box or suggest box has focus, the event is left unhandled so the box does
        // its own paste.
        if (xr is not null && FocusManager.GetFocusedElement(xr) is TextBox or AutoSuggestBox)
        {
            return;
        }
        args.Handled = true;
        await PasteToAddAsync();
    }
    private void OnSearchAccelerator(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        // Marked handled so the key press goes no further, then focus moves to the search box.
        args.Handled = true;
        SearchBox.Focus(FocusState.Programmatic);
    }
    private void ToggleIncognito()
    {
        // Flips and saves incognito, then refreshes the incognito visuals and the agent pill.
        _settings.IsIncognito = !_settings.IsIncognito;
        _settingsStore.Save(_settings);
        ApplyIncognitoVisuals();
        UpdateAgentPill();
    }
    private void UpdateAgentPill()
    {
        var on = _settings.AgentControlEnabled;
        AgentPill.Visibility = on ? Visibility.Visible : Visibility.Collapsed;
        // A hidden pill returns early, leaving its text and tooltip as they were.
        if (!on)
        {
            return;
        }
        AgentPillText.Text = Loc.Get("Agent_Pill");
        FlashAgentPill();
        // The tooltip shows the last agent activity in local short-time format, or the idle text
        // when there has been none.
        ToolTipService.SetToolTip(AgentPill, ViewModel.LastAgentActivity is { } t
            ? Loc.Get("Agent_PillTipActive", t.ToLocalTime().ToString("t"))
            : Loc.Get("Agent_PillTipIdle"));
    }

    /// Highlights the pill with the attention colours for a few seconds after the agent acts.
    private void FlashAgentPill()
    {
        // Without any recorded agent activity there is nothing to flash.
        if (ViewModel.LastAgentActivity is null)
        {
            return;
        }
        // The timer is created once and reused. Removing the handler before adding it keeps
        // exactly one subscription across repeated calls.
        _agentFlash ??= DispatcherQueue.CreateTimer();
        _agentFlash.Interval = TimeSpan.FromSeconds(3);
        _agentFlash.IsRepeating = false;
        _agentFlash.Tick -= OnAgentFlashElapsed;
        _agentFlash.Tick += OnAgentFlashElapsed;
        AgentPill.Background = (Brush)Application.Current.Resources["SystemFillColorAttentionBrush"];
        var on = (Brush)Application.Current.Resources["TextOnAccentFillColorPrimaryBrush"];
        AgentPillText.Foreground = on;
        AgentPillIcon.Foreground = on;
        _agentFlash.Start();
    }
    private void OnAgentFlashElapsed(DispatcherQueueTimer sender, object args)
    {
        // After the flash, the pill settles on the attention background with attention-coloured
        // text and icon.
        sender.Stop();
        AgentPill.Background = (Brush)Application.Current.Resources["SystemFillColorAttentionBackgroundBrush"];

        var tint = (Brush)Application.Current.Resources["SystemFillColorAttentionBrush"];
        AgentPillText.Foreground = tint;
        AgentPillIcon.Foreground = tint;
    }
}
