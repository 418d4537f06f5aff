/*
 * Checks MirrorPolicy, which adds a URL as a mirror of an item only if it is a new web address on
 * a non-torrent download. It returns a resource key naming the reason when it refuses.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using Xunit;

namespace TorteFen.Tests;

public class MirrorPolicyTests
{
    [Fact]
    public void Only_new_web_urls_of_a_plain_download_become_mirrors()
    {
        var item = new DownloadItem { Url = "https://example.org/file.iso" };

        // Surrounding spaces are trimmed, so the trimmed URL is what ends up in Mirrors.
        Assert.True(MirrorPolicy.TryAdd(item, " https://mirror.example.net/file.iso "));
        Assert.Equal("Mirror_RejectDuplicate", MirrorPolicy.Reject(item, "https://mirror.example.net/file.iso"));
        // Duplicates are found against the main URL as well as existing mirrors, ignoring the case
        // of scheme and host.
        Assert.Equal("Mirror_RejectDuplicate", MirrorPolicy.Reject(item, "HTTPS://EXAMPLE.ORG/file.iso"));
        // A non-web scheme such as file: is refused as invalid.
        Assert.Equal("Mirror_RejectInvalid", MirrorPolicy.Reject(item, "file:///etc/passwd"));
        Assert.Equal("Mirror_RejectTorrent", MirrorPolicy.Reject(new DownloadItem { IsTorrent = true }, "https://x.org/a"));
        Assert.Equal(["https://mirror.example.net/file.iso"], item.Mirrors);
    }
}
