/*
 * Defines the filter keys as prefixed strings and tests download items against them. GroupOf
 * places a key in a group by its prefix. Matches then uses that group to choose how the text after
 * the first colon is checked: against status flags, against the URL scheme and torrent flag,
 * against the FileTypeInfo category, or against the item's tags.
 */
using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>The filter menu's groups, in menu order.</summary>
public enum FilterGroup
{
    Status,
    Kind,
    FileType,
    Tag,
}

/// <summary>
/// The download-list filter keys: <c>st:</c> status, <c>kind:</c> transfer kind,
/// <c>file:</c> file type and <c>tag:&lt;name&gt;</c>.
/// </summary>
public static class FilterCatalog
{
    /// <summary>The fixed keys (tags excluded), grouped in menu order.</summary>
    public static IEnumerable<string> Keys { get; } =
    [
        "st:downloading", "st:paused", "st:scheduled", "st:completed", "st:failed",
        "kind:http", "kind:ftp", "kind:torrent",
        "file:image", "file:video", "file:audio", "file:document", "file:archive", "file:other",
    ];

    /// <summary>
    /// The prefix tests ignore case. Every key without a known prefix, including "all", is treated
    /// as a tag.
    /// </summary>
    public static FilterGroup GroupOf(string key) =>
        key.StartsWith("st:", StringComparison.OrdinalIgnoreCase) ? FilterGroup.Status
        : key.StartsWith("kind:", StringComparison.OrdinalIgnoreCase) ? FilterGroup.Kind
        : key.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? FilterGroup.FileType
        : FilterGroup.Tag;

    /// <summary>Whether the item passes one filter key; "all" and unknown keys pass everything.</summary>
    public static bool Matches(DownloadItem item, string key)
    {
        var colon = key.IndexOf(':');
        // The value is the text after the first colon, lower-cased; a key with no colon gives an
        // empty value.
        var value = colon < 0 ? string.Empty : key[(colon + 1)..].ToLowerInvariant();
        switch (GroupOf(key))
        {
            case FilterGroup.Status:
                return value switch
                {
                    "downloading" => item.Status == DownloadStatus.Downloading,
                    "paused" => item.Status == DownloadStatus.Paused,
                    "scheduled" => item.ScheduledStart is not null && !item.IsCompleted,
                    "completed" => item.IsCompleted,
                    "failed" => item.IsFailed,
                    _ => true,
                };
            case FilterGroup.Kind:
                var isFtp = item.Url.StartsWith("ftp", StringComparison.OrdinalIgnoreCase);
                return value switch
                {
                    "torrent" => item.IsTorrent,
                    "ftp" => !item.IsTorrent && isFtp,
                    "http" => !item.IsTorrent && !isFtp,
                    _ => true,
                };
            case FilterGroup.FileType:
                var category = FileTypeInfo.ForFileName(item.FileName).Category;
                return value switch
                {
                    "image" => category is FileCategory.Image or FileCategory.ImageAnimated,
                    "video" => category == FileCategory.Video,
                    "audio" => category == FileCategory.Audio,
                    "document" => category is FileCategory.Document or FileCategory.Spreadsheet or FileCategory.Presentation,
                    "archive" => category == FileCategory.Archive,
                    "other" => category == FileCategory.Other,
                    _ => true,
                };
            default:
                // Tag keys use the text after the colon in its original case, compared ignoring
                // case. A key with no colon, such as "all", passes every item.
                return colon < 0 || item.Tags.Contains(key[(colon + 1)..], StringComparer.OrdinalIgnoreCase);
        }
    }
}
