/*
 * Orders and groups download items for the list view. Order picks a comparer per sort key and
 * sorts stably, and Group then splits an already ordered list into buckets in a fixed order per
 * group key, so items keep the sorted order inside each group. BucketOf decides each item's
 * bucket. FileTypeInfo categories drive both the Type sort and the FileType grouping, and all
 * labels come from Loc resource keys.
 */
using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>What the download list is sorted by.</summary>
public enum DownloadSortKey
{
    /// <summary>
    /// Added is also the fallback that Label and Order use for any unmatched key.
    /// </summary>
    Added,
    Name,
    Size,
    Status,
    Type,
}

/// <summary>What the download list is grouped by; <see cref="None"/> shows one flat list.</summary>
public enum DownloadGroupKey
{
    /// <summary>
    /// None yields a single "all" group holding every item.
    /// </summary>
    None,
    Status,
    FileType,
    Date,
}

/// <summary>
/// One group of the grouped list. <see cref="Count"/> keeps the group's size when a
/// collapsed group's <see cref="Items"/> are emptied.
/// </summary>
public sealed class DownloadGroup
{
    public DownloadGroup(string key, string label, List<DownloadItem> items)
    {
        Key = key;
        Label = label;
        Items = items;
        // Count is taken once here. Items is the caller's list itself, so emptying it for a
        // collapsed group leaves Count unchanged.
        Count = items.Count;
    }

    public string Key { get; }
    public string Label { get; }
    public IList<DownloadItem> Items { get; }
    public int Count { get; }
    public bool Collapsed { get; set; }
}

/// <summary>Sort and group orders of the download list.</summary>
public static class DownloadSorting
{
    /// <summary>
    /// Enum.GetValues returns declaration order, so menus list the keys in the order the enum
    /// declares them.
    /// </summary>
    public static IEnumerable<DownloadSortKey> SortKeys { get; } = Enum.GetValues<DownloadSortKey>();

    public static IEnumerable<DownloadGroupKey> GroupKeys { get; } = Enum.GetValues<DownloadGroupKey>();

    public static string Label(DownloadSortKey key) => key switch
    {
        DownloadSortKey.Name => Loc.Get("Sort_Name"),
        DownloadSortKey.Size => Loc.Get("Sort_Size"),
        DownloadSortKey.Status => Loc.Get("Sort_Status"),
        DownloadSortKey.Type => Loc.Get("Sort_Type"),
        _ => Loc.Get("Sort_Added"),
    };

    public static string Label(DownloadGroupKey key) => key switch
    {
        DownloadGroupKey.Status => Loc.Get("Filter_Status"),
        DownloadGroupKey.FileType => Loc.Get("Filter_FileType"),
        DownloadGroupKey.Date => Loc.Get("Group_Date"),
        _ => Loc.Get("Group_None"),
    };

    /// <summary>
    /// Items sorted by the key, ascending unless <paramref name="descending"/>; equal keys keep
    /// their input order. Status sorts active transfers first, finished ones last.
    /// </summary>
    public static List<DownloadItem> Order(IEnumerable<DownloadItem> items, DownloadSortKey key, bool descending)
    {
        // Name compares under the current culture, ignoring case; Size, Status and Type go through
        // the helpers below.
        IComparer<DownloadItem> comparer = key switch
        {
            DownloadSortKey.Name => Comparer<DownloadItem>.Create((a, b) => StringComparer.CurrentCultureIgnoreCase.Compare(a.FileName, b.FileName)),
            DownloadSortKey.Size => Comparer<DownloadItem>.Create((a, b) => Size(a).CompareTo(Size(b))),
            DownloadSortKey.Status => Comparer<DownloadItem>.Create((a, b) => StatusRank(a.Status).CompareTo(StatusRank(b.Status))),
            DownloadSortKey.Type => Comparer<DownloadItem>.Create((a, b) => CompareType(a, b)),
            _ => Comparer<DownloadItem>.Create((a, b) => a.Added.CompareTo(b.Added)),
        };
        // LINQ ordering is stable in both directions, so equal items keep their input order
        // whether or not descending is set.
        return (descending ? items.OrderByDescending(i => i, comparer) : items.OrderBy(i => i, comparer)).ToList();
    }

    /// <summary>Splits an ordered list into groups in the key's fixed group order; empty groups are left out.</summary>
    public static List<DownloadGroup> Group(IReadOnlyList<DownloadItem> items, DownloadGroupKey key) =>
        Group(items, key, DateTime.Now);

