/*
 * Saves one normal and one incognito download, loads them back through a fresh DownloadStore, and
 * checks that only the normal one returns, with its state, priority, limit, tags and mirrors
 * intact.
 */
using TorteFen.Models;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

public class DownloadStoreTests
{
    [Fact]
    public void Saved_downloads_load_back_without_incognito_ones()
    {
        using var dir = new TempDir();
        var kept = new DownloadItem
        {
            Url = "https://example.org/file.iso",
            FileName = "file.iso",
            Status = DownloadStatus.Paused,
            BytesReceived = 1024,
            TotalBytes = 4096,
            Priority = DownloadPriority.High,
            SpeedLimitKB = 512,
            Tags = ["linux"],
            Mirrors = { "https://mirror.example.net/file.iso" },
        };
        var secret = new DownloadItem { Url = "https://example.org/secret.bin", Incognito = true };
        new DownloadStore(dir.Path).Save([kept, secret]);

        var loaded = Assert.Single(new DownloadStore(dir.Path).Load());

        Assert.Equal(kept.Id, loaded.Id);
        Assert.Equal(DownloadStatus.Paused, loaded.Status);
        // Progress is derived from the byte counts: 1024 of 4096 bytes is 25 percent.
        Assert.Equal(25, loaded.Progress);
        Assert.Equal(DownloadPriority.High, loaded.Priority);
        Assert.Equal(512, loaded.SpeedLimitKB);
        Assert.Equal(["linux"], loaded.Tags);
        Assert.Equal(["https://mirror.example.net/file.iso"], loaded.Mirrors);
        // SizeLine is a computed display property and must not be written to downloads.json.
        Assert.DoesNotContain("SizeLine", File.ReadAllText(Path.Combine(dir.Path, "downloads.json")));
    }
}
