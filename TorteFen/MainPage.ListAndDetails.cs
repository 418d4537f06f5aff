using System.Globalization;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using TorteFen.Controls;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.ViewModels;
using TorteFen.Helpers;
using ContentDialogResult = Microsoft.UI.Xaml.Controls.ContentDialogResult;
using StdDataFormats = Windows.ApplicationModel.DataTransfer.StandardDataFormats;
using WinRT.Interop;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>Shows or hides the Incognito chrome.</summary>
    private void ApplyIncognitoVisuals()
    {
        bool on = _settings.IsIncognito;
        IncognitoPill.Visibility = on ? Visibility.Visible : Visibility.Collapsed;

        // While Incognito is engaged its rail item is a filled block with a white icon and label.
        var accent = (Brush)Microsoft.UI.Xaml.Application.Current.Resources["IncognitoAccentBrush"];
        NavIncognito.Background = on ? accent : new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        if (on)
        {
            var white = new SolidColorBrush(Microsoft.UI.Colors.White);
            NavIncognitoIcon.Foreground = white;
            NavIncognitoLabel.Foreground = white;
        }
        else
        {
            // Restore the themed resting tints (Unsetting the override).
            NavIncognitoIcon.Foreground = (Brush)Microsoft.UI.Xaml.Application.Current.Resources["AppIconBrush"];
            NavIncognitoLabel.ClearValue(TextBlock.ForegroundProperty);
        }
        ToolTipService.SetToolTip(NavIncognito, Loc.Get(on ? "Incognito_TooltipOn" : "Incognito_TooltipOff"));
        EmptyGlyph.Glyph = on ? "\uF21B" : "\uF019";
    }

    /// <summary>x:Uid localization for resources the loader can't fill (custom attached props).</summary>
    private static string LocUid(string uid)
    {
        foreach (var key in new[] { uid + "/Text", uid + ".Text" })
        {
            var t = Loc.Get(key);
            if (!string.IsNullOrEmpty(t) && t != key) return t;
        }
        return uid;
    }

    private void OnContentDragOver(object sender, DragEventArgs e)
    {
        if (e.DataView.Contains(StdDataFormats.WebLink) || e.DataView.Contains(StdDataFormats.Text) || e.DataView.Contains(StdDataFormats.StorageItems))
        {
            e.AcceptedOperation = Windows.ApplicationModel.DataTransfer.DataPackageOperation.Copy;
            // Incognito swaps the overlay's glyph and wording and shows the extra tip.
            bool secret = _settings.IsIncognito;
            DropGlyph.Glyph = secret ? "\uF21B" : "\uF019";
            DropTitle.Text = LocUid(secret ? "Drop_IncognitoTitle" : "DropText");
            DropTip.Text = LocUid("Drop_IncognitoTip");
            DropTip.Visibility = secret ? Visibility.Visible : Visibility.Collapsed;
            DropOverlay.Visibility = Visibility.Visible;
        }
    }

    private void OnContentDragLeave(object sender, DragEventArgs e) => DropOverlay.Visibility = Visibility.Collapsed;

    private async Task ShowScheduleDialogAsync(DownloadItem item)
    {
        var current = item.ScheduledStart?.LocalDateTime ?? DateTime.Now.AddHours(1);
        var date = new DatePicker { Header = Loc.Get("Schedule_Date"), Date = current.Date };
        var time = new TimePicker { Header = Loc.Get("Schedule_Time"), Time = current.TimeOfDay };
        var panel = new StackPanel { Spacing = 10, MinWidth = 320 };
        panel.Children.Add(date);
        panel.Children.Add(time);

        var result = await ShowContentAsync(Loc.Get("Schedule_Title"), panel,
            Loc.Get("Schedule_Set"), Loc.Get("Schedule_Clear"), Loc.Get("Common_Cancel"), 380, 340);
        if (result == ContentDialogResult.Primary)
            ViewModel.ScheduleDownload(item, new DateTimeOffset(date.Date.Date + time.Time));
        else if (result == ContentDialogResult.Secondary)
            ViewModel.ScheduleDownload(item, null);
    }

    private void InitializePicker(object picker)
    {
        try { if (_window is not null) InitializeWithWindow.Initialize(picker, WindowNative.GetWindowHandle(_window)); }
        catch { }
    }

    private async Task ShowRenameDialogAsync(DownloadItem item, string? prefill = null)
    {
        var box = new TextBox { Text = prefill ?? item.FileName, PlaceholderText = Loc.Get("Rename_Placeholder"), MinWidth = 380 };
        var result = await ShowContentAsync(Loc.Get("Rename_Title"), box, Loc.Get("Rename_Apply"), null, Loc.Get("Common_Cancel"), 480, 220);
        if (result == ContentDialogResult.Primary && !string.IsNullOrWhiteSpace(box.Text) && box.Text.Trim() != item.FileName)
            await ViewModel.RenameDownloadAsync(item, box.Text.Trim());
    }

    private Task ShowNeedAiAsync(string title) => ShowNoticeAsync(title, Loc.Get("Diag_NeedAi"));

    private async Task SmartRenameAsync(DownloadItem item)
    {
        if (!_llm.IsAvailable) { await ShowNeedAiAsync(Loc.Get("Ctx_SmartRename")); return; }

        var suggested = await new NameSuggester(_llm).SuggestAsync(item.FileName, item.Url);
        await ShowRenameDialogAsync(item, suggested);
    }

    /// <summary>
    /// 1 Hz tick of the footer summary and the window title.
    /// </summary>
    private void StartStatusTicker()
    {
        var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        timer.Tick += (_, _) =>
        {
            int active = 0;
            double speed = 0;
            foreach (var d in ViewModel.Downloads)
                if (d.Status == DownloadStatus.Downloading) { active++; speed += d.BytesPerSecond; }

            StatusBar.Text = active == 0
                ? string.Empty
                : Loc.Get("Status_ActiveSummary", active, DownloadItem.FormatBytes((long)speed));

            if (_window is not null)
            {
                var title = active == 0
                    ? "TorteFen"
                    : $"TorteFen - {active} active, {DownloadItem.FormatBytes((long)speed)}/s";
                if (_settings.IsIncognito) title += " - " + Loc.Get("Incognito_Pill");
                _window.Title = title;
            }

            // Re-evaluates the toolbar buttons as downloads start and stop.
            SyncListToolbar();
        };
        timer.Start();
    }

    /// <summary>
    /// A link or file handed over from outside the app (for example by a second instance);
    /// it is added like any other download and the window is brought forward.
    /// </summary>
    public async Task AddFromExternalAsync(string target)
    {
        if (string.IsNullOrWhiteSpace(target)) return;
        ViewModel.AddDownload(target.Trim());
        _window?.Activate();
        await Task.CompletedTask;
    }

    /// <summary>
    /// A download the companion browser extension offered; the result tells the extension
    /// whether it was added.
    /// </summary>
    public async Task<bool> HandleBrowserJobAsync(DownloadRequest request)
    {
        if (string.IsNullOrWhiteSpace(request.Url)) return false;
        return await ViewModel.AddDownloadAsync(request, true);
    }

    private void OnItemCheckToggled(object sender, RoutedEventArgs e) => UpdateSelectionUi();

    private void OnCardMore(object sender, RoutedEventArgs e)
    {
        if (sender is FrameworkElement button && button.DataContext is DownloadItem d)
            RowCommandFlyout.Build(d, _actionCtx).ShowAt(button);
    }

    /// <summary>
    /// Right-click anywhere on a download, not just the "..." button - same context menu,
    /// shown where the pointer is.
    /// </summary>
    private void OnRowRightTapped(object sender, RightTappedRoutedEventArgs e)
    {
        if (sender is not FrameworkElement fe || fe.DataContext is not DownloadItem d) return;
        RowCommandFlyout.Build(d, _actionCtx).ShowAt(this, new FlyoutShowOptions
        {
            Position = e.GetPosition(this),
        });
    }

    private List<DownloadItem> SelectedDownloads() => ViewModel.VisibleDownloads.Where(d => d.IsSelected).ToList();

    private void OnItemFinishedAttention(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // A failed scan also leaves the scanner's output in the diagnostics log.
        if (e.PropertyName == nameof(DownloadItem.ScanStatus) && sender is DownloadItem scanned && scanned.ScanStatus == ScanState.Failed)
            DesktopCli.Diag("scan failed: " + (AvScanner.LastError ?? "(no scanner output captured)"));

        if (e.PropertyName != nameof(DownloadItem.Status) || sender is not DownloadItem item) return;
        if (item.Status is not (DownloadStatus.Completed or DownloadStatus.ErrorNeedsHuman)) return;
        if (item.Incognito || !_settings.FlashTaskbarOnFinish || App.HasForeground) return;
        (Microsoft.UI.Xaml.Application.Current as App)?.RequestAttention();
    }

    private void UpdateSelectionUi()
    {
        SyncListToolbar();
        SelectionToolbar.SetItems(SelectedDownloads());
    }

    /// <summary>
    /// Places the header buttons the user configured in Options, in their chosen order, and hides
    /// every other one.
    /// </summary>
    private void SyncListToolbar()
    {
        var buttons = new (DownloadAction Action, Microsoft.UI.Xaml.Controls.Button Button)[]
        {
            (DownloadAction.ClearCompleted, ClearButton),
            (DownloadAction.WhenDone,       WhenDoneButton),
            (DownloadAction.PauseAll,       PauseAllButton),
            (DownloadAction.ResumeAll,      ResumeAllButton),
            (DownloadAction.DeleteSelected, DeleteSelectedButton),
            (DownloadAction.CreateTorrent,  CreateTorrentButton),
        };

        var configured = ActionCatalog.Parse(_settings.ToolbarActions)
            .Where(a => a is not (DownloadAction.ClearCompleted or DownloadAction.WhenDone or DownloadAction.PauseAll or DownloadAction.ResumeAll
                or DownloadAction.DeleteSelected or DownloadAction.CreateTorrent))
            .ToList();

        var order = configured.Select(a => (UIElement)ViewModel.For(a).DockButton)
            .Concat(buttons.Where(b => !configured.Contains(b.Action)).Select(b => b.Button))
            .ToList();

        // Only rebuild when the order actually changed - the ticker calls this every second.
        if (!order.SequenceEqual(ListToolbar.Children))
        {
            ListToolbar.Children.Clear();
            foreach (var element in order) ListToolbar.Children.Add(element);
        }

        foreach (var (action, button) in buttons)
            button.Visibility = ActionCatalog.Parse(_settings.ToolbarActions).Contains(action)
                && ToolbarActions.State(action, ViewModel.VisibleDownloads.ToList(), _selectedCategory is not null).Enabled
                    ? Visibility.Visible : Visibility.Collapsed;
    }

    private void OnPauseAllClick(object sender, RoutedEventArgs e) => ViewModel.PauseAllCommand.Execute(null);

    private void OnResumeAllClick(object sender, RoutedEventArgs e) => ViewModel.ResumeAllCommand.Execute(null);

    private void OnDeleteSelectedClick(object sender, RoutedEventArgs e) => ConfirmBatchAsync(SelectedDownloads(), true);

    private void SelectAllVisible()
    {
        foreach (var d in ViewModel.VisibleDownloads) d.IsSelected = true;
        UpdateSelectionUi();
    }

    private void DeselectAllVisible()
    {
        foreach (var d in ViewModel.Downloads) d.IsSelected = false;
        ActiveView.SelectedItem = null;
        UpdateSelectionUi();
    }

    /// <summary>
    /// The selector that shows the downloads in the current view mode.
    /// </summary>
    private Selector ActiveView => _settings.ViewMode == DownloadViewMode.Cards ? DownloadsCards : DownloadsList;

    /// <summary>
    /// Turns the active view's selection changes into <see cref="DownloadItem.IsSelected"/>.
    /// Only the delta is applied: removed items are deselected, added items selected.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender != ActiveView) return;

        foreach (var d in e.RemovedItems.OfType<DownloadItem>()) d.IsSelected = false;
        foreach (var d in e.AddedItems.OfType<DownloadItem>()) d.IsSelected = true;

        UpdateSelectionUi();
    }

    /// <summary>
    /// Double-click opens finished files straight away; everything else goes to the detail pane.
    /// </summary>
    private void OnItemDoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        if ((sender as FrameworkElement)?.DataContext is not DownloadItem item) return;

        if (item.IsCompleted && !item.IsFileMissing)
        {
            ViewModel.OpenFileCommand.Execute(item);
            return;
        }

        OpenDetailPane(item);
    }

    /// <summary>Shows the detail pane for a download.</summary>
    private void OpenDetailPane(DownloadItem item)
    {
        // Only this item stays selected, in the flags as well as in the view.
        foreach (var d in ViewModel.Downloads) d.IsSelected = false;
        item.IsSelected = true;
        ActiveView.SelectedItem = item;
        UpdateSelectionUi();
        DetailsView.Item = item;
        SetOverlayPane(false);

        bool wasClosed = DetailPane.Visibility == Visibility.Collapsed;
        DetailPane.Visibility = Visibility.Visible;
        DetailPaneShadow.Visibility = Visibility.Visible;

        // Opened from closed: slide in like the other panes. Already open and just switching
        // downloads: stay put - nothing slides when the content changes in place.
        if (wasClosed) AnimatePaneIn(DetailPane, fromX: 48);
    }

    /// <summary>
    /// The shared pane entrance. fromX/fromY are where it starts; the opacity fade always
    /// rides along. No-op when animations are off in Options - panes then simply appear.
    /// </summary>
    private void AnimatePaneIn(FrameworkElement pane, double fromX = 0, double fromY = 0)
    {
        if (!_settings.AnimationsEnabled) return;
        try
        {
            var translate = pane.RenderTransform as TranslateTransform;
            if (translate is null) pane.RenderTransform = translate = new TranslateTransform();

            var storyboard = new Microsoft.UI.Xaml.Media.Animation.Storyboard();
            if (fromX != 0) Spring(translate, "X", fromX, 0, storyboard);
            if (fromY != 0) Spring(translate, "Y", fromY, 0, storyboard);
            Spring(pane, "Opacity", 0.0, 1.0, storyboard);
            storyboard.Begin();
        }
        catch
        {
            // Pure chrome - a pane that fails to animate must still show its content.
        }
    }

    private void CloseDetailPane()
    {
        DetailPane.Visibility = Visibility.Collapsed;
        DetailPaneShadow.Visibility = Visibility.Collapsed;
        DetailsView.Item = null;
    }

    private async Task ShowChecksumDialogAsync(DownloadItem item)
    {
        if (string.IsNullOrEmpty(item.DestinationPath) || !File.Exists(item.DestinationPath)) return;

        var expected = new TextBox
        {
            Text = item.ExpectedHash ?? string.Empty,
            PlaceholderText = Loc.Get("Tip_Verify") + " (MD5 / SHA-1 / SHA-256 / SHA-512)",
        };
        expected.MinWidth = 420;

        var panel = new StackPanel();
        panel.Children.Add(expected);
        if (!item.IsCompleted)
            panel.Children.Add(new TextBlock { Text = Loc.Get("Verify_WhenFinished"), TextWrapping = TextWrapping.Wrap, Opacity = 0.8, Margin = new Thickness(0, 10, 0, 0) });

        var result = await ShowContentAsync(Loc.Get("Tip_Verify"), panel, Loc.Get("Detail_Verify"), null,
            Loc.Get("Common_Cancel"), 520, item.IsCompleted ? 220 : 270);
        if (result != ContentDialogResult.Primary) return;

        var hash = ChecksumVerifier.Clean(expected.Text ?? string.Empty);
        if (ChecksumVerifier.DetectAlgorithm(hash) is null) return;

        await ViewModel.VerifyNowAsync(item, hash);
    }

    private async Task SpeedLimitCustomAsync(DownloadItem item)
    {
        var box = new TextBox
        {
            Text = item.SpeedLimitKB > 0 ? item.SpeedLimitKB.ToString(CultureInfo.InvariantCulture) : string.Empty,
            PlaceholderText = "0 = " + Loc.Get("Speed_Unlimited"),
            MinWidth = 220,
        };
        var result = await ShowContentAsync(Loc.Get("Ctx_SpeedLimit") + " (KB/s)", box, Loc.Get("Common_OK"), null, Loc.Get("Common_Cancel"), 380, 200);
        if (result == ContentDialogResult.Primary && int.TryParse(box.Text, out var kb) && kb >= 0)
        {
            item.SpeedLimitKB = kb;
            ViewModel.Persist();
        }
    }

    private async Task DeleteWithConfirmAsync(DownloadItem item)
    {
        if (_settings.ConfirmDelete)
        {
            var (confirmed, dontAskAgain) = await ConfirmAsync(Loc.Get("Confirm_DeleteTitle"), string.Format(Loc.Get("Confirm_DeleteBody"), item.FileName), Loc.Get("Confirm_DeletePrimary"));
            if (dontAskAgain)
            {
                _settings.ConfirmDelete = false;
                _settingsStore.Save(_settings);
            }
            if (!confirmed) return;
        }

        ViewModel.DeleteDownloadCommand.Execute(item);
    }
}
