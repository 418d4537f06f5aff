using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;

namespace TorteFen.ViewModels;

public sealed partial class MainViewModel
{
    /// <summary>
    /// The capture prompt (url, name, folder, isTorrent, allowRename, warning): true starts the
    /// download. Asked when the settings say to confirm each download, or with a duplicate warning.
    /// </summary>
    public Func<string, string, string, bool, bool, string?, Task<bool>>? ConfirmDownloadPrompt { get; set; }

    /// <summary>Asked when a link's file is already downloading: add it as a mirror, download it separately, or cancel.</summary>
    public Func<DownloadItem, string, Task<MirrorOffer>>? MirrorOfferPrompt { get; set; }

    /// <summary>Asked when a download comes with the page it was found on: true sends that referer.</summary>
    public Func<DownloadItem, string, Task<bool>>? RefererPrompt { get; set; }

    /// <summary>Asks the user for a new name for the download.</summary>
    public Func<DownloadItem, Task>? RenameRequested { get; set; }

    /// <summary>Whether grabbed links are vetted by the AI link filter before the picker shows them.</summary>
    public bool AiLinkFilterActive => false;

    /// <summary>Progress of the AI link filter: "reading", then the final phase with the kept links.</summary>
    public event Action<string, List<string>>? LinkFilterProgress;

    /// <summary>Runs the AI link filter over the grabbed links.</summary>
    public Task RunLinkFilterAsync()
    {
        LinkFilterProgress?.Invoke("reading", []);
        LinkFilterProgress?.Invoke("done", []);
        return Task.CompletedTask;
    }

    /// <summary>Adds a link or a local .torrent file, asking what the rules say to ask. <paramref name="referer"/> is the page it came from.</summary>
    public async void AddDownload(string urlOrPath, string? referer = null)
    {
        try
        {
            await AddCoreAsync(urlOrPath, referer, interactive: true);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or InvalidOperationException)
        {
        }
    }

    /// <summary>Adds each link as its own download, in order.</summary>
    public async Task AddBatchAsync(IEnumerable<string> urls)
    {
        foreach (var url in urls.ToList())
            await AddCoreAsync(url, null, interactive: true);
    }

    /// <summary>Adds one download of <paramref name="primary"/> that may also fetch its file from the mirrors.</summary>
    public async Task AddWithMirrorsAsync(string primary, IEnumerable<string> mirrors)
    {
        if (await AddCoreAsync(primary, null, interactive: true) is { } item)
            foreach (var mirror in mirrors)
                MirrorPolicy.TryAdd(item, mirror);
        Persist();
    }

    /// <summary>
    /// A download handed over by the browser extension. With <paramref name="interactive"/> the
    /// prompts may ask the user; the result tells whether it was added.
    /// </summary>
    public async Task<bool> AddDownloadAsync(DownloadRequest request, bool interactive)
    {
        if (string.IsNullOrWhiteSpace(request.Url) || await AddCoreAsync(request.Url, null, interactive) is not { } item)
            return false;
        // Handed over from the browser: the toast offers "open when done" and "rename".
        if (!item.Incognito)
            Notifier.NotifyAdded(item);
        return true;
    }

    /// <summary>A feed's download (RssMonitorService.DownloadRequested): no prompts, saved in the feed's folder.</summary>
    public void AddToFolder(string url, string folder) => _ = AddCoreAsync(url, null, interactive: false, folder);

    private async Task<DownloadItem?> AddCoreAsync(string urlOrPath, string? referer, bool interactive, string? folder = null)
    {
        var text = (urlOrPath ?? string.Empty).Trim();
        if (text.Length == 0)
            return null;

        var torrentPath = text.StartsWith("file://", StringComparison.OrdinalIgnoreCase) && Uri.TryCreate(text, UriKind.Absolute, out var fileUri)
            ? fileUri.LocalPath
            : text;
        if (torrentPath.EndsWith(".torrent", StringComparison.OrdinalIgnoreCase) && File.Exists(torrentPath))
        {
            var torrent = Queue.AddTorrentFile(torrentPath);
            torrent.Incognito = Settings.IsIncognito;
            Persist();
            return torrent;
        }

        var isMagnet = text.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase);
        if (!isMagnet && (!Uri.TryCreate(text, UriKind.Absolute, out var uri) || uri.Scheme is not ("http" or "https" or "ftp" or "ftps")))
            return null;

        var name = NameFromUrl(text);
        var item = new DownloadItem
        {
            Url = text,
            FileName = name,
            IsTorrent = isMagnet || Path.GetExtension(name).Equals(".torrent", StringComparison.OrdinalIgnoreCase),
            Incognito = Settings.IsIncognito,
            DestinationPath = folder is null ? null : SaveLocations.UniquePath(folder, SaveLocations.SafeName(name)),
        };

        if (interactive && !item.IsTorrent && MirrorOfferPrompt is { } offer
            && Downloads.FirstOrDefault(d => IsRunning(d) && !d.IsTorrent
                && string.Equals(d.FileName, item.FileName, StringComparison.OrdinalIgnoreCase)
                && MirrorPolicy.Reject(d, text) is null) is { } running)
        {
            switch (await offer(running, text))
            {
                case MirrorOffer.Add:
                    MirrorPolicy.TryAdd(running, text);
                    Persist();
                    return null;
                case MirrorOffer.Cancel:
                    return null;
            }
        }

        var duplicate = Settings.WarnOnDuplicate && Downloads.Any(d => string.Equals(d.Url, text, StringComparison.OrdinalIgnoreCase));
        if (interactive && (Settings.ConfirmEachDownload || duplicate) && ConfirmDownloadPrompt is { } confirm)
        {
            var warning = duplicate ? Loc.Get("Add_DuplicateWarning") : null;
            if (!await confirm(text, item.FileName, SaveLocations.FolderFor(Settings, item.FileName, text), item.IsTorrent, !item.IsTorrent, warning))
                return null;
        }

        if (interactive && !string.IsNullOrWhiteSpace(referer) && RefererPrompt is { } askReferer)
            await askReferer(item, referer);

        Queue.Add(item);
        Persist();
        return item;
    }

    private static bool IsRunning(DownloadItem item) =>
        item.Status is DownloadStatus.Downloading or DownloadStatus.Queued;

    /// <summary>The file name a link points at: the last path segment, or the magnet's display name.</summary>
    private static string NameFromUrl(string url)
    {
        if (url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase))
            return MonoTorrent.MagnetLink.TryParse(url, out var link) && link!.Name is { Length: > 0 } dn ? dn : "magnet";
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            return url;
        var name = Uri.UnescapeDataString(uri.Segments.LastOrDefault() ?? string.Empty).Trim('/');
        foreach (var c in Path.GetInvalidFileNameChars())
            name = name.Replace(c, '_');
        return name.Length > 0 ? name : uri.Host;
    }
}
