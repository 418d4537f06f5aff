/*
 * Builds a scrollable filter menu whose rows are buttons keyed by strings such as "st:paused",
 * "kind:ftp", "file:image" or "tag:" plus a tag name, with a lone "all" row on top, collapsible
 * groups below it and a save-view footer. Clicking a row toggles its key in the shared _selected
 * set. Highlight then repaints every row's background and check mark from that set, refreshes each
 * group header's count, and FiltersChanged receives a copy of the set. SetSelected restores a
 * selection silently, and SetTags rebuilds the tag rows in place. AddItem appends wherever _target
 * points, so callers switch _target before adding rows.
 */
using TorteFen.Helpers;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Controls;

/// <summary>Notion-style task menu: Status, Kind, File type, Tags — each a collapsible group with a "Save view" footer.</summary>
public sealed class FilterPane : UserControl
{
    /// <summary>
    /// Raised only from Toggle, with a fresh list copy of the selection; an empty list means the
    /// "all" row is active. SetSelected and SetTags never raise it.
    /// </summary>
    public event Action<IReadOnlyList<string>>? FiltersChanged;
    /// <summary>Caps the rows' height (clamped at 160 so a listing failure can't zero it out).</summary>
    public void SetMaxContentHeight(double height) => _scroll.MaxHeight = Math.Max(160, height);

    /// <summary>
    /// Raised by the footer button; the pane stores nothing about views itself.
    /// </summary>
    public event Action? SaveViewRequested;

    const double MenuWidth = 250;

    readonly StackPanel _items = new() { Spacing = 1 };
    readonly StackPanel _statusPanel = new() { Spacing = 1 };
    readonly StackPanel _kindPanel = new() { Spacing = 1 };
    readonly StackPanel _filePanel = new() { Spacing = 1 };
    readonly StackPanel _tagPanel = new() { Spacing = 1 };
    /// <summary>
    /// The subset of _buttons created by SetTags, kept so the next SetTags call can remove exactly
    /// those rows while the fixed rows stay.
    /// </summary>
    readonly List<Button> _tagButtons = [];
    FrameworkElement? _tagGroup;
    /// <summary>
    /// Every row button, the "all" row and tag rows included; each button's Tag holds its key,
    /// which Highlight reads back.
    /// </summary>
    readonly List<Button> _buttons = [];
    readonly List<TextBlock> _labels = [];
    /// <summary>
    /// Maps each row key to its check-mark icon; SetTags deletes tag entries here when it discards
    /// their buttons.
    /// </summary>
    readonly Dictionary<string, FontIcon> _checks = [];
    /// <summary>
    /// One count TextBlock per group header, registered by MakeGroup and rewritten by Highlight.
    /// </summary>
    readonly Dictionary<FilterGroup, TextBlock> _groupCounts = [];
    /// <summary>
    /// Active keys. "all" is never stored: an empty set is what selects the "all" row.
    /// </summary>
    readonly HashSet<string> _selected = [];
    /// <summary>Where <see cref="AddItem"/> appends — the group being built.</summary>
    StackPanel _target;
    ScrollViewer _scroll;
    TextBlock _saveLabel;

    /// <summary>"Update active view" when a saved view is selected (matches macOS).</summary>
    public void SetSaveMode(bool updatesActiveView) =>
        _saveLabel.Text = Loc.Get(updatesActiveView ? "Views_UpdateActive" : "Views_Save");

