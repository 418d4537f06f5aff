using TorteFen.Models;

namespace TorteFen.Services;

// SKELETON (issue 5 replaces it)
public sealed class HttpDownloadService(AppSettings settings, TokenBucket bucket, IUiDispatcher ui) : IDownloadService
{
    public HttpClient RoutedClient { get; } = new();
    public bool CanHandle(DownloadItem item) => throw new NotImplementedException();

    public Task DownloadAsync(DownloadItem item, CancellationToken ct) => throw new NotImplementedException();
}
