using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>Where feed downloads go (setting FeedFolderMode: "Downloads" or "FeedsRoot").</summary>
public static class FeedFolders
{
    /// <summary>The root of the per-feed folders: FeedsRootFolder, else "Feeds" in the download folder.</summary>
    public static string RootFor(AppSettings settings) =>
        string.IsNullOrWhiteSpace(settings.FeedsRootFolder) ? Path.Combine(settings.Folder, "Feeds") : settings.FeedsRootFolder;

    /// <summary>
    /// The feed's own folder when it has one; else the download folder ("Downloads" mode) or a
    /// folder named after the feed under <see cref="RootFor"/>.
    /// </summary>
    public static string FolderFor(RssFeed feed, AppSettings settings)
    {
        if (!string.IsNullOrWhiteSpace(feed.Folder))
            return feed.Folder;
        if (settings.FeedFolderMode != "FeedsRoot")
            return settings.Folder;
        var name = string.Concat(feed.DisplayName.Split(Path.GetInvalidFileNameChars())).Trim().TrimEnd('.');
        return Path.Combine(RootFor(settings), name.Length > 0 ? name : feed.Id);
    }
}
