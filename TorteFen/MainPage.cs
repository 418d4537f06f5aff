using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using TorteFen.ViewModels;
using TorteFen.Helpers;
using TorteFen.Services;
using TorteFen.Services.Browser;
using TorteFen.Models;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    private readonly List<UIElement> _frameGrips = new List<UIElement>();
    private readonly SemaphoreSlim _confirmGate = new SemaphoreSlim(1);
    private readonly HashSet<string> _collapsedGroups = new HashSet<string>();

    public MainPage(Window? window = null)
    {
        _window = window;
        InitializeComponent();
        TorteFen.Theming.OnAccent.ApplyToAccentButton(AddButton);
        InitWindowChrome();
        var services = TorteFen.App.Services;
        UiDispatcher = services.GetRequiredService<IUiDispatcher>();
        _settingsStore = services.GetRequiredService<SettingsStore>();
        _settings = services.GetRequiredService<AppSettings>();
        TorteFen.Theming.DensityMetrics.Current = _settings.Density;
        // Lifetime DesktopWindowXamlSource hosts (first-run wizard, trainer
        // boards, preview, screenshot, choice panels, Settings, Feeds, bug
        // panel, IP guard) are overlaid inside the Page, and auto-size their
        // level to their content — a 3-card wizard board would clamp the whole
        // window to its FloatingSurface min. Each positions itself via top-level
        // popup Window windows, so it owes the app window no constraint
        // contribution at all.
        Loaded += (_, _) => { ApplyWindowLimits(); if (XamlRoot is { } r) r.Changed += (_, _) => { if (r.RasterizationScale != _limitsScale) ApplyWindowLimits(); }; };
        _logins = services.GetRequiredService<SiteLoginStore>();
        _llm = services.GetRequiredService<TorteFen.Services.Llm.LlmService>();
        _watchdog = new UiWatchdog(UiDispatcher);
        _watchdog.Start();
        ViewModel = services.GetRequiredService<MainViewModel>();
        // IDM's capture prompt — one panel carrying both actions, so picking
        // Capture never closes a generic dialog and opens the capture panel after.
        ViewModel.ConfirmDownloadPrompt = (url, name, folder, isTorrent, allowRename, warning) =>
        {
            var box = new States.CaptureConfirmBox();
            box.Build(url, name, folder, allowRename);
            return ShowFrostedAsync(82, o => box.OnDone = o, done => box.Show(done), includeFolder: false,
                warning: warning, panel: box.Root, onClosed: async () =>
                {
                    // The portal is only worth opening when the site is actually
                    // one the user watches. A generic download stays a download.
                    if (!await LoginPortal.OfferIfKnownSiteAsync(url, kind: "capture"))
                    {
                        _window?.Activate();
                    }
                });
        };
        ViewModel.MirrorOfferPrompt = async (running, url) =>
        {
            var body = new StackPanel { Spacing = 8, MinWidth = 380 };
            body.Children.Add(new TextBlock { Text = string.Format(Loc.Get("Mirror_OfferBody"), running.FileName), TextWrapping = TextWrapping.Wrap });
            body.Children.Add(new TextBlock { Text = url, TextWrapping = TextWrapping.Wrap, MaxLines = 3, Opacity = 0.7, FontSize = 12 });
            var result = await ShowContentAsync(title: Loc.Get("Mirror_OfferTitle"), body: body,
                primary: Loc.Get("Mirror_OfferAdd"), secondary: Loc.Get("Mirror_OfferSeparate"), close: Loc.Get("Common_Cancel"),
                width: 460, height: 260);
            return result == ContentDialogResult.Primary ? MirrorOffer.Add
                 : result == ContentDialogResult.Secondary ? MirrorOffer.Separate
                 : MirrorOffer.Cancel;
        };
        // IDM's referer prompt — a page-local choice panel under this very
        // window, never a lifetime dialog's own window. Resolves once Accepted
        // flips, so hand-off stays pending exactly like IDM parks its banner.
        ViewModel.RefererPrompt = (item, referer) =>
        {
            var box = new States.RefererChoiceBox();
            box.Build(item, referer);
            return ShowFrostedAsync(83, o => box.OnDone = o, done => box.Show(done), includeFolder: false,
                panel: box.Root, width: 420);
        };
        // Row-action gates shared with the detail pane. Cancel/Delete go
        // through the confirmation; right-click and the pane therefore act
        // identically.
        _actionCtx = new TorteFen.Helpers.ActionContext
        {
            Vm = ViewModel,
            Cancel = i => CancelWithConfirmAsync(i),
            Delete = i => DeleteWithConfirmAsync(i),
            Rename = i => ShowRenameDialogAsync(i),
            Verify = i => ShowChecksumDialogAsync(i),
            Details = OpenDetailPane,
            Preview = OpenPreviewWindow,
            Schedule = i => ShowScheduleDialogAsync(i),
            AddMirror = i => ShowAddMirrorDialogAsync(i),
            CancelMany = items => ConfirmBatchAsync(new List<DownloadItem>(items), delete: false),
            DeleteMany = items => ConfirmBatchAsync(new List<DownloadItem>(items), delete: true),
            EditTags = i => EditTagsAsync(i),
            Diagnose = i => ShowDiagnosisAsync(i),
            FindMirrors = i => ShowMirrorDiscoveryAsync(i),
            SmartRename = i => SmartRenameAsync(i),
            Summarize = i => ShowSummaryAsync(i),
            Organize = i => OrganizeAsync(i),
            SpeedLimitCustom = i => SpeedLimitCustomAsync(i),
            AiAvailable = () => _llm.IsAvailable,
        };
        TorteFen.Controls.RowActionBar.Configure(_actionCtx, Usable(_settings.RowActions));
        SelectionToolbar.Configure(_actionCtx);
        SelectionToolbar.SetActions(Usable(_settings.RowActions));
        DetailsView.Context = _actionCtx;
        BuildSortMenu();
        BuildViewMenu();
        ToolTipService.SetToolTip(ViewButton, Loc.Get("View_Button"));
        ToolTipService.SetToolTip(CompactButton, Loc.Get("View_Compact"));
        ToolTipService.SetToolTip(RailToggleButton, Loc.Get("Nav_Toggle"));
        AutomationProperties.SetName(RailToggleButton, Loc.Get("Nav_Toggle"));
        AutomationProperties.SetName(CompactButton, Loc.Get("View_Compact"));
        ToolTipService.SetToolTip(CreateTorrentButton, Loc.Get("CreateTorrent_Button"));
        ToolTipService.SetToolTip(PauseAllButton, Loc.Get("Action_PauseAll"));
        ToolTipService.SetToolTip(ResumeAllButton, Loc.Get("Action_ResumeAll"));
        ToolTipService.SetToolTip(DeleteSelectedButton, Loc.Get("Action_DeleteSelected"));
        ToolTipService.SetToolTip(SortButton, Loc.Get("Sort_Button"));
        SyncListToolbar();
        AddButtonLabel.Text = Loc.Get("Label_Add");
        ClearButtonLabel.Text = Loc.Get("Tip_Clear");
        SearchBox.PlaceholderText = Loc.Get("Search_Placeholder");
        SettingsTitle.Text = Loc.Get("Settings_TabHeader");
        PageTitle.Text = Loc.Get("DownloadsTab/Header");
        WhenDoneLabel.Text = Loc.Get("Finish_ToolbarName");
        BuildWhenDoneMenu();
        UpdateFinishSegment();
        InitRail();
        FilterChipsList.ItemsSource = ViewModel.ActiveFilterChips;
        FilterClearAll.Content = Loc.Get("Filter_ClearAll");
        SaveViewButton.Content = Loc.Get("Views_Save");
        ToolTipService.SetToolTip(FilterButton, Loc.Get("Tip_Filters"));
        BuildFilterMenu();
        UpdateFilterBar();
        ViewModel.FiltersChanged += () => { BuildFilterMenu(); UpdateFilterBar(); SyncRail(); };
        ViewModel.VisibleListChanged += RefreshVisible;
        RefreshVisible();
        // Close the detail pane if its item was removed (cancel / clear).
        ViewModel.Downloads.CollectionChanged += (_, _) =>
        {
            var current = DetailsView.Item;
            if (current is not null && !ViewModel.Downloads.Contains(current))
            {
                CloseDetailPane();
            }
        };
        // The pane owns its own close (the ✕ top right).
        DetailsView.CloseRequested += CloseDetailPane;
        StartStatusTicker();
        // Desktop attention for "finished but unseen": subscribe per item,
        // and adopt subscriptions as the bindings list grows.
        foreach (var item in ViewModel.Downloads)
        {
            item.PropertyChanged += OnItemFinishedAttention;
        }
        ViewModel.Downloads.CollectionChanged += (_, e) =>
        {
            if (e.NewItems is not null)
            {
                foreach (DownloadItem i in e.NewItems)
                {
                    i.PropertyChanged += OnItemFinishedAttention;
                }
            }
            if (e.OldItems is not null)
            {
                foreach (DownloadItem i in e.OldItems)
                {
                    i.PropertyChanged -= OnItemFinishedAttention;
                }
            }
        };
        ViewModel.RenameRequested = i => ShowRenameDialogAsync(i);
        // IDM's TaskComplete, desktop-shaped: a countdown confirm the user can
        // abort. Raised by the drain check, but a queue can drain while the
        // window is hidden to the tray or the screen corner — that lands in
        // OnLastWindowClosed's inline countdown, never here.
        ViewModel.QueueDrained += action => DispatcherQueue.TryEnqueue(
            () => ShowFinishCountdownAsync(action));
        ViewModel.PropertyChanged += (_, ev) =>
        {
            if (ev.PropertyName == nameof(MainViewModel.FinishAction))
            {
                DispatcherQueue.TryEnqueue(() => { BuildWhenDoneMenu(); UpdateFinishSegment(); SyncListToolbar(); });
            }
            // Agent control surface: the pill goes live/dark as the MCP Agent
            // reports for itself (LastAgentActivity), on its own track.
            else if (ev.PropertyName == nameof(MainViewModel.LastAgentActivity))
            {
                DispatcherQueue.TryEnqueue(UpdateAgentPill);
            }
        };
        SetupShortcuts();
        ApplyTheme();
        // DWM re-reads the title-bar colours at every activation / caption
        // hover, so rather than patching that from outside (which flickers),
        // reassert our colours from inside the loop: it sees ActualTheme
        // change first-hand and runs inside the message handling itself,
        // where its SetTitleBarColor lands after Windows has already
        // written its own.
        ActualThemeChanged += (_, _) =>
        {
            // The icons encode the theme too (dark glyphs on light).
            DesktopIcons.Apply(EffectiveIconMode, ActualTheme);
            ApplyChrome();
            // Floating dialogs follow the *effective* theme, never "Default":
            // an unresolved theme falls back to Light.
            FloatingDialog.AppTheme = ActualTheme == ElementTheme.Default
                ? ElementTheme.Light
                : ActualTheme;
        };
        // The incognito pill shows while a session is open. The session
        // lives in MainViewModel, which can outlive this page, so the
        // setting it mirrors is the source of truth.
        ApplyIncognitoVisuals();
        UpdateAgentPill();
        EmptyTitle.Text = LocUid("EmptyTitle");
        EmptyHint.Text = LocUid("EmptyHint");
        IncognitoPillText.Text = Loc.Get("Incognito_Pill");
        // Appearance changes (theme / accent / icon colour) live in
        // AppSettings, which outlives this page.
        _settings.PropertyChanged += (_, e) =>
        {
            switch (e.PropertyName)
            {
                case nameof(AppSettings.Appearance):
                case nameof(AppSettings.ThemeColor):
                case nameof(AppSettings.IconColorMode):
                case nameof(AppSettings.UseSystemAccent):
                    DispatcherQueue.TryEnqueue(ApplyTheme);
                    break;
                case nameof(AppSettings.AgentControlEnabled):
                    DispatcherQueue.TryEnqueue(UpdateAgentPill);
                    break;
                case nameof(AppSettings.ToolbarActions):
                    DispatcherQueue.TryEnqueue(SyncListToolbar);
                    break;
                case nameof(AppSettings.RowActions):
                    DispatcherQueue.TryEnqueue(() =>
                    {
                        if (_actionCtx is { } ctx) TorteFen.Controls.RowActionBar.Configure(ctx, Usable(_settings.RowActions));
                        SelectionToolbar.SetActions(Usable(_settings.RowActions));
                    });
                    break;
                case nameof(AppSettings.KeepRunningOnClose):
                // The two taskbar gestures are one create-or-reconcile question —
                // whichever the user flips, the icon must end up matching the
                // saved settings, not merely be left wherever the other flip put it.
                case nameof(AppSettings.KeepRunningInTaskbar):
                    if (Microsoft.UI.Xaml.Application.Current is App app)
                    {
                        DispatcherQueue.TryEnqueue(() => _ = app.InitTrayAsync());
                    }
                    break;
            }
        };
        // Clipboard watch, checked when focus returns — showing the dialog
        // from the clipboard listener directly lands on the wrong desktop.
        if (_window is not null)
        {
            _window.Activated += OnWindowActivatedCheckClipboard;
        }
        // The desktop accent is watched too: the follower only applies it
        // when its toggle is on.
        DesktopAccentWatcher.Start(() => DispatcherQueue.TryEnqueue(() =>
        {
            if (_settings.UseSystemAccent)
            {
                ApplyTheme();
            }
        }));
        // First-run wizard: one-time setup, safe to retrigger from Settings.
        ShowFirstRunIfFresh();
        // First install: if the wizard didn't claim the page, run the tour once.
        if (FirstRunHost.Visibility != Visibility.Visible)
        {
            ShowTrainerIfNew();
        }
    }
}
