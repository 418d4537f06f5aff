/*
 * A form that creates or edits an RssFeed. Open loads a feed, or null for a new one, into the
 * fields and hides the error line. Save runs Commit, which requires a name and an address, writes
 * every field into the same feed object (or a new one) and raises Saved with that feed and whether
 * it is new. Cancel only raises Cancelled. The optional settings supply defaults for a new feed
 * and the folder placeholder, and the optional platform adds a folder browse button.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Controls;

/// <summary>
/// The form that creates or edits a feed: name, address, filters (include/exclude terms and size
/// bounds), what a match does, poll interval, priority and folder. A name and an address are required.
/// </summary>
public sealed class FeedEditor : UserControl
{
    /// <summary>
    /// May be null; Open then falls back to fixed defaults: download on match, 30 minutes, normal
    /// priority.
    /// </summary>
    private readonly AppSettings? _settings;
    private readonly TextBlock _title = new() { FontSize = 15, FontWeight = FontWeights.SemiBold };
    private readonly TextBox _name = new() { Header = Loc.Get("Feed_Name") };
    private readonly TextBox _url = new() { Header = Loc.Get("Feed_Url"), PlaceholderText = "https://" };
    private readonly TextBox _include = new() { Header = Loc.Get("Feed_Include"), PlaceholderText = Loc.Get("Feed_TermsHint") };
    private readonly TextBox _exclude = new() { Header = Loc.Get("Feed_Exclude"), PlaceholderText = Loc.Get("Feed_TermsHint") };
    private readonly NumberBox _minSize = SizeBox("Feed_MinSizeMB");
    private readonly NumberBox _maxSize = SizeBox("Feed_MaxSizeMB");
    private readonly ComboBox _onMatch = Choice("Feed_OnMatch", "Feed_ActionDownload", "Feed_ActionReview");
    /// <summary>
    /// Poll interval in minutes, bounded to 5 through 1440 (one day).
    /// </summary>
    private readonly NumberBox _poll = new() { Header = Loc.Get("Feed_PollEvery"), Minimum = 5, Maximum = 1440,
        SmallChange = 5, LargeChange = 30, SpinButtonPlacementMode = NumberBoxSpinButtonPlacementMode.Compact };
    /// <summary>
    /// Open stores the priority value plus one as the index, and Commit subtracts one. Index 1
    /// therefore stands for the value 0, and the item order must follow the enum's numeric order.
    /// </summary>
    private readonly ComboBox _priority = Choice("Ctx_Priority", "Priority_Low", "Priority_Normal", "Priority_High");
    private readonly TextBox _folder = new() { Header = Loc.Get("Feed_Folder") };
    /// <summary>
    /// Stays hidden until Commit finds a required field blank; every Open hides it again.
    /// </summary>
    private readonly TextBlock _error = new() { Text = Loc.Get("Feed_Required"), TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed };
    private RssFeed? _feed;

    /// <summary>(feed, isNew). An edited feed is changed in place.</summary>
    public event Action<RssFeed, bool>? Saved;
    public event Action? Cancelled;

    public FeedEditor(TorteFen.UI.ISettingsPlatform? platform, AppSettings? settings)
    {
        _settings = settings;
        // The critical brush is used only when the resource exists and is a Brush; otherwise the
        // default text colour stays.
        if (Application.Current.Resources.TryGetValue("CriticalActionBrush", out var critical) && critical is Brush brush)
            _error.Foreground = brush;

        var folderRow = new Grid { ColumnSpacing = 8 };
        folderRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        folderRow.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        folderRow.Children.Add(_folder);
        // Without a platform there is no browse button, and the folder can only be typed.
        if (platform != null)
        {
            var browse = new Button { Content = "…", VerticalAlignment = VerticalAlignment.Bottom };
            // A cancelled pick returns null and leaves the typed folder as it was.
            browse.Click += async (_, _) => { if (await platform.PickFolderAsync() is { } dir) _folder.Text = dir; };
            Grid.SetColumn(browse, 1);
            folderRow.Children.Add(browse);
        }

        var save = new Button { Content = Loc.Get("Feed_Save") };
        if (Application.Current.Resources.TryGetValue("AccentButtonStyle", out var accent) && accent is Style style)
            save.Style = style;
        save.Click += (_, _) => Commit();
        var cancel = new Button { Content = Loc.Get("Common_Cancel") };
        cancel.Click += (_, _) => Cancelled?.Invoke();

        Content = new Border
        {
            Padding = new Thickness(16), CornerRadius = new CornerRadius(6), BorderThickness = new Thickness(1),
            BorderBrush = Application.Current.Resources.TryGetValue("CardStrokeColorDefaultBrush", out var stroke) ? stroke as Brush : null,
            Child = new StackPanel
            {
                Spacing = 10,
                Children =
                {
                    _title, _name, _url, _include, _exclude, Pair(_minSize, _maxSize),
                    Pair(_onMatch, _poll), _priority, folderRow, _error,
                    new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8,
                        HorizontalAlignment = HorizontalAlignment.Right, Children = { save, cancel } },
                },
            },
        };
    }

    /// <summary>Fills the form from the feed, or with the feed defaults of the settings when null.</summary>
    public void Open(RssFeed? feed)
    {
        // Remembered so that Commit edits this object in place, or creates a new feed when it is
        // null.
        _feed = feed;
        _title.Text = Loc.Get(feed == null ? "Feeds_AddFeed" : "Feeds_EditFeed");
        _name.Text = feed?.Name ?? string.Empty;
        _url.Text = feed?.Url ?? string.Empty;
        _include.Text = feed?.Include ?? string.Empty;
        _exclude.Text = feed?.Exclude ?? string.Empty;
        _minSize.Value = feed?.MinSizeMB ?? 0;
        _maxSize.Value = feed?.MaxSizeMB ?? 0;
        // The ?? chain binds tighter than ?:, so the feed's Review wins, then the settings
        // default, then false. Review gives index 1, download gives 0.
        _onMatch.SelectedIndex = feed?.Review ?? _settings?.FeedDefaultReview ?? false ? 1 : 0;
        _poll.Value = feed?.PollMinutes ?? _settings?.FeedDefaultPollMinutes ?? 30;
        // Example: a new feed with no settings gives Normal, cast to its number and shifted up by
        // one to select the matching item.
        _priority.SelectedIndex = (int)(feed?.Priority ?? _settings?.FeedDefaultPriority ?? DownloadPriority.Normal) + 1;
        _folder.Text = feed?.Folder ?? string.Empty;
        // The placeholder shows FeedFolders.RootFor(settings) in "FeedsRoot" mode and
        // settings.Folder otherwise, and nothing without settings.
        _folder.PlaceholderText = _settings == null ? string.Empty
            : _settings.FeedFolderMode == "FeedsRoot" ? FeedFolders.RootFor(_settings) : _settings.Folder;
        _error.Visibility = Visibility.Collapsed;
        _name.Focus(FocusState.Programmatic);
    }

    private void Commit()
    {
        // Only name and address are checked, and whitespace alone counts as blank. The other
        // fields are taken as they are.
        if (string.IsNullOrWhiteSpace(_name.Text) || string.IsNullOrWhiteSpace(_url.Text))
        {
            _error.Visibility = Visibility.Visible;
            return;
        }
        var isNew = _feed == null;
        // An existing feed is changed in place, so anyone holding that object sees the new values
        // even before Saved handlers run.
        var feed = _feed ?? new RssFeed();
        feed.Name = _name.Text.Trim();
        feed.Url = _url.Text.Trim();
        feed.Include = _include.Text.Trim();
        feed.Exclude = _exclude.Text.Trim();
        feed.MinSizeMB = Number(_minSize, 0);
        feed.MaxSizeMB = Number(_maxSize, 0);
        feed.Review = _onMatch.SelectedIndex == 1;
        // The cast drops any fraction (7.5 becomes 7). A cleared box falls back to 30.
        feed.PollMinutes = (int)Number(_poll, 30);
        feed.Priority = (DownloadPriority)(_priority.SelectedIndex - 1);
        // A blank folder is stored as null, not as an empty string.
        feed.Folder = string.IsNullOrWhiteSpace(_folder.Text) ? null : _folder.Text.Trim();
        Saved?.Invoke(feed, isNew);
    }

    // NumberBox gives NaN for a cleared box.
    private static double Number(NumberBox box, double fallback) => double.IsNaN(box.Value) ? fallback : box.Value;

    /// <summary>
    /// Size boxes have a lower bound of 0 and no upper bound. Open loads 0 when the feed has no
    /// value.
    /// </summary>
    private static NumberBox SizeBox(string headerKey) => new()
    {
        Header = Loc.Get(headerKey), Minimum = 0, SmallChange = 10, LargeChange = 100,
        SpinButtonPlacementMode = NumberBoxSpinButtonPlacementMode.Compact,
    };

    /// <summary>
    /// Items are localized strings, so only their positions carry meaning: Open and Commit work
    /// with SelectedIndex, not with the text.
    /// </summary>
    private static ComboBox Choice(string headerKey, params string[] itemKeys)
    {
        var box = new ComboBox { Header = Loc.Get(headerKey), HorizontalAlignment = HorizontalAlignment.Stretch };
        foreach (var key in itemKeys)
            box.Items.Add(Loc.Get(key));
        return box;
    }

    /// <summary>
    /// Two equal star columns, so the two fields share the row width half and half.
    /// </summary>
    private static Grid Pair(FrameworkElement left, FrameworkElement right)
    {
        var grid = new Grid { ColumnSpacing = 12 };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        Grid.SetColumn(right, 1);
        grid.Children.Add(left);
        grid.Children.Add(right);
        return grid;
    }
}
