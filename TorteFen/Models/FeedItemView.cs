using TorteFen.Helpers;

namespace TorteFen.Models;

/// <summary>What became of a feed entry.</summary>
public enum FeedItemState
{
    /// <summary>Did not match the filters, or was dismissed.</summary>
    None,
    /// <summary>Matched and waits in the review queue.</summary>
    Pending,
    /// <summary>Taken: handed to the downloads.</summary>
    Recorded,
    /// <summary>Matched by text, but its size is outside the feed's bounds.</summary>
    DetailsMismatch,
    /// <summary>Matched, but could not be handed to the downloads.</summary>
    Failed,
}

/// <summary>One entry of an RSS or Atom feed.</summary>
public sealed class FeedItem
{
    /// <summary>The guid/id, else the link, else the title.</summary>
    public string Id { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
    /// <summary>What a download fetches: the enclosure, else the entry link.</summary>
    public string? Link { get; set; }
    /// <summary>Comma-joined categories, or null.</summary>
    public string? Categories { get; set; }
    /// <summary>Enclosure length in bytes; 0 = unknown.</summary>
    public long Size { get; set; }
}

/// <summary>A feed entry with its state, as the feed page and the review queue show it.</summary>
public sealed class FeedItemView
{
    public string FeedId { get; set; } = string.Empty;
    public string FeedName { get; set; } = string.Empty;
    public FeedItem Item { get; set; } = new();
    public FeedItemState State { get; set; }

    public string Title => string.IsNullOrWhiteSpace(Item.Title) ? Item.Link ?? Item.Id : Item.Title;
    public string StateLine => Loc.Get("Feed_State" + State);
    public string SizeLine => Item.Size > 0 ? DownloadItem.FormatBytes(Item.Size) : string.Empty;
}
