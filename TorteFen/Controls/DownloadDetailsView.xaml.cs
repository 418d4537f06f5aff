/*
 * Shows the details of one download in a WinUI control built entirely in code. It has bound text
 * rows, label and value pairs that appear only when relevant, a URL that can expand, and lists of
 * mirrors and tags. Below these sit a speed graph, a block map, and a torrent section with
 * trackers, peers, files and a tools menu. Setting Item moves the change handlers from the old
 * item to the new one, sets it as DataContext for the path bindings, and rebuilds the hand-made
 * lists. Context supplies the view model and owner window handle that the tools menu and tracker
 * remove buttons need. Change notifications reach the UI thread through RunOnUi, with dirty flags
 * merging bursts of collection changes into one rebuild, and Loaded/Unloaded re-attach and detach
 * the item and torrent handlers.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.ViewModels;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System.Collections.Specialized;
using System.ComponentModel;

namespace TorteFen.Controls;

/// <summary>
/// The content is a two-row grid: the header sits in row 0 and a scrolling body in row 1. Every
/// child is created in the constructor, so the fields filled there are set before any other member
/// runs.
/// </summary>
public sealed class DownloadDetailsView : UserControl
{
    /// <summary>
    /// Raised only by the header's close button and carries no arguments. Subscribers decide how
    /// the view is dismissed.
    /// </summary>
    public event Action? CloseRequested;

    /// <summary>
    /// Hides or shows only the header grid (icon, title, close button); the body is unaffected.
    /// Reading returns true only while the header is Visible, so Hidden is never reported.
    /// </summary>
    public bool ShowHeader
    {
        get => _header.Visibility == Visibility.Visible;
        set => _header.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Holds the view model and owner window handle. While it is null, the tools button is hidden,
    /// tracker rows have no remove button, and every tool action returns without doing anything.
    /// </summary>
    ActionContext? _ctx;

    /// <summary>
    /// The setter re-syncs the tools button and rebuilds the trackers. Tracker rows get a third
    /// remove-button column only when a context exists, and RebuildTrackers detects the column
    /// change and recreates the rows.
    /// </summary>
    public ActionContext? Context
    {
        get => _ctx;
        set { _ctx = value; SyncTorrentSection(); RebuildTrackers(); }
    }


    /// <summary>
    /// The item currently shown, which may be null. Handlers that run later copy it into a local
    /// before awaiting, so a change of Item during a dialog does not redirect the action.
    /// </summary>
    DownloadItem? _item;
    readonly StackPanel _tags;

    readonly TextBlock _filesHeader;
    readonly ItemsRepeater _torrentFiles;
    /// <summary>
    /// Both converters are static and shared by every instance of this view and every pooled file
    /// row.
    /// </summary>
    static readonly BoolToVisibilityConverter BoolToVis = new();
    static readonly RgbColorToBrushConverter IconBrush = new();

    readonly Grid _header;
    readonly ThemeBinder _theme;
    /// <summary>
    /// These are assigned by the constructor and BuildUrlRow before anything reads them, hence the
    /// null! initialisers.
    /// </summary>
    TextBlock _scanLabel = null!, _scanValue = null!, _verifyLabel = null!, _verifyValue = null!,
        _adviceLabel = null!, _adviceValue = null!, _connectionsLabel = null!, _connectionsValue = null!;

    TextBlock _urlValue = null!;
    Button _urlExpand = null!;
    TextBlock _mirrorsLabel = null!;
    StackPanel _mirrors = null!;
    /// <summary>
    /// A URL longer than this many characters shows the expand button. For example, 91 characters
    /// shows it and 90 does not.
    /// </summary>
    const int UrlTrimAt = 90;

    /// <summary>
    /// Filled by BuildTorrentSection during construction. The methods that touch them return early
    /// while they are still null.
    /// </summary>
    StackPanel? _torrentPanel;
    StackPanel? _trackersPanel;
    StackPanel? _peersPanel;
    TextBlock? _peersOverflow;
    Button? _torrentTools;

    /// <summary>
    /// Order matters here. The setter detaches from the old item before replacing _item so the
    /// handlers come off the right object. It sets DataContext so the path bindings in this control
    /// resolve against the new item, rebuilds the hand-made sections, and finally resets the URL to
    /// its trimmed form.
    /// </summary>
    public DownloadItem? Item
    {
        get => _item;
        set
        {
            DetachItem();
            _item = value;
            AttachItem();
            DataContext = value;
            _speedGraph.Item = value;
            _blockMap.Item = value;
            RebuildMirrors();
            RebuildTags();
            HookTorrent();
            SyncSecurityRows();
            SetUrlExpanded(false);
        }
    }

    /// <summary>
    /// Each handler is removed before it is added. Calling this from both the Item setter and
    /// Loaded therefore still leaves exactly one subscription per event.
    /// </summary>
    void AttachItem()
    {
        if (_item is null) return;
        _item.PropertyChanged -= _onItemChanged;
        _item.PropertyChanged += _onItemChanged;
        _item.Mirrors.CollectionChanged -= OnMirrorsChanged;
        _item.Mirrors.CollectionChanged += OnMirrorsChanged;
    }

    /// <summary>
    /// Does nothing for a null item. It removes the same delegate instances that AttachItem added.
    /// </summary>
    void DetachItem()
    {
        if (_item is null) return;
        _item.PropertyChanged -= _onItemChanged;
        _item.Mirrors.CollectionChanged -= OnMirrorsChanged;
    }

    /// <summary>
    /// Mirror changes can arrive from any thread that edits the collection, so the rebuild is
    /// routed through RunOnUi.
    /// </summary>
    void OnMirrorsChanged(object? s, NotifyCollectionChangedEventArgs e) =>
        RunOnUi(RebuildMirrors);

    /// <summary>
    /// Kept in a field so the exact delegate that was added can later be removed. A new lambda at
    /// each call could never unsubscribe.
    /// </summary>
    readonly PropertyChangedEventHandler _onItemChanged;
    TorrentDetails? _torrent;
    /// <summary>
    /// Each flag is true while a rebuild of that list is already queued, so further change events
    /// are dropped until it runs.
    /// </summary>
    bool _trackersDirty, _peersDirty, _filesDirty;
    /// <summary>
    /// At most this many peer rows are built. The rest are summarised by the overflow line.
    /// </summary>
    const int PeerRowCap = 80;
    readonly SpeedGraphView _speedGraph = new();
    readonly BlockMapView _blockMap = new();

    public DownloadDetailsView()
    {
        _theme = new(this);
        // Compares property names as strings. Security and connection names re-sync the optional
        // rows, and "Torrent" re-hooks the torrent collections on the UI thread. All other names
        // are ignored because the bindings update themselves.
        _onItemChanged = (_, e) =>
        {
            if (e.PropertyName is "ScanStatus" or "ScanStatusText" or "VerifyStatus" or "VerifiedLine"
                or "ShowConnections" or "IsTorrent" or "HasFailAdvice")
                SyncSecurityRows();
            else if (e.PropertyName == "Torrent") RunOnUi(HookTorrent);
        };
        // Row 0 sizes to the header; row 1 takes the remaining height for the scroller.
        var root = new Grid { Padding = new Thickness(16) };
        root.RowDefinitions.Add(new() { Height = GridLength.Auto });
        root.RowDefinitions.Add(new() { Height = new GridLength(1, GridUnitType.Star) });

        // The columns are icon (auto), title (star, so it takes the spare width and wraps) and
        // close button (auto).
        _header = new Grid { ColumnSpacing = 10, Margin = new Thickness(0, 0, 0, 10) };
        var header = _header;
        header.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        header.ColumnDefinitions.Add(new() { Width = new GridLength(1, GridUnitType.Star) });
        header.ColumnDefinitions.Add(new() { Width = GridLength.Auto });

        var icon = new FontIcon { FontFamily = FileTypeFont, FontSize = 24 };
        icon.Foreground = DownloadItemVisuals.Brush("AppIconBrush");
        icon.VerticalAlignment = VerticalAlignment.Center;
        icon.SetBinding(FontIcon.GlyphProperty, DownloadItemVisuals.Bind(nameof(DownloadItem.IconGlyph)));
        header.Children.Add(icon);
        var title = new TextBlock
        {
            FontWeight = Microsoft.UI.Text.FontWeights.SemiBold,
            FontSize = 15,
            TextWrapping = TextWrapping.Wrap,
            TextTrimming = TextTrimming.CharacterEllipsis,
            VerticalAlignment = VerticalAlignment.Center
        };
        title.SetBinding(TextBlock.TextProperty, DownloadItemVisuals.Bind(nameof(DownloadItem.FileName)));
        Grid.SetColumn(title, 1);
        header.Children.Add(title);
        var close = new Button
        {
            Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
            Content = new FontIcon { FontFamily = FileTypeFont, FontSize = 14, Glyph = "\uF00D" },
            VerticalAlignment = VerticalAlignment.Center
        };
        // The button only raises the event; it does not remove or hide this control itself.
        close.Click += (_, _) => CloseRequested?.Invoke();
        Grid.SetColumn(close, 2);
        header.Children.Add(close);
        root.Children.Add(header);

        // Fixed rows are created with Label/Value and stay visible. Optional pairs are kept in
        // fields so SyncSecurityRows can toggle both halves together.
        var body = new StackPanel { Spacing = 10 };
        body.Children.Add(Label(Loc.Get("Detail_Name")));
        body.Children.Add(Value(nameof(DownloadItem.FileName), wrap: true, selectable: true));
        body.Children.Add(Label(Loc.Get("Detail_Type"), top: 8));
        body.Children.Add(Value(nameof(DownloadItem.ExtensionLabel)));
        body.Children.Add(Value(nameof(DownloadItem.StatusLine), top: 8));
        body.Children.Add(Value(nameof(DownloadItem.SizeLine)));
        body.Children.Add(Value(nameof(DownloadItem.AverageSpeedLine)));
        body.Children.Add(Value(nameof(DownloadItem.ElapsedLine)));

        // The connections pair is shown only when the item's ShowConnections is true.
        _connectionsLabel = Label(Loc.Get("Detail_Connections"), top: 8);
        _connectionsValue = Value(nameof(DownloadItem.ConnectionsLine));
        body.Children.Add(_connectionsLabel);
        body.Children.Add(_connectionsValue);

        _scanLabel = Label(Loc.Get("Detail_Scan"), top: 8);
        _scanValue = Value(nameof(DownloadItem.ScanStatusText));
        body.Children.Add(_scanLabel);
        body.Children.Add(_scanValue);
        _verifyLabel = Label(Loc.Get("Detail_Checksum"), top: 8);
        _verifyValue = Value(nameof(DownloadItem.VerifiedLine));
        body.Children.Add(_verifyLabel);
        body.Children.Add(_verifyValue);
        _adviceLabel = Label(Loc.Get("Detail_WhatToTry"), top: 8);
        _adviceValue = Value(nameof(DownloadItem.FailAdvice));
        body.Children.Add(_adviceLabel);
        body.Children.Add(_adviceValue);

        // The URL row also creates _urlValue and _urlExpand, which SyncSecurityRows and
        // SetUrlExpanded use.
        body.Children.Add(Label(Loc.Get("Detail_Url"), top: 8));
        body.Children.Add(BuildUrlRow());

        // Both start collapsed; RebuildMirrors shows them once the item has at least one mirror.
        _mirrorsLabel = Label(Loc.Get("Detail_Mirrors"), top: 8);
        _mirrorsLabel.Visibility = Visibility.Collapsed;
        body.Children.Add(_mirrorsLabel);
        _mirrors = new StackPanel { Spacing = 2, Visibility = Visibility.Collapsed };
        body.Children.Add(_mirrors);

        body.Children.Add(Label(Loc.Get("Detail_SavedTo"), top: 8));
        body.Children.Add(Value(nameof(DownloadItem.DestinationPath), wrap: true, selectable: true));

        // Tag pills are created by RebuildTags when Item is set; this panel has no subscription of
        // its own.
        _tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
        body.Children.Add(_tags);

        body.Children.Add(_speedGraph);
        body.Children.Add(_blockMap);
        // Must run in the constructor because it assigns the torrent panel fields that
        // SyncTorrentSection, RebuildTrackers and RebuildPeers check.
        body.Children.Add(BuildTorrentSection());
        // The files header and list stay collapsed until RebuildTorrentFiles finds at least one
        // file.
        _filesHeader = Label(Loc.Get("Detail_Files"), top: 8);
        _filesHeader.Visibility = Visibility.Collapsed;
        body.Children.Add(_filesHeader);
        // The ItemsRepeater asks FileRowFactory for a row per file and hands rows back for reuse.
        _torrentFiles = new ItemsRepeater
        {
            Layout = new StackLayout { Spacing = 2 },
            ItemTemplate = new FileRowFactory(),
            Visibility = Visibility.Collapsed
        };
        body.Children.Add(_torrentFiles);

        // Only the body scrolls, so the header stays in place above it.
        var scroll = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = body };
        Grid.SetRow(scroll, 1);
        root.Children.Add(scroll);

        Content = root;
        // Undoes what Unloaded detaches, so a control that leaves and re-enters the visual tree
        // resumes live updates and refreshes its rows.
        Loaded += (_, _) =>
        {
            AttachItem();
            HookTorrent();
            SyncSecurityRows();
            RebuildMirrors();
        };
        // Removes the item and torrent subscriptions while the control is out of the tree.
        Unloaded += (_, _) => { DetachItem(); UnhookTorrent(); };
    }

    /// <summary>
    /// Each optional label and value pair is shown only when there is something to display. A null
    /// item hides everything except the block map, which is hidden only for torrents. The Item
    /// setter resets the URL to its collapsed state, so a newly selected item always starts trimmed.
    /// </summary>
    void SyncSecurityRows()
    {
        // The pair is shown only for a non-empty status text; a null item counts as empty.
        bool scan = !string.IsNullOrEmpty(_item?.ScanStatusText);
        _scanLabel.Visibility = scan ? Visibility.Visible : Visibility.Collapsed;
        _scanValue.Visibility = scan ? Visibility.Visible : Visibility.Collapsed;
        bool verify = !string.IsNullOrEmpty(_item?.VerifyStatusText);
        _verifyLabel.Visibility = verify ? Visibility.Visible : Visibility.Collapsed;
        _verifyValue.Visibility = verify ? Visibility.Visible : Visibility.Collapsed;
        bool advice = _item?.HasFailAdvice == true;
        _adviceLabel.Visibility = advice ? Visibility.Visible : Visibility.Collapsed;
        _adviceValue.Visibility = advice ? Visibility.Visible : Visibility.Collapsed;
        bool conn = _item?.ShowConnections == true;
        _connectionsLabel.Visibility = conn ? Visibility.Visible : Visibility.Collapsed;
        _connectionsValue.Visibility = conn ? Visibility.Visible : Visibility.Collapsed;
        // For a null item, IsTorrent == true is false, so the map stays visible.
        _blockMap.Visibility = _item?.IsTorrent == true ? Visibility.Collapsed : Visibility.Visible;

        // A null item or null URL counts as length 0, which keeps the button hidden.
        _urlExpand.Visibility = (_item?.Url?.Length ?? 0) > UrlTrimAt
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    /// <summary>
    /// Clears the panel and recreates one line per mirror string. Each line cannot wrap and is
    /// ellipsised, so the tooltip carries the full text.
    /// </summary>
    void RebuildMirrors()
    {
        _mirrors.Children.Clear();
        var list = _item?.Mirrors;
        bool any = list is { Count: > 0 };
        _mirrorsLabel.Visibility = any ? Visibility.Visible : Visibility.Collapsed;
        _mirrors.Visibility = any ? Visibility.Visible : Visibility.Collapsed;
        // With no item or an empty list, the label and panel are hidden and nothing is built.
        if (!any) return;
        foreach (var mirror in list!)
        {
            var text = new TextBlock { Text = mirror, FontSize = 12, Opacity = 0.85, IsTextSelectionEnabled = true, TextWrapping = TextWrapping.NoWrap, TextTrimming = TextTrimming.CharacterEllipsis };
            ToolTipService.SetToolTip(text, mirror);
            _mirrors.Children.Add(text);
        }
    }

    /// <summary>
    /// Rebuilds the pills only from the item's current Tags. One brush is shared by every pill.
    /// </summary>
    void RebuildTags()
    {
        _tags.Children.Clear();
        if (_item is null) return;
        // Falls back to a fixed colour when the resource is missing or is not a Color.
        var accent = Application.Current.Resources.TryGetValue("SystemAccentColor", out var res) && res is Windows.UI.Color c
            ? c : Windows.UI.Color.FromArgb(0xFF, 0x8B, 0x5C, 0xF6);
        // Keeps the accent's RGB but uses a low alpha, so the pill is a translucent tint behind
        // the text.
        var brush = new SolidColorBrush(Windows.UI.Color.FromArgb(0x2E, accent.R, accent.G, accent.B));
        foreach (var tag in _item.Tags)
            _tags.Children.Add(new Border
            {
                Background = brush,
                CornerRadius = new CornerRadius(10),
                Padding = new Thickness(8, 1, 8, 2),
                Child = new TextBlock { Text = tag, FontSize = 11 }
            });
    }

    /// <summary>
    /// Gives the repeater an array copy, so later edits to Files reach the view only when
    /// OnFilesChanged calls this again and replaces ItemsSource. When files are null or empty,
    /// ItemsSource becomes null.
    /// </summary>
    void RebuildTorrentFiles()
    {
        var files = _item?.Torrent?.Files;
        bool any = files is { Count: > 0 };
        _filesHeader.Visibility = any ? Visibility.Visible : Visibility.Collapsed;
        _torrentFiles.Visibility = any ? Visibility.Visible : Visibility.Collapsed;
        _torrentFiles.ItemsSource = any ? files!.ToArray() : null;
    }

    /// <summary>
    /// A pool of row grids shared across the files shown by one repeater. A row is built once and
    /// then rebound by swapping its DataContext.
    /// </summary>
    sealed class FileRowFactory : IElementFactoryShim
    {
        readonly Stack<Grid> _pool = new();
        /// <summary>
        /// Built lazily once and shared by every factory. The array order is the PriorityIndex
        /// mapping: 0 skip, 1 low, 2 normal, 3 high.
        /// </summary>
        static string[]? _priorityOptions;

        public UIElement GetElement(Microsoft.UI.Xaml.Controls.ElementFactoryGetArgs args) =>
            GetRow(args.Data);

        public void RecycleElement(Microsoft.UI.Xaml.Controls.ElementFactoryRecycleArgs args) =>
            RecycleRow(args.Element);

        private Grid GetRow(object data)
        {
            // Reuses the most recently recycled row when one exists; otherwise it builds a new
            // one.
            var row = _pool.Count > 0 ? _pool.Pop() : BuildFileRow();
            row.DataContext = data;
            return row;
        }

        private void RecycleRow(UIElement element)
        {
            // Only Grid elements go back into the pool; anything else is dropped.
            if (element is Grid grid)
            {
                // Clearing DataContext stops the pooled row's bindings from pointing at the file
                // it showed last.
                grid.DataContext = null;
                _pool.Push(grid);
            }
        }

        static string[] PriorityOptions => _priorityOptions ??= [
            Loc.Get("Prio_Skip"),
            Loc.Get("Prio_Low"),
            Loc.Get("Prio_Normal"),
            Loc.Get("Prio_High")
        ];

        /// <summary>
        /// Every value in the row comes from bindings on TorrentFileItem properties. A pooled row
        /// therefore shows the right file as soon as its DataContext changes.
        /// </summary>
        static Grid BuildFileRow()
        {
            var row = new Grid { ColumnSpacing = 10, Padding = new Thickness(0, 5, 0, 5) };
            row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
            row.ColumnDefinitions.Add(new() { Width = new GridLength(1, GridUnitType.Star) });
            row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
            var thumb = new FontIcon { FontFamily = FileTypeFont, FontSize = 18, VerticalAlignment = VerticalAlignment.Center };
            thumb.SetBinding(FontIcon.GlyphProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.IconGlyph)));
            thumb.SetBinding(IconElement.ForegroundProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.IconColor), converter: IconBrush));
            row.Children.Add(thumb);
            var text = new StackPanel { Spacing = 1, VerticalAlignment = VerticalAlignment.Center };
            var path = new TextBlock { FontSize = 12, TextTrimming = TextTrimming.CharacterEllipsis };
            path.SetBinding(TextBlock.TextProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.Path)));
            path.SetBinding(ToolTipService.ToolTipProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.Path)));
            var meta = new TextBlock { FontSize = 11, Opacity = 0.6 };
            meta.SetBinding(TextBlock.TextProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.StatusLine)));
            // Maximum 100 matches PercentComplete as a 0 to 100 value.
            var progress = new ProgressBar { Maximum = 100, MinHeight = 3, Margin = new Thickness(0, 1, 0, 1) };
            progress.SetBinding(RangeBase.ValueProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.PercentComplete)));
            var size = new TextBlock { FontSize = 11, Opacity = 0.6 };
            size.SetBinding(TextBlock.TextProperty, DownloadItemVisuals.Bind(nameof(TorrentFileItem.SizeLine)));
            text.Children.Add(path);
            text.Children.Add(meta);
            text.Children.Add(progress);
            text.Children.Add(size);
            Grid.SetColumn(text, 1);
            row.Children.Add(text);
            var actions = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4, VerticalAlignment = VerticalAlignment.Center };
            var priority = new ComboBox
            {
                FontSize = 12,
                ItemsSource = PriorityOptions,
                VerticalAlignment = VerticalAlignment.Center
            };
            // TwoWay, so picking an entry writes the new index back to the file's PriorityIndex.
            priority.SetBinding(Selector.SelectedIndexProperty,
                DownloadItemVisuals.Bind(nameof(TorrentFileItem.PriorityIndex), mode: BindingMode.TwoWay));
            ToolTipService.SetToolTip(priority, Loc.Get("File_DownloadThis"));
            AutomationProperties.SetName(priority, Loc.Get("File_DownloadThis"));
            actions.Children.Add(priority);
            var fileButtons = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 2 };
            // The open and reveal buttons appear only when HasOutput is true.
            fileButtons.SetBinding(UIElement.VisibilityProperty,
                DownloadItemVisuals.Bind(nameof(TorrentFileItem.HasOutput), converter: BoolToVis));
            fileButtons.Children.Add(FileRowButton("\uE8E5" /* OpenFile */, Loc.Get("Tip_Open"), nameof(TorrentFileItem.OpenCommand)));
            fileButtons.Children.Add(FileRowButton("\uE838" /* ShowResults */, Loc.Get("Tip_Show"), nameof(TorrentFileItem.RevealCommand)));
            actions.Children.Add(fileButtons);
            Grid.SetColumn(actions, 2);
            row.Children.Add(actions);
            return row;
        }

        /// <summary>
        /// Binds Command by path, so a recycled row picks up the commands of whatever file it is
        /// rebound to.
        /// </summary>
        static Button FileRowButton(string glyph, string tip, string commandPath)
        {
            var button = new Button
            {
                Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
                Content = new FontIcon
                {
                    FontFamily = IconFont.Family,
                    Glyph = DownloadItemVisuals.Map(glyph),
                    FontSize = 14,
                    Foreground = DownloadItemVisuals.Brush("AppIconBrush")
                },
                VerticalAlignment = VerticalAlignment.Center,
            };
            // The command path is relative to the row's DataContext, which is the TorrentFileItem.
            button.SetBinding(ButtonBase.CommandProperty, DownloadItemVisuals.Bind(commandPath));
            ToolTipService.SetToolTip(button, tip);
            AutomationProperties.SetName(button, tip);
            return button;
        }
    }



    /// <summary>
    /// The panel stays collapsed until SyncTorrentSection sees a torrent. Its value rows bind
    /// dotted "Torrent." paths, which resolve against the item through DataContext.
    /// </summary>
    UIElement BuildTorrentSection()
    {
        _torrentPanel = new StackPanel { Spacing = 4, Visibility = Visibility.Collapsed };

        var header = new Grid { Margin = new Thickness(0, 8, 0, 0) };
        header.ColumnDefinitions.Add(new() { Width = new GridLength(1, GridUnitType.Star) });
        header.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        var heading = Label(Loc.Get("Detail_TransferHeader"));
        heading.VerticalAlignment = VerticalAlignment.Center;
        header.Children.Add(heading);
        // Hidden until SyncTorrentSection finds both a torrent and a context. The menu is built
        // once here and reused.
        _torrentTools = new Button
        {
            Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
            Content = new FontIcon
            {
                FontFamily = IconFont.Family,
                Glyph = DownloadItemVisuals.Map("\uE712"), /* settings-cog */
                FontSize = 14,
                Foreground = DownloadItemVisuals.Brush("AppIconBrush")
            },
            Visibility = Visibility.Collapsed,
            Flyout = BuildToolsMenu()
        };
        ToolTipService.SetToolTip(_torrentTools, Loc.Get("Torrent_Actions"));
        AutomationProperties.SetName(_torrentTools, Loc.Get("Torrent_Actions"));
        Grid.SetColumn(_torrentTools, 1);
        header.Children.Add(_torrentTools);
        _torrentPanel.Children.Add(header);

        // When the item has no torrent, these paths have nothing to show, and the whole panel is
        // collapsed.
        _torrentPanel.Children.Add(Value("Torrent.StateText"));
        _torrentPanel.Children.Add(Value("Torrent.PeersLine"));
        _torrentPanel.Children.Add(Value("Torrent.DownloadLine"));
        _torrentPanel.Children.Add(Value("Torrent.UploadLine"));
        _torrentPanel.Children.Add(Value("Torrent.RatioLine"));

        // RebuildTrackers fills this panel with one reused row per tracker.
        _torrentPanel.Children.Add(Label(Loc.Get("Torrent_Trackers"), top: 6));
        _trackersPanel = new StackPanel { Spacing = 2 };
        _torrentPanel.Children.Add(_trackersPanel);

        _torrentPanel.Children.Add(Label(Loc.Get("Torrent_Peers"), top: 6));
        _peersPanel = new StackPanel { Spacing = 3 };
        _torrentPanel.Children.Add(_peersPanel);

        // Shows the count of peers beyond PeerRowCap; it is hidden when every peer has a row.
        _peersOverflow = new TextBlock
        {
            FontSize = 11,
            Opacity = 0.6,
            Margin = new Thickness(0, 2, 0, 0),
            Visibility = Visibility.Collapsed
        };
        _torrentPanel.Children.Add(_peersOverflow);

        return _torrentPanel;
    }

    /// <summary>
    /// The menu is built once in the constructor, so each action reads _item and _ctx at click
    /// time. Tasks are discarded with "_ ="; the save and move actions catch their own exceptions
    /// and show them in a dialog.
    /// </summary>
    MenuFlyout BuildToolsMenu()
    {
        return new()
        {
            Items =
            {
                Tool("Torrent_AddWebSeed", "\uE71B" /* Globe */, () =>
                    _ = PromptThenAsync("Torrent_AddWebSeed", "Torrent_WebSeedPlaceholder",
                        (vm, it, s) => vm.AddTorrentWebSeed(it, s))),
                Tool("Torrent_AddPeer", "\uE77B" /* Contact */, () =>
                    _ = PromptThenAsync("Torrent_AddPeer", "Torrent_PeerPlaceholder",
                        (vm, it, s) => vm.AddTorrentPeer(it, s))),
                Tool("Torrent_AddTracker", "\uE774" /* TagAdd */, () =>
                    _ = PromptThenAsync("Torrent_AddTracker", "Torrent_TrackerPlaceholder",
                        (vm, it, s) => vm.AddTorrentTracker(it, s))),
                new MenuFlyoutSeparator(),
                Tool("Torrent_Reannounce", "\uE72C" /* Refresh */, () =>
                {
                    // Reads the current item once. With no item or no context, the reannounce does
                    // nothing.
                    var item = _item;
                    if (item != null) _ctx?.Vm.ForceAnnounceTracker(item);
                }),
                Tool("Torrent_SaveFile", "\uE74E" /* Save */, () => _ = SaveTorrentAsync()),
                Tool("Torrent_MoveData", "\uE8DE" /* Move */, () => _ = MoveDataAsync())
            }
        };
    }

    /// <summary>
    /// The menu entry's text and icon come from a localisation key and a glyph mapped through
    /// DownloadItemVisuals.Map.
    /// </summary>
    MenuFlyoutItem Tool(string locKey, string glyph, Action onClick)
    {
        var item = new MenuFlyoutItem
        {
            Text = Loc.Get(locKey),
            Icon = new FontIcon { FontFamily = IconFont.Family, Glyph = DownloadItemVisuals.Map(glyph) }
        };
        item.Click += (_, _) => onClick();
        return item;
    }

    /// <summary>
    /// Copies the item and context before awaiting, so the action targets what was shown when the
    /// menu was clicked even if Item changes while the dialog is open. Returns without a dialog
    /// when the control has no XamlRoot, which the dialog requires.
    /// </summary>
    async Task PromptThenAsync(string titleKey, string placeholderKey,
        Action<MainViewModel, DownloadItem, string> run)
    {
        var item = _item;
        var ctx = _ctx;
        if (item is null || ctx is null || XamlRoot is null) return;
        var box = new TextBox
        {
            PlaceholderText = Loc.Get(placeholderKey),
            AcceptsReturn = false,
            MinWidth = 320
        };
        // Focuses only once the box is loaded in the dialog; earlier the focus call would have no
        // visual to act on.
        box.Loaded += (_, _) => box.Focus(FocusState.Programmatic);
        var dlg = new ContentDialog
        {
            Title = Loc.Get(titleKey),
            Content = box,
            PrimaryButtonText = Loc.Get("Common_Add"),
            CloseButtonText = Loc.Get("Common_Cancel"),
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = XamlRoot
        };
        // Starts disabled and enables only for text that is non-blank after trimming. For example,
        // "   " keeps it disabled and " x " enables it.
        dlg.IsPrimaryButtonEnabled = false;
        box.TextChanged += (_, _) =>
            dlg.IsPrimaryButtonEnabled = box.Text?.Trim().Length > 0;
        // Cancel or dismissing the dialog ends here without calling run.
        if (await dlg.ShowAsync() != ContentDialogResult.Primary) return;
        // Trims again, so surrounding whitespace never reaches the view model.
        var value = box.Text?.Trim();
        if (!string.IsNullOrEmpty(value)) run(ctx.Vm, item, value);
    }

    /// <summary>
    /// Does nothing when there is no item or context. Any failure from the picker or the save is
    /// shown in a dialog.
    /// </summary>
    async Task SaveTorrentAsync()
    {
        // Copies the item and context once so both the picker and the save use the same pair.
        var item = _item;
        var ctx = _ctx;
        if (item is null || ctx is null) return;
        try
        {
            var picker = new Windows.Storage.Pickers.FileSavePicker
            {
                SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Downloads,
                SuggestedFileName = item.FileName
            };
            // Offers one file-type choice, so the saved name gets the .torrent extension.
            picker.FileTypeChoices.Add("Torrent", new List<string> { ".torrent" });
            // Ties the picker to the owner window handle from the context, which WinUI desktop
            // pickers need.
            InitPicker(picker, ctx.OwnerHwnd);
            var file = await picker.PickSaveFileAsync();
            if (file != null) ctx.Vm.SaveTorrentFile(item, file.Path);
        }
        catch (Exception ex) { await ShowErrorAsync("Torrent_SaveFile", ex); }
    }

    /// <summary>
    /// Copies the item and context like the save action. It awaits MoveTorrentData so a failure
    /// there also lands in the catch and its error dialog.
    /// </summary>
    async Task MoveDataAsync()
    {
        var item = _item;
        var ctx = _ctx;
        if (item is null || ctx is null) return;
        try
        {
            var picker = new Windows.Storage.Pickers.FolderPicker
            {
                SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Downloads
            };
            picker.FileTypeFilter.Add("*");
            InitPicker(picker, ctx.OwnerHwnd);
            var folder = await picker.PickSingleFolderAsync();
            if (folder != null) await ctx.Vm.MoveTorrentData(item, folder.Path);
        }
        catch (Exception ex) { await ShowErrorAsync("Torrent_MoveData", ex); }
    }

    /// <summary>
    /// Shows only the exception message. Nothing is shown when the control has no XamlRoot.
    /// </summary>
    async Task ShowErrorAsync(string titleKey, Exception ex)
    {
        if (XamlRoot is null) return;
        var dlg = new ContentDialog
        {
            Title = Loc.Get(titleKey),
            Content = ex.Message,
            CloseButtonText = Loc.Get("Common_Close"),
            XamlRoot = XamlRoot
        };
        await dlg.ShowAsync();
    }

    /// <summary>
    /// Any exception from initialisation is ignored here, and the caller goes on to show the
    /// picker.
    /// </summary>
    static void InitPicker(object picker, nint hwnd)
    {
        try { WinRT.Interop.InitializeWithWindow.Initialize(picker, hwnd); }
        catch { }
    }

    /// <summary>
    /// Unhooks the previous torrent first, so at most one torrent is subscribed. It then rebuilds
    /// all three lists right away because subscribing delivers no event for the entries already
    /// present.
    /// </summary>
    void HookTorrent()
    {
        UnhookTorrent();
        _torrent = _item?.Torrent;
        if (_torrent != null)
        {
            _torrent.Trackers.CollectionChanged += OnTrackersChanged;
            _torrent.Peers.CollectionChanged += OnPeersChanged;
            _torrent.Files.CollectionChanged += OnFilesChanged;
        }
        RebuildTrackers();
        RebuildPeers();
        RebuildTorrentFiles();
        SyncTorrentSection();
    }

    /// <summary>
    /// Clearing _torrent makes the later rebuilds see zero trackers and peers.
    /// </summary>
    void UnhookTorrent()
    {
        if (_torrent == null) return;
        _torrent.Trackers.CollectionChanged -= OnTrackersChanged;
        _torrent.Peers.CollectionChanged -= OnPeersChanged;
        _torrent.Files.CollectionChanged -= OnFilesChanged;
        _torrent = null;
    }

    /// <summary>
    /// The first change queues one rebuild and later ones are dropped until it runs, since the
    /// rebuild reads the whole collection. The flag is cleared before rebuilding, so a change
    /// arriving during the rebuild queues another.
    /// </summary>
    void OnTrackersChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        if (_trackersDirty) return;
        _trackersDirty = true;
        RunOnUi(() => { _trackersDirty = false; RebuildTrackers(); });
    }

    /// <summary>
    /// Applies the same coalescing to peers. For example, 40 peer updates in one burst produce a
    /// single RebuildPeers.
    /// </summary>
    void OnPeersChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        if (_peersDirty) return;
        _peersDirty = true;
        RunOnUi(() => { _peersDirty = false; RebuildPeers(); });
    }

    /// <summary>
    /// Applies the same coalescing to files; each rebuild replaces ItemsSource with a fresh array.
    /// </summary>
    void OnFilesChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        if (_filesDirty) return;
        _filesDirty = true;
        RunOnUi(() => { _filesDirty = false; RebuildTorrentFiles(); });
    }

    /// <summary>
    /// Posts to the dispatcher queue when one exists, even from the UI thread, so the action runs
    /// later rather than inline. Without a queue, the action runs immediately on the calling
    /// thread.
    /// </summary>
    void RunOnUi(Action action)
    {
        var q = DispatcherQueue;
        if (q != null) q.TryEnqueue(() => action());
        else action();
    }

    /// <summary>
    /// The panel follows whether the item has a torrent. The tools button additionally needs a
    /// context because every tool action goes through the view model.
    /// </summary>
    void SyncTorrentSection()
    {
        if (_torrentPanel is null) return;
        bool torrent = _item?.Torrent is not null;
        _torrentPanel.Visibility = torrent ? Visibility.Visible : Visibility.Collapsed;
        if (_torrentTools is not null)
            _torrentTools.Visibility =
                torrent && _ctx is not null ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Reuses rows instead of rebuilding them all. Each row has 2 children without a context (URL
    /// and status) and 3 with one (plus the remove button). For example, with 5 rows and 3
    /// trackers, the last 2 rows are removed and the first 3 get new text.
    /// </summary>
    void RebuildTrackers()
    {
        if (_trackersPanel is null) return;
        var trackers = _torrent?.Trackers;
        int n = trackers?.Count ?? 0;
        int width = _ctx is null ? 2 : 3;
        // Only the first row is checked. Context changes call this method at once, so all
        // remaining rows share one width.
        if (_trackersPanel.Children.Count > 0 &&
            ((Grid)_trackersPanel.Children[0]).Children.Count != width)
            _trackersPanel.Children.Clear();
        while (_trackersPanel.Children.Count > n)
            _trackersPanel.Children.RemoveAt(_trackersPanel.Children.Count - 1);
        while (_trackersPanel.Children.Count < n)
            _trackersPanel.Children.Add(BuildTrackerRow());
        for (int i = 0; i < n; i++)
        {
            var t = trackers![i];
            var r = (Grid)_trackersPanel.Children[i];
            // The row's Tag holds the URL it currently shows, which the remove button reads.
            r.Tag = t.Url;
            ((TextBlock)r.Children[0]).Text = t.Url;
            ((TextBlock)r.Children[1]).Text = t.DetailLine;
        }
    }

    /// <summary>
    /// RebuildTrackers indexes into this layout: child 0 is the URL and child 1 is the status, with
    /// an optional remove button at child 2.
    /// </summary>
    Grid BuildTrackerRow()
    {
        var row = new Grid { ColumnSpacing = 8 };
        row.ColumnDefinitions.Add(new() { Width = new GridLength(1, GridUnitType.Star) });
        row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        row.Children.Add(new TextBlock
        {
            FontSize = 12,
            Opacity = 0.85,
            TextTrimming = TextTrimming.CharacterEllipsis,
            VerticalAlignment = VerticalAlignment.Center
        });
        var status = new TextBlock { FontSize = 11, Opacity = 0.6, VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(status, 1);
        row.Children.Add(status);
        // Reads _ctx at build time, which is why RebuildTrackers compares child counts to detect
        // rows built under the other mode.
        if (_ctx != null)
        {
            var remove = new Button
            {
                Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
                Content = new FontIcon
                {
                    FontFamily = IconFont.Family,
                    Glyph = DownloadItemVisuals.Map("\uE711"), /* dismiss */
                    FontSize = 10,
                    Foreground = DownloadItemVisuals.Brush("CriticalActionBrush")
                },
                Width = 24,
                Height = 24,
                Padding = new Thickness(0)
            };
            // Reads the item and row.Tag at click time, because the row may have been reused for a
            // different tracker since it was built.
            remove.Click += (_, _) =>
            {
                var item = _item;
                if (item is not null && row.Tag is string url) _ctx?.Vm.RemoveTorrentTracker(item, url);
            };
            Grid.SetColumn(remove, 2);
            row.Children.Add(remove);
        }
        return row;
    }

    /// <summary>
    /// Reuses rows up to PeerRowCap. For example, 95 peers give 80 rows, and the overflow line is
    /// filled through Loc.Get("Detail_MorePeers", 15).
    /// </summary>
    void RebuildPeers()
    {
        if (_peersPanel is null) return;
        var peers = _torrent?.Peers;
        int total = peers?.Count ?? 0;
        int shown = Math.Min(total, PeerRowCap);
        while (_peersPanel.Children.Count > shown)
            _peersPanel.Children.RemoveAt(_peersPanel.Children.Count - 1);
        while (_peersPanel.Children.Count < shown)
            _peersPanel.Children.Add(BuildPeerRow());
        for (int i = 0; i < shown; i++)
        {
            var p = peers![i];
            var row = (Grid)_peersPanel.Children[i];
            ((TextBlock)row.Children[0]).Text = p.IsSeeder ? "↑" : "↓";
            var text = (StackPanel)row.Children[1];
            ((TextBlock)text.Children[0]).Text = p.Address;
            ((TextBlock)text.Children[1]).Text = p.InfoLine;
            ((TextBlock)row.Children[2]).Text = p.SpeedLine;
        }
        // Zero or less means every peer has a row, so the overflow text is cleared and hidden.
        int extra = total - shown;
        _peersOverflow!.Text = extra > 0 ? Loc.Get("Detail_MorePeers", extra) : string.Empty;
        _peersOverflow.Visibility = extra > 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// The order of children here must match the casts in RebuildPeers: arrow at 0, a stack of
    /// address and info at 1, speed at 2.
    /// </summary>
    static Grid BuildPeerRow()
    {
        var row = new Grid { ColumnSpacing = 8 };
        row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        row.ColumnDefinitions.Add(new() { Width = new GridLength(1, GridUnitType.Star) });
        row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        row.Children.Add(new TextBlock { FontSize = 12, Opacity = 0.6, VerticalAlignment = VerticalAlignment.Center });
        var text = new StackPanel { Spacing = 1 };
        text.Children.Add(new TextBlock { FontSize = 12, Opacity = 0.85 });
        text.Children.Add(new TextBlock { FontSize = 11, Opacity = 0.6 });
        Grid.SetColumn(text, 1);
        row.Children.Add(text);
        var stats = new TextBlock { FontSize = 11, Opacity = 0.85, VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(stats, 2);
        row.Children.Add(stats);
        return row;
    }

    /// <summary>
    /// Text bound to Url sits in the star column and the expand button in the auto column. The
    /// button starts hidden until SyncSecurityRows sees a long URL.
    /// </summary>
    UIElement BuildUrlRow()
    {
        var row = new Grid { ColumnSpacing = 4 };
        row.ColumnDefinitions.Add(new() { Width = new GridLength(1, GridUnitType.Star) });
        row.ColumnDefinitions.Add(new() { Width = GridLength.Auto });
        _urlValue = new TextBlock
        {
            FontSize = 12,
            Opacity = 0.85,
            IsTextSelectionEnabled = true,
            TextWrapping = TextWrapping.NoWrap,
            TextTrimming = TextTrimming.CharacterEllipsis,
            VerticalAlignment = VerticalAlignment.Center
        };
        _urlValue.SetBinding(TextBlock.TextProperty, DownloadItemVisuals.Bind(nameof(DownloadItem.Url)));
        row.Children.Add(_urlValue);
        _urlExpand = new Button
        {
            Style = (Style)Application.Current.Resources["IconActionButtonStyle"],
            Content = new TextBlock { Text = "…", FontSize = 14 },
            VerticalAlignment = VerticalAlignment.Top,
            Visibility = Visibility.Collapsed
        };
        ToolTipService.SetToolTip(_urlExpand, Loc.Get("Detail_ShowFullUrl"));
        AutomationProperties.SetName(_urlExpand, Loc.Get("Detail_ShowFullUrl"));
        // NoWrap means the URL is currently trimmed, so the click expands it; otherwise the click
        // collapses it.
        _urlExpand.Click += (_, _) => SetUrlExpanded(_urlValue.TextWrapping == TextWrapping.NoWrap);
        Grid.SetColumn(_urlExpand, 1);
        row.Children.Add(_urlExpand);
        return row;
    }

    /// <summary>
    /// Expanded means wrapping with no ellipsis. The tooltip and automation name switch to describe
    /// what the next click does.
    /// </summary>
    void SetUrlExpanded(bool expanded)
    {
        _urlValue.TextWrapping = expanded ? TextWrapping.Wrap : TextWrapping.NoWrap;
        _urlValue.TextTrimming = expanded ? TextTrimming.None : TextTrimming.CharacterEllipsis;
        var tip = Loc.Get(expanded ? "Detail_ShowLessUrl" : "Detail_ShowFullUrl");
        ToolTipService.SetToolTip(_urlExpand, tip);
        AutomationProperties.SetName(_urlExpand, tip);
    }

    /// <summary>
    /// Labels are small and dimmed; top adds spacing above to separate groups.
    /// </summary>
    static TextBlock Label(string text, double top = 0) => new()
    {
        Text = text,
        Opacity = 0.6,
        FontSize = 11,
        Margin = new Thickness(0, top, 0, 0)
    };

    /// <summary>
    /// Binds Text by path against the item in DataContext. Wrapping and selection are opt-in, and
    /// without wrap the text stays on one line.
    /// </summary>
    static TextBlock Value(string path, bool wrap = false, bool selectable = false, double top = 0)
    {
        var text = new TextBlock
        {
            FontSize = 12,
            Opacity = 0.85,
            Margin = new Thickness(0, top, 0, 0),
            IsTextSelectionEnabled = selectable
        };
        if (wrap) text.TextWrapping = TextWrapping.Wrap;
        text.SetBinding(TextBlock.TextProperty, DownloadItemVisuals.Bind(path));
        return text;
    }

    /// <summary>
    /// Looked up in the application resources on each access rather than cached.
    /// </summary>
    static FontFamily FileTypeFont =>
        (FontFamily)Application.Current.Resources["FileTypeFont"];
}
