using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>Which extra URLs a download may take as mirrors of its file.</summary>
public static class MirrorPolicy
{
    /// <summary>
    /// The Loc key of the reason the URL cannot be a mirror of the item, or null when it can:
    /// it must be an absolute http(s)/ftp(s) URL, not the item's own URL nor a mirror it
    /// already has, and torrents take no mirrors.
    /// </summary>
    public static string? Reject(DownloadItem item, string url)
    {
        var candidate = (url ?? string.Empty).Trim();
        if (candidate.Length == 0)
            return "Mirror_RejectEmpty";
        if (item.IsTorrent)
            return "Mirror_RejectTorrent";
        if (!Uri.TryCreate(candidate, UriKind.Absolute, out var uri) || uri.Scheme is not ("http" or "https" or "ftp" or "ftps"))
            return "Mirror_RejectInvalid";
        if (SameUrl(candidate, item.Url) || item.Mirrors.Any(m => SameUrl(candidate, m)))
            return "Mirror_RejectDuplicate";
        return null;
    }

    /// <summary>Adds the URL to the item's mirrors when <see cref="Reject"/> allows it.</summary>
    public static bool TryAdd(DownloadItem item, string url)
    {
        if (Reject(item, url) is not null)
            return false;
        item.Mirrors.Add(url.Trim());
        return true;
    }

    private static bool SameUrl(string a, string? b) =>
        Uri.TryCreate(a, UriKind.Absolute, out var x) && Uri.TryCreate(b, UriKind.Absolute, out var y)
            ? Uri.Compare(x, y, UriComponents.AbsoluteUri, UriFormat.SafeUnescaped, StringComparison.Ordinal) == 0
            : string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
}
