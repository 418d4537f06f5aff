using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TorteFen.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Theming;
using TorteFen.UI;
using TorteFen.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Windows.System;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    // Runs the trainer's 4-step tour (add → rail → search → rows) exactly
    // once, gated by the settings-Save() mechanism so it can never show
    // twice regardless of when ShowFirstRun finishes.
    private void ShowTrainerIfNew()
    {
        if (_settings.TrainerShown)
        {
            return;
        }
        _settings.TrainerShown = true;
        _settingsStore.Save(_settings);
        TorteFen.Controls.TrainerTips.Run(RootHost, new[]
        {
            new TorteFen.Controls.TrainerTips.Tip(
                AddButton,
                TorteFen.Helpers.Loc.Get("Trainer_AddTitle"),
                TorteFen.Helpers.Loc.Get("Trainer_AddBody")),
            new TorteFen.Controls.TrainerTips.Tip(
                NavDownloads,
                TorteFen.Helpers.Loc.Get("Trainer_RailTitle"),
                TorteFen.Helpers.Loc.Get("Trainer_RailBody")),
            new TorteFen.Controls.TrainerTips.Tip(
                SearchBox,
                TorteFen.Helpers.Loc.Get("Trainer_SearchTitle"),
                TorteFen.Helpers.Loc.Get("Trainer_SearchBody")),
            new TorteFen.Controls.TrainerTips.Tip(
                ListSurface,
                TorteFen.Helpers.Loc.Get("Trainer_RowsTitle"),
                TorteFen.Helpers.Loc.Get("Trainer_RowsBody")),
        });
    }

    // Shows the first-run welcome exactly once (chooses/confirms download
    // folder + appearance), before anything else. Gated the same way
    // ShowTrainerIfNew is: the flag is saved immediately so a crash can't
    // replay it.
    private void ShowFirstRunIfFresh()
    {
        if (_settings.FirstRunShown)
        {
            return;
        }
        _settings.FirstRunShown = true;
        _settingsStore.Save(_settings);
        ShowFirstRun();
    }

    private void ShowFirstRun()
    {
        if (FirstRunHost.Visibility == Visibility.Visible)
        {
            return;
        }
        var view = new TorteFen.Controls.FirstRunView(
            _settings,
            SettingsPlatform())
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Stretch,
        };
        // Snapshot so the completion below rebuilds the view menu only when
        // the welcome pick actually moved the size mode (comfort/compact).
        var densityBefore = _settings.Density;
        view.Completed += () =>
        {
            FirstRunHost.Children.Clear();
            FirstRunHost.Visibility = Visibility.Collapsed;
            // The welcome's theme tiles set Appearance/ThemeColor on the
            // shared _settings; re-sync the page from them.
            ApplyTheme();
            // Same for density: re-apply it (and refresh the View menu,
            // whose checkmark would otherwise still show the old state),
            // but only when the welcome actually moved it.
            if (_settings.Density != densityBefore)
            {
                BuildViewMenu();
                ApplyDensity();
                ResizeForDensity();
            }
            ShowTrainerIfNew();
        };
        FirstRunHost.Children.Add(view);
        FirstRunHost.Visibility = Visibility.Visible;
        DispatcherQueue.TryEnqueue(view.FocusFirst);
    }

    // Registers the page's keyboard shortcuts; each handler returns whether
    // it acted on the key.
    private void SetupShortcuts()
    {
        KeyboardAcceleratorPlacementMode = KeyboardAcceleratorPlacementMode.Hidden;
        RegisterShortcut(VirtualKey.N, VirtualKeyModifiers.Control, () =>
        {
            _ = ShowAddDialogAsync(null);
            return true;
        }, false);
        RegisterShortcut(VirtualKey.C, VirtualKeyModifiers.Control | VirtualKeyModifiers.Shift, () =>
        {
            ViewModel.ClearCompletedCommand.Execute(null);
            return true;
        }, false);
        // 188 is the comma key, which VirtualKey has no named member for.
        RegisterShortcut((VirtualKey)188, VirtualKeyModifiers.Control, () =>
        {
            OnSettingsToggle(this, null!);
            return true;
        }, false);
        RegisterShortcut(VirtualKey.P, VirtualKeyModifiers.Control, () => WithSelection(
            d => d.Status == DownloadStatus.Downloading && d.ShowPauseResume,
            d => ViewModel.TogglePauseCommand.Execute(d)), false);
        RegisterShortcut(VirtualKey.R, VirtualKeyModifiers.Control, () => WithSelection(
            d => d.Status == DownloadStatus.Paused,
            d => ViewModel.TogglePauseCommand.Execute(d)), false);
        RegisterShortcut(VirtualKey.Delete, VirtualKeyModifiers.Control, () =>
        {
            var batch = SelectedDownloads().Where(d => d.CanCancel).ToList();
            if (batch.Count == 0)
            {
                return false;
            }
            _ = ConfirmBatchAsync(batch, false);
            return true;
        }, false);
        RegisterShortcut(VirtualKey.Delete, VirtualKeyModifiers.None, () =>
        {
            var batch = SelectedDownloads().Where(d => d.IsCompleted).ToList();
            if (batch.Count == 0)
            {
                return false;
            }
            _ = ConfirmBatchAsync(batch, true);
            return true;
        }, true);
        RegisterShortcut(VirtualKey.O, VirtualKeyModifiers.Control, () => WithSelection(
            d => d.IsCompleted && !d.IsFileMissing,
            d => ViewModel.OpenFileCommand.Execute(d)), false);
        RegisterShortcut(VirtualKey.E, VirtualKeyModifiers.Control, () => WithSelection(
            d => d.IsCompleted && !d.IsFileMissing,
            d => ViewModel.ShowInFolderCommand.Execute(d)), false);
        RegisterShortcut(VirtualKey.Y, VirtualKeyModifiers.Control, () =>
        {
            var item = SelectedDownloads().FirstOrDefault(d => d.IsCompleted && !d.IsFileMissing);
            if (item == null)
            {
                return false;
            }
            _ = ShowChecksumDialogAsync(item);
            return true;
        }, false);
        RegisterShortcut(VirtualKey.I, VirtualKeyModifiers.Control, () =>
        {
            var item = SelectedDownloads().FirstOrDefault();
            if (item == null)
            {
                return false;
            }
            OpenDetailPane(item);
            return true;
        }, false);
        RegisterShortcut(VirtualKey.A, VirtualKeyModifiers.Control, () =>
        {
            SelectAllVisible();
            return true;
        }, true);
        RegisterShortcut(VirtualKey.Escape, VirtualKeyModifiers.None, OnEscapeShortcut, true);
    }

    // True while the first-run welcome is up.
    private bool SetupIsShowing => FirstRunHost.Visibility == Visibility.Visible;
    private bool IsTextInputFocused()
    {
        var xamlRoot = XamlRoot;
        return xamlRoot != null
            && FocusManager.GetFocusedElement(xamlRoot) is Microsoft.UI.Xaml.Controls.TextBox or AutoSuggestBox or Microsoft.UI.Xaml.Controls.RichEditBox;
    }

    // The icon color mode in effect: tinted themes force "Default" so the
    // chrome keeps its single chosen tint.
    private string EffectiveIconMode =>
        TorteFen.Theming.ThemeCatalog.Chrome(_settings.ThemeColor).Tinted ? "Default" : _settings.IconColorMode;

    private void ApplyTheme()
    {
        RequestedTheme = _settings.Appearance switch
        {
            "Light" => ElementTheme.Light,
            "Dark" => ElementTheme.Dark,
            _ => ElementTheme.Default,
        };
        DesktopAccent.Apply(_settings.UseSystemAccent, _settings.ThemeColor);
        DesktopIcons.Apply(EffectiveIconMode, ActualTheme);
        ApplyChrome();
        // The floating dialog gets an explicit theme; Default maps to Light.
        FloatingDialog.AppTheme = ActualTheme == ElementTheme.Default ? ElementTheme.Light : ActualTheme;
    }

    private void ApplyChrome()
    {
        var c = ThemeCatalog.Chrome(_settings.ThemeColor);
        if (c.Tinted)
        {
            var (top, mid, bottom) = ThemeCatalog.MicaStops(_settings.ThemeColor, ActualTheme == ElementTheme.Dark);
            Background = new Microsoft.UI.Xaml.Media.LinearGradientBrush
            {
                StartPoint = new Windows.Foundation.Point(0, 0),
                EndPoint = new Windows.Foundation.Point(0.35, 1),
                GradientStops =
                {
                    new Microsoft.UI.Xaml.Media.GradientStop { Color = top, Offset = 0 },
                    new Microsoft.UI.Xaml.Media.GradientStop { Color = mid, Offset = 0.55 },
                    new Microsoft.UI.Xaml.Media.GradientStop { Color = bottom, Offset = 1 },
                },
            };
        }
        else
        {
            Background = ThemeBrushFor("ApplicationPageBackgroundThemeBrush");
        }
        var accent = (Microsoft.UI.Xaml.Media.SolidColorBrush)Microsoft.UI.Xaml.Application.Current.Resources["AppIconBrush"];
        SetIcon("ToolbarIconBrush", accent.Color);
        // Glass surfaces: a tinted theme floats the list/detail/overlay as a
        // neutral over the tint (light = translucent white, dark = near-opaque);
        // neutral themes keep Fluent's layered fill.
        Microsoft.UI.Xaml.Media.Brush surface;
        if (c.Tinted)
        {
            surface = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                ActualTheme == ElementTheme.Dark ? Windows.UI.Color.FromArgb(0xDD, 0x2B, 0x2B, 0x2F) : Windows.UI.Color.FromArgb(0x8C, 0xFF, 0xFF, 0xFF));
        }
        else
        {
            surface = ThemeBrushFor("LayerFillColorDefaultBrush");
        }
        ListSurface.Background = surface;
        DetailPane.Background = surface;
        OverlayCard.Background = surface;
        // Status bar and page title fall back to their default foreground.
        StatusBar.ClearValue(Microsoft.UI.Xaml.Controls.TextBlock.ForegroundProperty);
        PageTitle.ClearValue(Microsoft.UI.Xaml.Controls.TextBlock.ForegroundProperty);
    }

    private static void SetIcon(string key, Windows.UI.Color color)
    {
        if (Microsoft.UI.Xaml.Application.Current.Resources[key] is Microsoft.UI.Xaml.Media.SolidColorBrush brush)
        {
            brush.Color = color;
        }
    }

    // Theme-variant brush lookup that reads the merged dictionaries' theme
    // dictionaries directly (Fluent keys its dark dictionary "Default"),
    // falling back to the app-level resource.
    private Microsoft.UI.Xaml.Media.Brush ThemeBrushFor(string key)
    {
        var keyName = ActualTheme == ElementTheme.Dark ? "Default" : "Light";
        foreach (var merged in Microsoft.UI.Xaml.Application.Current.Resources.MergedDictionaries)
        {
            if (merged.ThemeDictionaries.TryGetValue(keyName, out var theme)
                && theme is ResourceDictionary themeDictionary
                && themeDictionary.TryGetValue(key, out var value)
                && value is Microsoft.UI.Xaml.Media.Brush brushValue)
            {
                return brushValue;
            }
        }
        return (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources[key];
    }

    // Menu icon glyphs. Destructive items (Cancel/Delete) use the critical
    // brush so they keep a red tell.
    private static Microsoft.UI.Xaml.Controls.FontIcon Fa(string glyph, bool critical = false)
    {
        var icon = new FontIcon { Glyph = glyph, FontSize = 14 };
        if (critical)
        {
            icon.Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["SystemFillColorCriticalBrush"];
        }
        return icon;
    }

    private static Microsoft.UI.Xaml.Controls.FontIcon? MenuIconFor(string key) => key switch
    {
        "Ctx_CopyLink" => Fa(""),
        "Tip_Open" => Fa(""),
        "Tip_Show" => Fa(""),
        "Tip_Details" => Fa(""),
        "Tip_Preview" => Fa(""),
        "Tip_Retry" => Fa(""),
        "Menu_Rename" => Fa(""),
        "Ctx_EditTags" => Fa(""),
        "Ctx_Diagnose" => Fa(""),
        "Ctx_SmartRename" => Fa(""),
        "Ctx_Summarize" => Fa(""),
        "Ctx_Organize" => Fa(""),
        "Tip_Cancel" => Fa("", critical: true),
        "Tip_Delete" => Fa("", critical: true),
        _ => null,
    };

    // ----- Toolbar -----

    private async void OnAddClick(object sender, RoutedEventArgs e) =>
        await ShowAddDialogAsync(null);

    // Opens the add dialog empty, for callers outside the page.
    public Task ShowAddDialogExternalAsync() => ShowAddDialogAsync(null);

    private async Task ShowAddMirrorDialogAsync(DownloadItem item)
    {
        var box = new TextBox
        {
            PlaceholderText = TorteFen.Helpers.Loc.Get("Add_MirrorPrompt"),
            AcceptsReturn = false,
            MinWidth = 380,
        };
        var error = new InfoBar
        {
            Severity = InfoBarSeverity.Error,
            IsOpen = false,
            IsClosable = false,
            Margin = new Thickness(0, 8, 0, 0),
        };
        var content = new StackPanel { Children = { box, error } };
        var result = await ShowContentAsync(
            TorteFen.Helpers.Loc.Get("Add_Mirror"),
            content,
            TorteFen.Helpers.Loc.Get("Add_Primary"),
            null,
            TorteFen.Helpers.Loc.Get("Common_Cancel"),
            460,
            240,
            () =>
            {
                var rejection = MirrorPolicy.Reject(item, box.Text);
                if (rejection == null)
                {
                    return true;
                }
                error.Message = TorteFen.Helpers.Loc.Get(rejection);
                error.IsOpen = true;
                box.Focus(FocusState.Programmatic);
                return false;
            });
        if (result != ContentDialogResult.Primary)
        {
            return;
        }
        MirrorPolicy.TryAdd(item, box.Text);
        ViewModel.Persist();
    }

    // Adds the entered links (one per line), either as a batch or as one
    // download with mirrors, then tags the newly added items.
    private async Task SubmitAddAsync(TextBox urls, CheckBox mirrorMode, List<string> tags)
    {
        var lines = (urls.Text ?? string.Empty).Split('\n', '\r').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
        if (lines.Count == 0)
        {
            return;
        }
        var before = new HashSet<DownloadItem>(ViewModel.Downloads);
        if (mirrorMode.IsChecked == true)
        {
            await ViewModel.AddWithMirrorsAsync(lines[0], lines.Skip(1));
        }
        else
        {
            await ViewModel.AddBatchAsync(lines);
        }
        if (tags.Count > 0)
        {
            foreach (var item in ViewModel.Downloads.Where(d => !before.Contains(d)).ToList())
            {
                ViewModel.ApplyTags(item, tags);
            }
        }
    }

    // True for a single token that is a magnet link or an absolute
    // http/https/ftp/ftps URL.
    private static bool LooksLikeDownloadLink(string text)
    {
        // A URL is a single contiguous token — any interior whitespace means
        // this is prose that happens to start with a scheme (a chat message,
        // a copied sentence), which should not be treated as a download link.
        foreach (var c in text)
        {
            if (char.IsWhiteSpace(c))
            {
                return false;
            }
        }
        if (text.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        return Uri.TryCreate(text, UriKind.Absolute, out var uri)
               && uri.Scheme is "http" or "https" or "ftp" or "ftps";
    }

    private void OnSearchChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        ViewModel.ApplySearch(SearchBox.Text);
        SyncRail();
    }

    // ----- Grouped list -----

    // Binds the visible items into the surface for the current view mode.
    // Ungrouped, the list or card grid binds the visible collection directly.
    // Grouped, the list gets group headers spliced into one flat sequence,
    // while cards bind a nested group -> cards shape to the grouped host.
    private void RefreshVisible()
    {
        var visible = ViewModel.VisibleDownloads.ToList();
        EmptyPanel.Visibility = ViewModel.Downloads.Count == 0 ? Visibility.Visible : Visibility.Collapsed;

        var cardsMode = _settings.ViewMode == DownloadViewMode.Cards;
        var grouped = _settings.GroupKey != DownloadGroupKey.None;
        FrameworkElement activeList = cardsMode
            ? (grouped ? DownloadsCardsGrouped : DownloadsCards)
            : DownloadsList;
        DownloadsList.Visibility = ReferenceEquals(activeList, DownloadsList) ? Visibility.Visible : Visibility.Collapsed;
        DownloadsCards.Visibility = ReferenceEquals(activeList, DownloadsCards) ? Visibility.Visible : Visibility.Collapsed;
        DownloadsCardsGrouped.Visibility = ReferenceEquals(activeList, DownloadsCardsGrouped) ? Visibility.Visible : Visibility.Collapsed;

        // Unbind the inactive surfaces first so a view-mode switch never
        // leaves a stale snapshot bound behind the visible one.
        if (!ReferenceEquals(activeList, DownloadsList))
        {
            DownloadsList.ItemsSource = null;
        }
        if (!ReferenceEquals(activeList, DownloadsCards))
        {
            DownloadsCards.ItemsSource = null;
        }
        if (!ReferenceEquals(activeList, DownloadsCardsGrouped))
        {
            GroupedCardsHost.ItemsSource = null;
        }

        if (!grouped)
        {
            var listView = cardsMode ? (Microsoft.UI.Xaml.Controls.Primitives.Selector)DownloadsCards : DownloadsList;
            if (!ReferenceEquals(listView.ItemsSource, ViewModel.VisibleDownloads))
            {
                listView.ItemsSource = ViewModel.VisibleDownloads;
            }
            return;
        }

        var ordered = DownloadSorting.Order(visible, _settings.SortKey, _settings.SortDescending);
        var groups = DownloadSorting.Group(ordered, _settings.GroupKey);
        foreach (var group in groups)
        {
            if (_collapsedGroups.Contains(group.Key))
            {
                group.Collapsed = true;
                group.Items.Clear();
            }
        }
        if (cardsMode)
        {
            GroupedCardsHost.ItemsSource = groups;
        }
        else
        {
            var flat = new List<object>(groups.Count + ordered.Count);
            foreach (var group in groups)
            {
                flat.Add(group);
                foreach (var item in group.Items)
                {
                    flat.Add(item);
                }
            }
            DownloadsList.ItemsSource = flat;
        }
    }

    // Rebuilds the View menu: the Details/Cards layout pick plus the
    // compact density toggle.
    private void BuildViewMenu()
    {
        ViewMenu.Items.Clear();
        foreach (var mode in new[] { DownloadViewMode.Details, DownloadViewMode.Cards })
        {
            var item = new ToggleMenuFlyoutItem
            {
                Text = TorteFen.Helpers.Loc.Get(mode == DownloadViewMode.Cards ? "View_Cards" : "View_Details"),
                Icon = MenuGlyph(mode == DownloadViewMode.Cards ? "\uF00A" : "\uF03A"),
                IsChecked = _settings.ViewMode == mode,
            };
            item.Click += (_, _) => { _settings.ViewMode = mode; _settingsStore.Save(_settings); BuildViewMenu(); RefreshVisible(); SyncRail(); };
            ViewMenu.Items.Add(item);
        }
        ViewMenu.Items.Add(new MenuFlyoutSeparator());
        var compact = new ToggleMenuFlyoutItem
        {
            Text = TorteFen.Helpers.Loc.Get("View_Compact"),
            Icon = MenuGlyph("\uF066"),
            IsChecked = _settings.Density == UiDensity.Compact,
        };
        compact.Click += (_, _) => { _settings.Density = compact.IsChecked ? UiDensity.Compact : UiDensity.Comfort; _settingsStore.Save(_settings); BuildViewMenu(); ApplyDensity(); ResizeForDensity(); };
        ViewMenu.Items.Add(compact);
    }

    private void OnCompactClick(object sender, RoutedEventArgs e)
    {
        // The window button and the menu item are one toggle: flipping it
        // switches density, which re-syncs the button glyph and check state.
        _settings.Density = DensityMetrics.IsCompact ? UiDensity.Comfort : UiDensity.Compact;
        _settingsStore.Save(_settings);
        BuildViewMenu();
        ApplyDensity();
        ResizeForDensity();
    }
}
