using TorteFen.Models;

namespace TorteFen.Services;

// SKELETON (issue 5 replaces it)
public sealed class CompositeDownloadService(HttpDownloadService http, FtpDownloadService ftp, Func<MagnetDownloadService> magnet) : IDownloadService
{

    public bool CanHandle(DownloadItem item) => throw new NotImplementedException();

    public Task DownloadAsync(DownloadItem item, CancellationToken ct) => throw new NotImplementedException();
}
