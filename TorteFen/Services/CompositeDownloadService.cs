using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>Hands each item to the service of its protocol: torrents and magnets, FTP(S), HTTP(S).</summary>
public sealed class CompositeDownloadService(HttpDownloadService http, FtpDownloadService ftp, Func<MagnetDownloadService> magnet) : IDownloadService
{
    /// <summary>The HTTP service, whose RoutedClient the other fetches use.</summary>
    public HttpDownloadService Http => http;

    /// <summary>The torrent engine's service (created on first use).</summary>
    public MagnetDownloadService Torrents => magnet();

    public bool CanHandle(DownloadItem item) => ServiceFor(item) is not null;

    public Task DownloadAsync(DownloadItem item, CancellationToken ct) =>
        (ServiceFor(item) ?? throw new DownloadFailedException(Loc.Get("Fail_Unsupported"), Loc.Get("Advice_Unsupported"), needsHuman: true))
            .DownloadAsync(item, ct);

    private IDownloadService? ServiceFor(DownloadItem item) =>
        item.IsTorrent || item.Url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase) ? magnet()
            : ftp.CanHandle(item) ? ftp
            : http.CanHandle(item) ? http
            : null;
}
