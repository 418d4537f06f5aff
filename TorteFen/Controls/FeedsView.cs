/*
 * Builds the RSS page in code: a toolbar, one expandable row per feed in RssMonitorService.Feeds,
 * and a review queue built from its Pending collection. Nothing is data-bound. RebuildFeeds and
 * RebuildReview clear their panels and recreate every control whenever the monitor's collections
 * raise CollectionChanged, the monitor raises Changed, or the page loads. Because rows are thrown
 * away on each rebuild, the expanded feed and the state of the inline FeedEditor live in fields
 * that each rebuild reads back. Bulk and destructive actions first go through ConfirmAsync, a
 * dialog whose default button is Cancel, and then call the monitor.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using CommunityToolkit.WinUI.Controls;

namespace TorteFen.Controls;

/// <summary>RSS page: feeds at the top, the review queue below them.</summary>
public sealed class FeedsView : UserControl
{
    /// <summary>
    /// Source of Feeds and Pending for both lists; every change here ends in a rebuild.
    /// </summary>
    private readonly RssMonitorService _monitor;
    private readonly StackPanel _feedList = new() { Spacing = 4 };
    private readonly StackPanel _reviewList = new() { Spacing = 4 };
    /// <summary>
    /// Holds the section title, _reviewList and the bulk action row, so hiding it hides the bulk
    /// buttons as well.
    /// </summary>
    private readonly StackPanel _reviewSection;
    /// <summary>
    /// A single editor instance serves both create and edit; RebuildFeeds places it in _feedList
    /// instead of creating one per row.
    /// </summary>
    private readonly FeedEditor _editor;
    private readonly StackPanel _empty;
    private readonly Grid _header;
    /// <summary>
    /// Panel that currently holds _header; set to null once the host takes the toolbar away.
    /// </summary>
    private StackPanel? _headerHost;
    /// <summary>
    /// Id of the one feed row to render expanded; kept here because rows are recreated on every
    /// rebuild.
    /// </summary>
    private string? _expandedId;
    /// <summary>
    /// Id of the feed being edited, or null when creating a feed or when the editor is closed.
    /// </summary>
    private string? _editingId;
    /// <summary>
    /// Tells "creating" (open with _editingId null) apart from "closed", which _editingId alone
    /// cannot.
    /// </summary>
    private bool _editorOpen;

    public FeedsView(RssMonitorService monitor, TorteFen.UI.ISettingsPlatform? platform = null,
        TorteFen.Models.AppSettings? settings = null)
    {
        _monitor = monitor;
        // Both Saved and Cancelled end in CloseEditor, which collapses the editor and rebuilds the
        // list.
        _editor = new FeedEditor(platform, settings) { Visibility = Visibility.Collapsed };
        _editor.Saved += OnEditorSaved;
        _editor.Cancelled += CloseEditor;

        var add = new Button {
            Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8,
                Children = {
                    new FontIcon { FontFamily = Helpers.IconFont.Family, Glyph = Helpers.GlyphMap.Map("\uE710"), FontSize = 14 },
                    new TextBlock { Text = Loc.Get("Feeds_AddFeed") },
                } },
        };
        add.Click += (_, _) => OpenEditor(null);
        var refresh = IconButton("\uE72C", Loc.Get("Detail_Refresh"));
        // Fire-and-forget: the returned task is discarded, and the list updates through the
        // monitor's events.
        refresh.Click += (_, _) => _ = monitor.RefreshAllAsync();
        if (Application.Current!.Resources.TryGetValue("ToolbarButtonStyle", out var resource) && resource is Style toolbarStyle)
        {
            add.Style = toolbarStyle; refresh.Style = toolbarStyle;
            // A NaN width means automatic, so the Add button fits its icon and label whatever
            // width the shared style sets.
            add.Width = double.NaN; add.Padding = new Thickness(10, 6, 10, 6);
        }
        // The star column pushes Refresh to the right edge, while Add sits left-aligned in the
        // remaining space.
        _header = new Grid { Height = 40 };
        _header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        _header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        Grid.SetColumn(add, 0); Grid.SetColumn(refresh, 1);
        add.HorizontalAlignment = HorizontalAlignment.Left; add.VerticalAlignment = VerticalAlignment.Center;
        refresh.VerticalAlignment = VerticalAlignment.Center;
        _header.Children.Add(add); _header.Children.Add(refresh);

        _empty = EmptyState();
        _reviewSection = new StackPanel { Spacing = 4 };
        _reviewSection.Children.Add(SectionHeader(Loc.Get("Feeds_Review")));
        _reviewSection.Children.Add(_reviewList);

        var actRow = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8,
            Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
        var acceptAll = new Button {
            Content = Loc.Get("Feeds_DownloadAll"),
            Style = (Style)Application.Current.Resources["AccentButtonStyle"],
        };
        // No feed is passed, so the confirmation counts and accepts everything in Pending.
        acceptAll.Click += (_, _) => _ = AcceptAllAsync();
        var dismissAll = new Button { Content = Loc.Get("Feeds_DismissAll") };
        dismissAll.Click += (_, _) => _ = DismissAllAsync();
        actRow.Children.Add(acceptAll);
        actRow.Children.Add(dismissAll);
        _reviewSection.Children.Add(actRow);

        var content = new StackPanel { Spacing = 8 };
        content.Children.Add(_header);
        content.Children.Add(_feedList);
        content.Children.Add(_reviewSection);
        // Records the toolbar's parent so DetachCommandBar knows where to remove it from.
        _headerHost = content;

        var panel = new Grid();
        panel.Children.Add(new ScrollViewer {
            Content = content,
            Padding = new Thickness(16, 12, 16, 20),
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
        });
        // Added after the ScrollViewer in the same grid cell, so the empty state draws on top of
        // it.
        panel.Children.Add(_empty);
        Content = panel;

        // Handlers on the long-lived monitor are removed on Unload. Without this, the service
        // would keep the page alive and rebuild controls that are no longer in the tree. The host
        // keeps this page and shows it again, so Load hooks them back and catches up.
        Loaded += (_, _) =>
        {
            // Removing before adding leaves exactly one subscription per event, even if Loaded
            // fires twice without an Unloaded between.
            _monitor.Feeds.CollectionChanged -= OnFeedsChanged;
            _monitor.Pending.CollectionChanged -= OnPendingChanged;
            _monitor.Changed -= OnPolled;
            _monitor.Feeds.CollectionChanged += OnFeedsChanged;
            _monitor.Pending.CollectionChanged += OnPendingChanged;
            _monitor.Changed += OnPolled;
            RebuildFeeds();
            RebuildReview();
        };
        Unloaded += (_, _) =>
        {
            _monitor.Feeds.CollectionChanged -= OnFeedsChanged;
            _monitor.Pending.CollectionChanged -= OnPendingChanged;
            _monitor.Changed -= OnPolled;
        };
        // Builds content before the page is first loaded; Loaded rebuilds again once it is in the
        // tree.
        RebuildFeeds();
        RebuildReview();
    }

    /// <summary>
    /// Marshals the rebuild onto this control's dispatcher. Polls are skipped while the editor is
    /// open; CloseEditor rebuilds afterwards and picks up any missed status.
    /// </summary>
    private void OnPolled() => DispatcherQueue.TryEnqueue(() => { if (!_editorOpen) RebuildFeeds(); });

    private void OnFeedsChanged(object? sender, NotifyCollectionChangedEventArgs e) => RebuildFeeds();
    private void OnPendingChanged(object? sender, NotifyCollectionChangedEventArgs e) => RebuildReview();

    /// <summary>Takes the toolbar (Add feed / Refresh) off the page and returns it for the host to place.</summary>
    public UIElement DetachCommandBar()
    {
        // On a second call nothing is removed and the same grid is returned again.
        _headerHost?.Children.Remove(_header);
        _headerHost = null;
        return _header;
    }

    /// <summary>
    /// Same as the Add button: opens the editor in create mode.
    /// </summary>
    public void StartAddingFeed() => OpenEditor(null);

    private void OpenEditor(RssFeed? feed)
    {
        // A null feed means create, and a null _editingId puts the form at the top of the list.
        _editingId = feed?.Id;
        _editorOpen = true;
        _editor.Visibility = Visibility.Visible;
        _editor.Open(feed);
        // The rebuild moves the editor into the list and hides the toolbar.
        RebuildFeeds();
    }

    private void CloseEditor()
    {
        _editorOpen = false;
        _editingId = null;
        _editor.Visibility = Visibility.Collapsed;
        // The edited feed's own card returns in the editor's place.
        RebuildFeeds();
    }

    private const string RssGlyph = "\uF09E";

    // ── Feed list ──
    private void RebuildFeeds()
    {
        _feedList.Children.Clear();
        // Shown only with no feeds and the editor closed, so the create form on an empty list is
        // not covered by the overlay.
        _empty.Visibility = _monitor.Feeds.Count == 0 && !_editorOpen ? Visibility.Visible : Visibility.Collapsed;
        // This also applies after DetachCommandBar, since the same grid is hidden wherever the
        // host placed it.
        _header.Visibility = _editorOpen ? Visibility.Collapsed : Visibility.Visible;
        // A lone feed opens automatically whenever nothing is expanded. For example, with one feed
        // the user collapses it, the callback clears _expandedId, and the next rebuild sets it
        // back, so the row reopens.
        if (_expandedId is null && _monitor.Feeds.Count == 1) _expandedId = _monitor.Feeds[0].Id;
        // The create form goes at the top; an edit takes the place of its own card.
        if (_editorOpen && _editingId is null) _feedList.Children.Add(_editor);
        foreach (var feed in _monitor.Feeds)
        {
            // At most one feed matches _editingId, so the editor is added once.
            if (_editorOpen && _editingId == feed.Id) _feedList.Children.Add(_editor);
            else _feedList.Children.Add(FeedRow(feed));
        }
    }

    private UIElement FeedRow(RssFeed feed)
    {
        // Feeds with an error get a warning glyph in the critical brush; the rest get the RSS
        // glyph from FileTypeFont.
        var icon = feed.HasError ? new FontIcon { FontFamily = Helpers.IconFont.Family, Glyph = Helpers.GlyphMap.Map("\uE7BA") }
            : FaIcon(RssGlyph);
        if (feed.HasError) icon.Foreground = Critical;
        var row = new SettingsExpander { Header = feed.DisplayName, Description = feed.StatusLine,
            HeaderIcon = icon, IsExpanded = _expandedId == feed.Id, Content = RowActions(feed) };
        // Track the user's expand state manually so re-renders preserve it.
        row.RegisterPropertyChangedCallback(SettingsExpander.IsExpandedProperty, (s, _) =>
        {
            // Only one Id is stored, so expanding a second row replaces the first at the next
            // rebuild. Collapsing clears the Id only when this row holds it, so collapsing an
            // older row keeps the newer one open.
            if (((SettingsExpander)s).IsExpanded) _expandedId = feed.Id;
            else if (_expandedId == feed.Id) _expandedId = null;
        });

        // No LastChecked means the feed was never checked, which picks the plain "no entries" text
        // over the per-session one.
        if (feed.Recent.Count == 0)
        {
            row.Items.Add(new SettingsCard { Description =
                feed.LastChecked == null ? Loc.Get("Feeds_NoEntries") : Loc.Get("Feeds_NoEntriesSession"),
                Opacity = 0.7, IsTabStop = false });
        }
        else
        {
            // Each group is an Expander that collapses independently; only Waiting opens by default.
            var groups = new StackPanel { Spacing = 4, Margin = new Thickness(0, 4, 0, 4) };
            // Entries in any state outside these three filters appear in no group.
            AddGroup(groups, "Feeds_GroupWaiting", feed.Recent.Where(v => v.State == FeedItemState.Pending).ToList(), open: true);
            AddGroup(groups, "Feeds_GroupTaken", feed.Recent.Where(v => v.State == FeedItemState.Recorded).ToList(), open: false);
            AddGroup(groups, "Feeds_GroupSkipped", feed.Recent.Where(v => v.State is FeedItemState.None or FeedItemState.DetailsMismatch or FeedItemState.Failed).ToList(), open: false);
            // The groups go into ItemsHeader as one panel, not into Items.
            row.ItemsHeader = groups;
        }
        return row;
    }

    private void AddGroup(Panel host, string labelKey, System.Collections.Generic.List<FeedItemView> views, bool open)
    {
        // Empty groups are left out entirely; with no skipped entries, no Skipped expander is
        // shown.
        if (views.Count == 0) return;
        var cards = new StackPanel { Spacing = 4 };
        foreach (var view in views) cards.Children.Add(EntryCard(view));
        // The count is passed as a format argument to the localized label.
        host.Children.Add(new Expander { Header = Loc.Get(labelKey, views.Count.ToString()), IsExpanded = open,
            HorizontalAlignment = HorizontalAlignment.Stretch, HorizontalContentAlignment = HorizontalAlignment.Stretch,
            Content = cards });
    }

    private UIElement RowActions(RssFeed feed)
    {
        var watch = new ToggleSwitch { IsOn = feed.Enabled, MinWidth = 0, OffContent = null, OnContent = null };
        // Writes straight into the feed model and persists it; no rebuild is needed because the
        // switch already shows the new state.
        watch.Toggled += (_, _) => { feed.Enabled = watch.IsOn; _monitor.Save(); };

        var menu = new MenuFlyout();
        menu.Items.Add(MenuItem("\uE72C", Loc.Get("Detail_Refresh"), () => _ = _monitor.RefreshAsync(feed)));
        // Re-scan asks first: every entry runs through the filters again.
        menu.Items.Add(MenuItem("\uE73E", Loc.Get("Feeds_Rescan"), () => _ = RecheckAsync(feed)));
        menu.Items.Add(new MenuFlyoutSeparator());
        // Whether this feed has pending items is checked when the row is built.
        if (_monitor.Pending.Any(p => p.FeedId == feed.Id))
        {
            menu.Items.Add(MenuItem("\uE896", Loc.Get("Feeds_DownloadAll"), () => _ = AcceptAllAsync(feed)));
            menu.Items.Add(new MenuFlyoutSeparator());
        }
        menu.Items.Add(MenuItem("\uE70F", Loc.Get("Feeds_EditFeed"), () => OpenEditor(feed)));
        var del = MenuItem("\uE74D", Loc.Get("Tip_Delete"), () => _ = RemoveAsync(feed));
        del.Foreground = Critical;
        menu.Items.Add(del);
        var more = IconButton("\uE712", Loc.Get("Action_More"));
        more.Flyout = menu;

        return new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4,
            VerticalAlignment = VerticalAlignment.Center, Children = { watch, more } };
    }

    private async Task RemoveAsync(RssFeed feed)
    {
        // Removal happens only if the primary button is chosen.
        if (await ConfirmAsync(Loc.Get("Confirm_RemoveFeedTitle"),
            Loc.Get("Confirm_RemoveFeedBody", feed.DisplayName),
            Loc.Get("Confirm_RemoveFeedPrimary"))) _monitor.RemoveFeed(feed);
    }

    /// <summary>Every entry runs through the filters again, after confirmation.</summary>
    private async Task RecheckAsync(RssFeed feed)
    {
        if (await ConfirmAsync(Loc.Get("Confirm_RescanTitle"), Loc.Get("Feeds_RescanHint"), Loc.Get("Feeds_Rescan")))
            await _monitor.RecheckAllAsync(feed);
    }

    private async Task AcceptAllAsync(RssFeed? feed = null)
    {
        // Counts either the whole queue or this feed's share. For example, with 3 pending of which
        // 2 belong to the feed, total is 2 and the dialog asks about 2.
        var total = feed == null ? _monitor.Pending.Count : _monitor.Pending.Count(p => p.FeedId == feed.Id);
        if (total == 0) return;
        // A single item is accepted without asking; more than one needs confirmation.
        if (total > 1 && !await ConfirmAsync(Loc.Get("Confirm_DownloadAllTitle"),
            Loc.Get("Confirm_DownloadAllBody", total.ToString()),
            Loc.Get("Feeds_DownloadAll"))) return;
        _monitor.AcceptAll(feed);
    }

    private async Task DismissAllAsync()
    {
        // Always counts the whole queue, matching DismissAll(null) below.
        var total = _monitor.Pending.Count;
        if (total == 0) return;
        if (total > 1 && !await ConfirmAsync(Loc.Get("Confirm_DismissAllTitle"),
            Loc.Get("Confirm_DismissAllBody", total.ToString()),
            Loc.Get("Feeds_DismissAll"))) return;
        _monitor.DismissAll(null);
    }

    private async Task<bool> ConfirmAsync(string title, string body, string primary)
    {
        // A ContentDialog needs this control's XamlRoot to know where to show itself. Close as the
        // default button makes Enter cancel.
        var result = await new ContentDialog
        {
            XamlRoot = XamlRoot, Title = title,
            Content = new TextBlock { Text = body, TextWrapping = TextWrapping.Wrap },
            PrimaryButtonText = primary, CloseButtonText = Loc.Get("Common_Cancel"),
            DefaultButton = ContentDialogButton.Close,
        }.ShowAsync();
        // Cancel, Escape or any other outcome counts as no.
        return result == ContentDialogResult.Primary;
    }

    private SettingsCard EntryCard(FeedItemView view)
    {
        var card = new SettingsCard { Header = view.Title,
            Description = string.Join("  ·  ", new[] { view.StateLine, view.SizeLine, view.Item.Categories }
                .Where(s => !string.IsNullOrWhiteSpace(s))),
            HeaderIcon = StateIcon(view.State) };
        // Skipped-by-filter entries are dimmed, while Failed stays at full opacity with its
        // critical icon.
        if (view.State is FeedItemState.None or FeedItemState.DetailsMismatch)
            card.Opacity = 0.6;
        return card;
    }

    /// <summary>
    /// Pending and Recorded share a glyph and a brush; the group they sit in tells them apart.
    /// </summary>
    private static string StateGlyph(FeedItemState state) => state switch
    {
        FeedItemState.Recorded => "\uE896",
        FeedItemState.Pending => "\uE896",
        FeedItemState.Failed => "\uE121",
        FeedItemState.DetailsMismatch => "\uE7BA",
        _ => "\uE711",
    };

    /// <summary>
    /// Null leaves the icon's default foreground in place.
    /// </summary>
    private Brush? StateBrush(FeedItemState state) => state switch
    {
        FeedItemState.Recorded => Accent,
        FeedItemState.Pending => Accent,
        FeedItemState.Failed => Critical,
        _ => null,
    };

    // ── Review queue ──
    private void RebuildReview()
    {
        _reviewList.Children.Clear();
        // The whole section, bulk buttons included, is hidden while the queue is empty.
        _reviewSection.Visibility = _monitor.Pending.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        foreach (var view in _monitor.Pending)
        {
            var accept = new Button { Content = Loc.Get("Feeds_Accept"),
                Style = (Style)Application.Current.Resources["AccentButtonStyle"] };
            // Each handler captures its own view, because a foreach variable is fresh per
            // iteration.
            accept.Click += (_, _) => _monitor.Accept(view);
            var dismiss = IconButton("\uE711", Loc.Get("Feeds_Dismiss"));
            dismiss.Click += (_, _) => _monitor.Dismiss(view);

            var actions = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6,
                Children = { accept, dismiss } };
            _reviewList.Children.Add(new SettingsCard { Header = view.Title,
                Description = string.Join("  ·  ", new[] { view.FeedName, view.SizeLine }
                    .Where(s => !string.IsNullOrWhiteSpace(s))),
                HeaderIcon = new FontIcon { FontFamily = Helpers.IconFont.Family, Glyph = Helpers.GlyphMap.Map("\uE121"), FontSize = 14, Foreground = Accent },
                Content = actions });
        }
    }

    private void OnEditorSaved(RssFeed feed, bool isNew)
    {
        // A new feed is added and marked expanded, so after CloseEditor's rebuild it appears
        // opened. An edited feed is saved and refreshed in the background.
        if (isNew) { _monitor.AddFeed(feed); _expandedId = feed.Id; }
        else { _monitor.Save(); _ = _monitor.RefreshAsync(feed); }
        CloseEditor();
    }

    // ── Helpers ──
    private static Brush Accent => (Brush)Application.Current.Resources["AppIconBrush"];
    private static Brush Critical => (Brush)Application.Current.Resources["CriticalActionBrush"];
    private FontIcon StateIcon(FeedItemState state)
    {
        var icon = new FontIcon
        {
            FontFamily = Helpers.IconFont.Family, Glyph = Helpers.GlyphMap.Map(StateGlyph(state)), FontSize = 14,
        };
        // The foreground is set only when StateBrush gives a brush.
        if (StateBrush(state) is { } brush) icon.Foreground = brush;
        return icon;
    }

    /// <summary>
    /// Unlike the other icons, the glyph is not passed through GlyphMap and uses FileTypeFont
    /// directly.
    /// </summary>
    private static FontIcon FaIcon(string glyph) => new()
    {
        FontFamily = (FontFamily)Application.Current.Resources["FileTypeFont"], Glyph = glyph,
    };
    private static Button IconButton(string glyph, string tooltip)
    {
        var button = new Button { Content = new FontIcon { FontFamily = Helpers.IconFont.Family, Glyph = Helpers.GlyphMap.Map(glyph), FontSize = 15 },
            Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
            VerticalAlignment = VerticalAlignment.Center };
        // The tooltip doubles as the automation name, so the icon-only button still has a name for
        // assistive tools.
        ToolTipService.SetToolTip(button, tooltip);
        AutomationProperties.SetName(button, tooltip);
        return button;
    }

    private static MenuFlyoutItem MenuItem(string glyph, string text, System.Action run)
    {
        var item = new MenuFlyoutItem { Text = text, Icon = new FontIcon { FontFamily = Helpers.IconFont.Family, Glyph = Helpers.GlyphMap.Map(glyph) } };
        // Async actions passed here discard their task, so the click returns at once.
        item.Click += (_, _) => run();
        return item;
    }

    private static TextBlock SectionHeader(string text) => new()
    {
        Text = text, FontSize = 15, FontWeight = FontWeights.SemiBold,
        Margin = new Thickness(0, 16, 0, 2),
    };

    private static StackPanel EmptyState()
    {
        var panel = new StackPanel { Spacing = 6, HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center, IsHitTestVisible = false };
        panel.Children.Add(new FontIcon { FontFamily = (FontFamily)Application.Current.Resources["FileTypeFont"],
             Glyph = RssGlyph, FontSize = 36, Foreground = Accent, HorizontalAlignment = HorizontalAlignment.Center });
        panel.Children.Add(new TextBlock { Text = Loc.Get("Feeds_Empty"), FontSize = 15, FontWeight = FontWeights.SemiBold,
            HorizontalAlignment = HorizontalAlignment.Center });
        panel.Children.Add(new TextBlock { Text = Loc.Get("Feeds_EmptyHint"), Opacity = 0.7, MaxWidth = 340,
            TextAlignment = TextAlignment.Center, TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Center });
        return panel;
    }
}
