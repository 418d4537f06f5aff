using TorteFen.Models;

namespace TorteFen.Services;

// SKELETON (issue 5 replaces it)
public sealed class MagnetDownloadService(AppSettings settings, IUiDispatcher ui) : IDownloadService
{

    public bool CanHandle(DownloadItem item) => throw new NotImplementedException();

    public Task DownloadAsync(DownloadItem item, CancellationToken ct) => throw new NotImplementedException();
}