    /// <summary>
    /// The now parameter lets the date buckets be computed against a fixed moment instead of the
    /// clock.
    /// </summary>
    internal static List<DownloadGroup> Group(IReadOnlyList<DownloadItem> items, DownloadGroupKey key, DateTime now)
    {
        (string Key, string LabelKey)[] buckets = key switch
        {
            DownloadGroupKey.Status =>
            [
                ("downloading", "TState_Downloading"), ("queued", "TState_Queued"), ("paused", "TState_Paused"),
                ("failed", "TState_Failed"), ("completed", "TState_Completed"),
            ],
            DownloadGroupKey.FileType =>
            [
                ("image", "Settings_Images"), ("video", "Settings_Video"), ("audio", "Settings_Audio"),
                ("document", "Settings_Documents"), ("archive", "Filter_Archives"), ("other", "Filter_Other"),
            ],
            DownloadGroupKey.Date =>
            [
                ("today", "Group_Today"), ("yesterday", "Group_Yesterday"), ("week", "Group_ThisWeek"), ("earlier", "Group_Earlier"),
            ],
            _ => [("all", "Group_None")],
        };
        var groups = new List<DownloadGroup>();
        foreach (var (bucket, labelKey) in buckets)
        {
            // Each bucket rescans all items, and Where keeps input order, so groups inherit the
            // order that Order produced.
            var members = items.Where(i => BucketOf(i, key, now) == bucket).ToList();
            // Buckets with no items are skipped, so an empty input gives an empty result.
            if (members.Count > 0)
                groups.Add(new DownloadGroup(bucket, Loc.Get(labelKey), members));
        }
        return groups;
    }

    private static string BucketOf(DownloadItem item, DownloadGroupKey key, DateTime now)
    {
        switch (key)
        {
            case DownloadGroupKey.Status:
                // Every status not listed, such as Failed or ErrorNeedsHuman, lands in "failed".
                return item.Status switch
                {
                    DownloadStatus.Downloading => "downloading",
                    DownloadStatus.Queued => "queued",
                    DownloadStatus.Paused => "paused",
                    DownloadStatus.Completed => "completed",
                    _ => "failed",
                };
            case DownloadGroupKey.FileType:
                return FileTypeInfo.ForFileName(item.FileName).Category switch
                {
                    FileCategory.Image or FileCategory.ImageAnimated => "image",
                    FileCategory.Video => "video",
                    FileCategory.Audio => "audio",
                    FileCategory.Document or FileCategory.Spreadsheet or FileCategory.Presentation => "document",
                    FileCategory.Archive => "archive",
                    _ => "other",
                };
            case DownloadGroupKey.Date:
                // Compares calendar dates in local time, so the time of day doesn't count.
                // Example: an item added late in the evening two days before now gives 2 and falls
                // in "week". A date later than today gives a negative value and counts as today.
                var days = (now.Date - item.Added.ToLocalTime().Date).TotalDays;
                // Up to 0 days is today, 1 is yesterday, 2 to 6 is week, and 7 or more is earlier.
                return days <= 0 ? "today" : days <= 1 ? "yesterday" : days < 7 ? "week" : "earlier";
            default:
                return "all";
        }
    }

    /// <summary>
    /// When the total is unknown, the bytes received so far stand in for the size.
    /// </summary>
    private static long Size(DownloadItem item) => item.HasKnownSize ? item.TotalBytes : item.BytesReceived;

    /// <summary>
    /// Completed and any status not listed rank 4, after the failed ones.
    /// </summary>
    private static int StatusRank(DownloadStatus status) => status switch
    {
        DownloadStatus.Downloading => 0,
        DownloadStatus.Queued => 1,
        DownloadStatus.Paused => 2,
        DownloadStatus.Failed or DownloadStatus.ErrorNeedsHuman => 3,
        _ => 4,
    };

    /// <summary>
    /// Sorts by the category's enum order first and then by extension, ordinal. So all images come
    /// before videos, and "jpg" comes before "png" within images.
    /// </summary>
    private static int CompareType(DownloadItem a, DownloadItem b)
    {
        var x = FileTypeInfo.ForFileName(a.FileName);
        var y = FileTypeInfo.ForFileName(b.FileName);
        var byCategory = x.Category.CompareTo(y.Category);
        return byCategory != 0 ? byCategory : string.CompareOrdinal(x.Extension, y.Extension);
    }
}
