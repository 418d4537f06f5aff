/*
 * Tests the checks made on proposed mirrors and the rules for when mirrors are sought. A local
 * server serves a 100,000-byte file in several variants: a shorter one, one with a single changed
 * byte, one that ignores Range, and one missing path. Each proposed URL must come back with the
 * matching MirrorCheck verdict. MirrorDiscovery.Adopt must then take over only the verified
 * mirror. A second test checks when a transfer counts as struggling and when an item can use
 * mirrors.
 */
using System.Net;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

public class MirrorDiscoveryTests
{
    private static readonly byte[] File = Enumerable.Range(0, 100_000).Select(i => (byte)(i * 7)).ToArray();

    [Fact]
    public async Task Each_proposed_mirror_is_checked_for_size_ranges_and_first_bytes()
    {
        var other = File.ToArray();
        // Flipping one early byte gives a copy of the right size that differs within its first
        // bytes.
        other[10] ^= 0xFF;
        using var server = new LocalHttp(async c =>
        {
            var path = c.Request.Url!.AbsolutePath;
            if (path == "/missing") { c.Response.StatusCode = 404; return; }
            // /short is the first 5,000 bytes. Any path not named here, such as /good, serves the
            // real file.
            var body = path switch { "/short" => File[..5000], "/other" => other, _ => File };
            var range = c.Request.Headers["Range"];
            // Without a Range header, or on /noranges, the full body goes back with status 200.
            if (range is null || path == "/noranges")
            {
                c.Response.ContentLength64 = body.Length;
                await c.Response.OutputStream.WriteAsync(body);
                return;
            }
            // The requested range end, taken from "bytes=0-N", is clamped to the last byte.
            // Content-Range then reports the true length, so /short says 5000 where 100,000 is
            // expected.
            var end = Math.Min(int.Parse(range.Split('-')[1]), body.Length - 1);
            c.Response.StatusCode = 206;
            c.Response.AddHeader("Content-Range", $"bytes 0-{end}/{body.Length}");
            c.Response.ContentLength64 = end + 1;
            await c.Response.OutputStream.WriteAsync(body.AsMemory(0, end + 1));
        });
        var item = new DownloadItem { Url = server.Url + "/file.bin", TotalBytes = File.Length };
        string[] proposed =
        [
            server.Url + "/file.bin", server.Url + "/good", server.Url + "/short", server.Url + "/noranges",
            server.Url + "/other", server.Url + "/missing", "http://127.0.0.1:9/gone",
        ];
        // The proposer returns the fixed list regardless of its input, and every check gets a
        // fresh HttpClient.
        var discovery = new MirrorDiscovery((_, _) => Task.FromResult<IReadOnlyList<string>>(proposed), () => new HttpClient());

        var verdicts = await discovery.DiscoverAsync(item, CancellationToken.None);

        // Verdicts are keyed by path after the server URL. The unreachable one has no server
        // prefix and is looked up by host.
        var outcomes = verdicts.ToDictionary(v => v.Url[server.Url.Length..], v => v.Outcome);
        Assert.Equal(MirrorCheck.Verified, outcomes["/good"]);
        Assert.Equal(MirrorCheck.SizeMismatch, outcomes["/short"]);
        Assert.Equal(MirrorCheck.NoRanges, outcomes["/noranges"]);
        Assert.Equal(MirrorCheck.ContentMismatch, outcomes["/other"]);
        Assert.Equal(MirrorCheck.HttpError, outcomes["/missing"]);
        Assert.Equal(MirrorCheck.Unreachable, verdicts.Single(v => v.Host == "127.0.0.1" && v.Url.EndsWith("/gone")).Outcome);
        // The item's own URL is not judged as a mirror of itself.
        Assert.False(outcomes.ContainsKey("/file.bin"));
        // The verified verdict comes first in the list.
        Assert.True(verdicts[0].IsVerified);

        // Adopt adds only the one verified URL as a mirror and returns how many it added.
        Assert.Equal(1, MirrorDiscovery.Adopt(item, verdicts));
        Assert.Equal([server.Url + "/good"], item.Mirrors);
    }

    [Fact]
    public void Struggling_means_failed_or_stalled_and_mirrors_are_for_unfinished_web_downloads()
    {
        Assert.True(TransferEvidence.IsStruggling(new DownloadItem { Status = DownloadStatus.Failed }));
        // A burst followed by ten zero-speed samples counts as stalled. Ten steady samples do not,
        // and neither do just two zero samples.
        Assert.True(TransferEvidence.IsStruggling(new DownloadItem { Status = DownloadStatus.Downloading, SpeedHistory = [50_000, .. new double[10]] }));
        Assert.False(TransferEvidence.IsStruggling(new DownloadItem { Status = DownloadStatus.Downloading, SpeedHistory = Enumerable.Repeat(50_000.0, 10).ToArray() }));
        Assert.False(TransferEvidence.IsStruggling(new DownloadItem { Status = DownloadStatus.Downloading, SpeedHistory = [0, 0] }));

        Assert.True(MirrorCandidates.IsEligible(new DownloadItem { Url = "https://a.example/f.iso", Status = DownloadStatus.Failed }));
        Assert.False(MirrorCandidates.IsEligible(new DownloadItem { Url = "https://a.example/f.iso", Status = DownloadStatus.Completed }));
        // Mirrors are for unfinished web downloads: a completed item or a torrent is not eligible.
        Assert.False(MirrorCandidates.IsEligible(new DownloadItem { Url = "magnet:?xt=urn:btih:00", IsTorrent = true }));
    }
}
