using System.Collections.ObjectModel;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// The download list and its scheduler: starts queued items as slots, the download window and
/// their scheduled time allow, retries failures, runs the post-completion steps and watches the
/// watch folder.
/// </summary>
public sealed class DownloadQueue
{
    public DownloadQueue(AppSettings settings, IDownloadService engine, IUiDispatcher ui)
    {
    }

    /// <summary>Every download.</summary>
    public ObservableCollection<DownloadItem> Items { get; } = [];

    public event Action<DownloadItem>? Completed;
    public event Action<DownloadItem>? Failed;
    public event Action? Drained;

    public void Add(DownloadItem item) => Items.Add(item);

    public DownloadItem AddTorrentFile(string path)
    {
        var item = new DownloadItem { Url = path, IsTorrent = true, FileName = Path.GetFileNameWithoutExtension(path) };
        Add(item);
        return item;
    }

    public void Pause(DownloadItem item) { }
    public void Resume(DownloadItem item) { }
    public void Retry(DownloadItem item) { }
    public Task RemoveAsync(DownloadItem item, bool deleteFile) { Items.Remove(item); return Task.CompletedTask; }
    public void PauseAll() { }
    public void ResumeAll() { }
    public Task<bool> VerifyAsync(DownloadItem item, string hash) => Task.FromResult(false);
    public void Start() { }
}
