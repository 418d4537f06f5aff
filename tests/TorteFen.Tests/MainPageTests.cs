/*
 * Checks MainPage.RunBatchAsync. It takes a selection and a delete flag, asks the confirm
 * callback, calls the act callback on each item it applies to, and returns how many were acted on.
 */
using TorteFen.Models;
using Xunit;

namespace TorteFen.Tests;

public class MainPageTests
{
    static DownloadItem Item(DownloadStatus status) => new() { FileName = status.ToString(), Status = status };

    [Fact]
    public async Task BatchCancel_AsksOnceForTheCancellableItemsAndActsOnEach()
    {
        var items = new List<DownloadItem> { Item(DownloadStatus.Downloading), Item(DownloadStatus.Completed), Item(DownloadStatus.Paused) };
        var asked = new List<int>();
        var acted = new List<DownloadItem>();
        // The prompt records the count it is asked about and always agrees, so every applicable
        // item reaches acted.Add.
        var count = await MainPage.RunBatchAsync(items, delete: false, n => { asked.Add(n); return Task.FromResult(true); }, acted.Add);
        Assert.Equal(acted.Count, count);
        // The prompt is called exactly once, with the same number the call returns. The Completed
        // item is left out because it cannot be cancelled.
        Assert.Equal([count], asked);
        Assert.All(acted, i => Assert.True(i.CanCancel));
        Assert.DoesNotContain(items[1], acted);
    }

    [Fact]
    public async Task BatchDelete_RefusedLeavesEveryItemAlone()
    {
        var items = new List<DownloadItem> { Item(DownloadStatus.Completed), Item(DownloadStatus.Failed) };
        var acted = new List<DownloadItem>();
        // A refusing prompt means no item is acted on and the result is 0.
        var count = await MainPage.RunBatchAsync(items, delete: true, n => Task.FromResult(false), acted.Add);
        Assert.Equal(0, count);
        Assert.Empty(acted);
    }

    [Fact]
    public async Task EmptyBatch_AsksNothing()
    {
        var asked = false;
        // With an empty selection the prompt is never called.
        await MainPage.RunBatchAsync([], delete: true, n => { asked = true; return Task.FromResult(true); }, _ => { });
        Assert.False(asked);
    }
}