    /// <summary>
    /// Order matters: "all" is added while _target is still _items, so it sits above the groups;
    /// each group panel is filled first and only then wrapped by MakeGroup and appended, so groups
    /// appear as Status, Kind, File type, Tags.
    /// </summary>
    public FilterPane()
    {
        Width = MenuWidth;
        _target = _items;

        var iconFont = (FontFamily)Application.Current.Resources["FileTypeFont"];

        // Status
        AddItem("all", "\uE71C", null, Loc.Get("Filter_All"));
        _target = _statusPanel;
        // Rows with a null font use IconFont.Family and have their glyph passed through
        // GlyphMap.Map in AddItem.
        AddItem("st:downloading", "\uE896", null, Loc.Get("TState_Downloading"));
        AddItem("st:paused", "\uE769", null, Loc.Get("TState_Paused"));
        AddItem("st:scheduled", "\uE823", null, Loc.Get("TState_Scheduled"));
        AddItem("st:completed", "\uE73E", null, Loc.Get("TState_Completed"));
        AddItem("st:failed", "\uE711", null, Loc.Get("TState_Failed"));

        // Kind
        _target = _kindPanel;
        // Rows given iconFont keep their glyph string unmapped.
        AddItem("kind:http", "\uF0AC", iconFont, "HTTP");
        AddItem("kind:ftp", "\uF233", iconFont, "FTP");
        AddItem("kind:torrent", "\uF076", iconFont, Loc.Get("Filter_Torrent"));

        // File type — same category list and glyphs as FileIcon.
        _target = _filePanel;
        var cat = FileTypeInfo.CategoryGlyph;
        AddItem("file:image", cat(FileCategory.Image), iconFont, Loc.Get("Settings_Images"));
        AddItem("file:video", cat(FileCategory.Video), iconFont, Loc.Get("Settings_Video"));
        AddItem("file:audio", cat(FileCategory.Audio), iconFont, Loc.Get("Settings_Audio"));
        AddItem("file:document", cat(FileCategory.Document), iconFont, Loc.Get("Settings_Documents"));
        AddItem("file:archive", cat(FileCategory.Archive), iconFont, Loc.Get("Filter_Archives"));
        AddItem("file:other", cat(FileCategory.Other), iconFont, Loc.Get("Filter_Other"));

        _items.Children.Add(MakeGroup(Loc.Get("Filter_Status"), _statusPanel, FilterGroup.Status));
        _items.Children.Add(MakeGroup(Loc.Get("Filter_Kind"), _kindPanel, FilterGroup.Kind));
        _items.Children.Add(MakeGroup(Loc.Get("Filter_FileType"), _filePanel, FilterGroup.FileType));

        // Kept in a field so SetTags can show or hide the whole Tags group; it starts with an
        // empty panel.
        _tagGroup = MakeGroup(Loc.Get("Filter_Tags"), _tagPanel, FilterGroup.Tag);
        _tagGroup.Visibility = Visibility.Collapsed; // shown once a tag exists
        _items.Children.Add(_tagGroup);

        // Separator + Save view footer
        _items.Children.Add(new Microsoft.UI.Xaml.Controls.Border
        {
            Height = 1, Background = new SolidColorBrush(Windows.UI.Color.FromArgb(0x33, 0x80, 0x80, 0x80)),
            Margin = new Thickness(8, 4, 8, 2)
        });
        var save = new Button
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            HorizontalContentAlignment = HorizontalAlignment.Left,
            Background = new SolidColorBrush(Windows.UI.Color.FromArgb(0, 0, 0, 0)),
            BorderThickness = new Thickness(0), Padding = new Thickness(10, 6, 10, 6),
            Content = new TextBlock { Text = Loc.Get("Views_Save"), FontSize = 13 }
        };
        // Holds the footer's TextBlock so SetSaveMode can swap the wording later without
        // rebuilding the button.
        _saveLabel = (TextBlock)save.Content;
        save.Click += (_, _) => SaveViewRequested?.Invoke();
        _items.Children.Add(save);

