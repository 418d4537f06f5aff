using System.Text.RegularExpressions;
using TorteFen.Helpers;

namespace TorteFen.Models;

/// <summary>
/// A watched RSS or Atom feed: its address, filters, what a match does, and the entries seen so
/// far with their states. RssMonitorService keeps the list in feeds.json.
/// </summary>
public sealed class RssFeed
{
    public string Id { get; set; } = Guid.NewGuid().ToString("N");
    public string Name { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public bool Enabled { get; set; } = true;
    public int PollMinutes { get; set; } = 30;

    /// <summary>True: a match waits in the review queue; false: it downloads at once.</summary>
    public bool Review { get; set; }
    public DownloadPriority Priority { get; set; }

    /// <summary>The feed's own download folder; empty follows the feed folder setting.</summary>
    public string? Folder { get; set; }

    /// <summary>Comma-separated terms; an entry matches when its title or categories hold any
    /// of them (<c>*</c> and <c>?</c> are wildcards). Empty matches every entry.</summary>
    public string Include { get; set; } = string.Empty;

    /// <summary>Comma-separated terms; an entry holding any of them never matches.</summary>
    public string Exclude { get; set; } = string.Empty;

    /// <summary>Size bounds in MB for a matched entry; 0 = no bound. Entries of unknown size pass.</summary>
    public double MinSizeMB { get; set; }
    public double MaxSizeMB { get; set; }

    public DateTime? LastChecked { get; set; }
    /// <summary>Why the last poll failed; null after a good one.</summary>
    public string? LastError { get; set; }

    /// <summary>The entries seen, newest first.</summary>
    public List<FeedItemView> Recent { get; set; } = [];

    public string DisplayName => !string.IsNullOrWhiteSpace(Name) ? Name
        : Uri.TryCreate(Url, UriKind.Absolute, out var uri) ? uri.Host : Url;

    public bool HasError => LastError != null;

    public string StatusLine =>
        HasError ? Loc.Get("Feed_StatusError", LastError!)
        : !Enabled ? Loc.Get("Feed_StatusOff")
        : LastChecked is { } at ? Loc.Get("Feed_StatusChecked", at.ToLocalTime().ToString("t"), Recent.Count(v => v.State == FeedItemState.Pending).ToString())
        : Loc.Get("Feed_StatusNotChecked");

    /// <summary>
    /// Runs an entry through the filters: None when it does not match, DetailsMismatch when the
    /// text matches but the size is out of bounds, Pending when it matches.
    /// </summary>
    public FeedItemState Classify(FeedItem item)
    {
        var text = item.Title + " " + item.Categories;
        var include = Terms(Include).ToList();
        if ((include.Count > 0 && !include.Any(t => t.IsMatch(text))) || Terms(Exclude).Any(t => t.IsMatch(text)))
            return FeedItemState.None;
        const double mb = 1024 * 1024;
        if (item.Size > 0 && ((MinSizeMB > 0 && item.Size < MinSizeMB * mb) || (MaxSizeMB > 0 && item.Size > MaxSizeMB * mb)))
            return FeedItemState.DetailsMismatch;
        return FeedItemState.Pending;
    }

    private static IEnumerable<Regex> Terms(string list) =>
        list.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(t => new Regex(Regex.Escape(t).Replace(@"\*", ".*").Replace(@"\?", "."),
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
}