        // The footer sits inside _items too, so it scrolls with the rows rather than staying
        // pinned.
        _scroll = new ScrollViewer
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollMode = ScrollMode.Disabled,
            MaxHeight = 440, // fixed ceiling so the window doesn't resize with the list
            Padding = new Thickness(0, 2, 0, 4),
            Content = _items
        };

        Content = _scroll;
        // With _selected still empty, this lights the "all" row and leaves every group count
        // blank.
        Highlight();
    }

    /// <summary>A collapsible group header (chevron) toggling its item list. The flyout's
    /// ScrollViewer gets a max height so many tags stay within the window.</summary>
    FrameworkElement MakeGroup(string title, StackPanel content, FilterGroup group)
    {
        // The chevron and this visibility are only flipped together by the click handler below, so
        // they stay in step.
        content.Visibility = Visibility.Collapsed; // starts collapsed (macOS default)
        content.Margin = new Thickness(0, 0, 0, 4);
        var titleBlock = new TextBlock { Text = title, VerticalAlignment = VerticalAlignment.Center, FontWeight = FontWeights.SemiBold, FontSize = 13 };
        // Active-selection count, e.g. (1), right after the title.
        var count = new TextBlock { FontSize = 12, Opacity = 0.7, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(6, 0, 0, 0) };
        // Calling MakeGroup twice for one group would replace the earlier count block, leaving the
        // first header never updated.
        _groupCounts[group] = count;
        var chevron = new FontIcon { FontFamily = IconFont.Family, Glyph = GlyphMap.Map("\uE70D"), FontSize = 11, VerticalAlignment = VerticalAlignment.Center };
        var grid = new Grid();
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        Grid.SetColumn(titleBlock, 0); Grid.SetColumn(count, 1); Grid.SetColumn(chevron, 2);
        grid.Children.Add(titleBlock); grid.Children.Add(count); grid.Children.Add(chevron);
        var toggle = new Button
        {
            Content = grid, Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
            BorderThickness = new Thickness(0), CornerRadius = new CornerRadius(6), Padding = new Thickness(10, 8, 10, 8),
            Margin = new Thickness(4, 0, 4, 0), HorizontalAlignment = HorizontalAlignment.Stretch,
            HorizontalContentAlignment = HorizontalAlignment.Stretch
        };
        AutomationProperties.SetName(toggle, title);
        toggle.Click += (_, _) =>
        {
            // True when the panel was hidden before the click, so the same value drives both the
            // new visibility and the chevron glyph.
            var opened = content.Visibility == Visibility.Collapsed;
            content.Visibility = opened ? Visibility.Visible : Visibility.Collapsed;
            chevron.Glyph = GlyphMap.Map(opened ? "\uE70E" : "\uE70D");
        };
        var stack = new StackPanel();
        stack.Children.Add(toggle);
        stack.Children.Add(content);
        return stack;
    }

    void AddItem(string key, string glyph, FontFamily? font, string label)
    {
        // Tag rows pass an empty glyph with a null font, so their icon column is still 24 wide and
        // aligns with the other rows.
        var icon = new FontIcon { FontFamily = font ?? IconFont.Family, Glyph = font is null ? GlyphMap.Map(glyph) : glyph, FontSize = 16, Width = 24 };
        var text = new TextBlock { Text = label, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(10, 0, 8, 0), TextTrimming = TextTrimming.CharacterEllipsis };
        _labels.Add(text);
        var check = new FontIcon { FontFamily = IconFont.Family, Glyph = GlyphMap.Map("\uE73E"), FontSize = 14, Visibility = Visibility.Collapsed, VerticalAlignment = VerticalAlignment.Center };
        // Hidden here; only Highlight makes it visible, for keys in _selected.
        _checks[key] = check;

        var grid = new Grid();
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        Grid.SetColumn(icon, 0); Grid.SetColumn(text, 1); Grid.SetColumn(check, 2);
        grid.Children.Add(icon); grid.Children.Add(text); grid.Children.Add(check);

        // Tag = key is how Highlight and SetTags recover a row's key from the button alone.
        var button = new Button
        {
            Content = grid, Tag = key,
            Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
            BorderThickness = new Thickness(0), CornerRadius = new CornerRadius(6),
            Padding = new Thickness(8, 7, 8, 7),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            Margin = new Thickness(4, 0, 4, 0)
        };
        ToolTipService.SetToolTip(button, label);
        AutomationProperties.SetName(button, label);
        // The lambda captures this row's key, so the handler needs no lookup.
        button.Click += (_, _) => Toggle(key);
        _buttons.Add(button);
        _target.Children.Add(button);
    }

    void Toggle(string key)
    {
        // HashSet.Add returns false when the key is already present, so a second click removes it.
        // Example: click "st:paused" to get {st:paused}, click it again to get {}, and Highlight
        // then lights "all".
        if (key == "all") _selected.Clear();
        else if (!_selected.Add(key)) _selected.Remove(key);
        Highlight();
        FiltersChanged?.Invoke(_selected.ToList());
    }

    public void SetSelected(IEnumerable<string> keys)
    {
        // Replaces rather than merges. Keys matching no row are still stored and counted by their
        // group, and no event is raised.
        _selected.Clear();
        foreach (var k in keys)
            if (k != "all") _selected.Add(k);
        Highlight();
    }

    /// <summary>Tags in use: one item each, nested under (and hiding with) the Tags group.</summary>
    public void SetTags(IEnumerable<string> tags)
    {
        // Old tag rows leave _buttons and _checks so Highlight stops touching them; their keys
        // stay in _selected, so a vanished tag can still count toward the Tags header.
        foreach (var b in _tagButtons) { _buttons.Remove(b); _checks.Remove((string)b.Tag); }
        _tagButtons.Clear();
        _tagPanel.Children.Clear();
        // _target is restored afterwards so the constructor's panel routing is not left pointing
        // at the tag panel.
        var saved = _target;
        _target = _tagPanel;
        int count = 0;
        foreach (var tag in tags)
        {
            // Blank or whitespace tags get no row and are not counted, so a list of only blanks
            // keeps the Tags group hidden.
            if (string.IsNullOrWhiteSpace(tag)) continue;
            AddItem("tag:" + tag, "", null, tag);
            // AddItem always appends last, so the index-from-end item is the button just built.
            _tagButtons.Add(_buttons[^1]);
            count++;
        }
        _target = saved;
        if (_tagGroup is not null) _tagGroup.Visibility = count > 0 ? Visibility.Visible : Visibility.Collapsed;
        Highlight();
    }

    void Highlight()
    {
        var hover = new SolidColorBrush(Windows.UI.Color.FromArgb(0x22, 0x80, 0x80, 0x80));
        var clear = new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        foreach (var b in _buttons)
        {
            var key = (string)b.Tag;
            // The "all" row is on exactly when nothing else is selected; every other row is on
            // when its key is in the set.
            bool on = key == "all" ? _selected.Count == 0 : _selected.Contains(key);
            b.Background = on ? hover : clear;
            if (_checks.TryGetValue(key, out var c)) c.Visibility = on ? Visibility.Visible : Visibility.Collapsed;
        }
        // Header count per group: how many of its items are picked (macOS shows ( n )).
        foreach (var (group, t) in _groupCounts)
        {
            // Counts selected keys whose FilterCatalog.GroupOf matches this header, e.g.
            // {st:paused, st:failed, kind:ftp} gives "(2)" on Status and "(1)" on Kind.
            int n = _selected.Count(k => FilterCatalog.GroupOf(k) == group);
            t.Text = n > 0 ? $"({n})" : string.Empty;
        }
    }
}
