/*
 * Runs the download engine against local servers: a LocalHttp server holding one random mebibyte,
 * a scripted FTP server on a loopback TCP port, and torrents made during the test. Each test
 * builds a DownloadQueue over the real HTTP, FTP and magnet services through Queue, then waits on
 * the queue's Completed and Failed events or polls item state. The HTTP server logs every request
 * in _ranges as its path plus its Range header. The tests count those entries to prove how many
 * parts, retries or probes the engine made.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Torrent;
using Xunit;

namespace TorteFen.Tests;

public sealed class EngineTests : IDisposable
{
    private readonly TempDir _dir = new();
    /// <summary>
    /// 1 &lt;&lt; 20 = 1,048,576 random bytes, enough to split into several parts.
    /// </summary>
    private readonly byte[] _data = RandomNumberGenerator.GetBytes(1 << 20);
    /// <summary>
    /// Requests arrive concurrently, so the handler adds to this list under a lock.
    /// </summary>
    private readonly List<string> _ranges = [];


    public void Dispose() => _dir.Dispose();

    /// <summary>
    /// At most four parts, with two automatic retries and no delay between them, so retry behaviour
    /// shows up quickly.
    /// </summary>
    private AppSettings Settings() => new() { DownloadFolder = _dir.Path, MaxParts = 4, AutoRetryDelaySeconds = 0, AutoRetryCount = 2 };

    private static DownloadQueue Queue(AppSettings s)
    {
        var ui = new InlineUi();
        // The bucket gets a delegate, so it reads the current global rate of s rather than a fixed
        // number.
        var bucket = new TokenBucket(() => s.EffectiveGlobalBytesPerSecond);
        var http = new HttpDownloadService(s, bucket, ui);
        var magnet = new MagnetDownloadService(s, ui);
        // The magnet service is passed as a factory, which here always returns the same instance.
        return new DownloadQueue(s, new CompositeDownloadService(http, new FtpDownloadService(s, bucket, ui), () => magnet), ui);
    }

    /// <summary>Serves _data at /file (ranges unless told), 404 at /missing; 16 KB writes, each after <paramref name="delayMs"/>.</summary>
    private LocalHttp Serve(bool ranges = true, int delayMs = 0, string? disposition = null) => new(async c =>
    {
        // A request without Range is logged as the path plus a trailing space, e.g. "/file ".
        var range = c.Request.Headers["Range"];
        lock (_ranges) _ranges.Add(c.Request.Url!.AbsolutePath + " " + range);
        if (c.Request.Url.AbsolutePath != "/file") { c.Response.StatusCode = 404; return; }
        long from = 0, to = _data.Length - 1;
        // Parses "bytes=from-to", where an open end means the last byte: "bytes=262144-" serves
        // 262144 to 1048575, 786432 bytes, with status 206.
        if (ranges && range is not null)
        {
            var spec = range["bytes=".Length..].Split('-');
            from = long.Parse(spec[0]);
            if (spec[1].Length > 0) to = long.Parse(spec[1]);
            c.Response.StatusCode = 206;
            c.Response.AddHeader("Content-Range", $"bytes {from}-{to}/{_data.Length}");
        }
        if (disposition is not null) c.Response.AddHeader("Content-Disposition", disposition);
        // With ranges off, the Range header is ignored and the whole file goes out with the
        // default status.
        c.Response.ContentLength64 = to - from + 1;
        for (long p = from; p <= to; p += 16384)
        {
            if (delayMs > 0) await Task.Delay(delayMs);
            // Writes are full 16384-byte blocks except maybe the last; the full file is exactly 64
            // of them.
            int n = (int)Math.Min(16384, to - p + 1);
            await c.Response.OutputStream.WriteAsync(_data.AsMemory((int)p, n));
        }
    });

    private static async Task<DownloadItem> RunAsync(DownloadQueue queue, DownloadItem item, bool start = true)
    {
        // RunContinuationsAsynchronously keeps the awaiting test from running inline on the thread
        // that raises the queue event.
        var done = new TaskCompletionSource<DownloadItem>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Completed and Failed both resolve the task, so callers check Status themselves; the wait
        // gives up after 30 s.
        queue.Completed += i => done.TrySetResult(i);
        queue.Failed += i => done.TrySetResult(i);
        queue.Add(item);
        if (start) queue.Start();
        return await done.Task.WaitAsync(TimeSpan.FromSeconds(30));
    }

    private static async Task Until(Func<bool> condition)
    {
        // Polls up to 300 × 50 ms = 15 s, then asserts once more so that a timeout fails the test.
        for (int i = 0; i < 300 && !condition(); i++) await Task.Delay(50);
        Assert.True(condition());
    }

    [Fact]
    public async Task Http_download_uses_several_parts_and_verifies_its_checksum()
    {
        using var server = Serve();
        var queue = Queue(Settings());
        bool drained = false;
        queue.Drained += () => drained = true;
        // Convert.ToHexString gives uppercase hex, so the expected hash must be accepted in that
        // case.
        var item = await RunAsync(queue, new DownloadItem { Url = server.Url + "/file", ExpectedHash = Convert.ToHexString(SHA256.HashData(_data)) });

        Assert.Equal(DownloadStatus.Completed, item.Status);
        Assert.Equal(Path.Combine(_dir.Path, "file"), item.DestinationPath);
        Assert.Equal(_data, File.ReadAllBytes(item.DestinationPath!));
        // Leaving out any open "bytes=0-" request, the number of range requests must equal
        // MaxParts, 4.
        Assert.Equal(4, _ranges.Count(r => r.StartsWith("/file bytes=") && r != "/file bytes=0-"));
        Assert.Equal(4, item.PartMap.Length);
        Assert.Equal(VerifyState.Match, item.VerifyStatus);
        Assert.True(drained);
    }

    [Fact]
    public async Task Automatic_connection_count_fetches_several_parts()
    {
        using var server = Serve();
        var s = Settings();
        // MaxParts 0 leaves the choice to the engine, which must give 8 parts for this 1 MiB file.
        s.MaxParts = 0;
        var item = await RunAsync(Queue(s), new DownloadItem { Url = server.Url + "/file" });

        Assert.Equal(DownloadStatus.Completed, item.Status);
        Assert.Equal(8, item.PartMap.Length);
    }

    [Fact]
    public async Task Pause_keeps_the_parts_and_a_restart_resumes_from_them()
    {
        using var server = Serve();
        var settings = Settings();
        var queue = Queue(settings);
        // The 256 KB/s limit keeps the download slow enough to pause partway.
        var item = new DownloadItem { Url = server.Url + "/file", SpeedLimitKB = 256 };
        queue.Add(item);
        queue.Start();
        await Until(() => item.BytesReceived > 200_000);
        queue.Pause(item);
        await Until(() => item.Status == DownloadStatus.Paused);
        Assert.True(item.ResumesFromPartial);
        // The pause leaves partial data and a ".part.state" file beside the destination.
        Assert.True(File.Exists(item.DestinationPath + ".part.state"));

        // A new start of the program: the item was left downloading.
        (item.Status, item.SpeedLimitKB) = (DownloadStatus.Downloading, 0);
        // Only the requests made after the restart are examined.
        int before = _ranges.Count;
        var done = await RunAsync(Queue(settings), item);
        Assert.Equal(DownloadStatus.Completed, done.Status);
        Assert.Equal(_data, File.ReadAllBytes(item.DestinationPath!));
        var parts = _ranges.Skip(before).Where(r => r != "/file bytes=0-").ToList();
        Assert.NotEmpty(parts);
        // 262144 is 1048576 / 4, where the second of four parts starts; the resumed parts must ask
        // from past their starts, so neither 0 nor 262144 may appear.
        Assert.DoesNotContain(parts, r => r.StartsWith("/file bytes=0-") || r.StartsWith("/file bytes=262144-"));
    }

    [Fact]
    public async Task Speed_limit_keeps_the_average_at_or_below_it()
    {
        using var server = Serve();
        var item = new DownloadItem { Url = server.Url + "/file", SpeedLimitKB = 400 };
        var clock = System.Diagnostics.Stopwatch.StartNew();
        await RunAsync(Queue(Settings()), item);
        Assert.Equal(DownloadStatus.Completed, item.Status);
        // 1024 KB at 400 KB/s takes at least 2.56 s; the measured average may exceed the limit by
        // at most 10%.
        Assert.True(_data.Length / 1024.0 / clock.Elapsed.TotalSeconds <= 400 * 1.1, $"{clock.Elapsed.TotalSeconds} s");
    }

    [Fact]
    public async Task Failing_link_that_needs_a_person_is_not_retried_and_fails_with_advice()
    {
        using var server = Serve();
        var item = await RunAsync(Queue(Settings()), new DownloadItem { Url = server.Url + "/missing" });
        Assert.Equal(DownloadStatus.ErrorNeedsHuman, item.Status);
        Assert.True(item.HasFailAdvice);
        // A single logged request shows the 404 was not retried, although AutoRetryCount is 2.
        Assert.Single(_ranges);
    }

    [Fact]
    public async Task Mirror_is_tried_when_the_link_fails()
    {
        using var server = Serve();
        var item = new DownloadItem { Url = server.Url + "/missing", Mirrors = [server.Url + "/file"] };
        await RunAsync(Queue(Settings()), item);
        Assert.Equal(DownloadStatus.Completed, item.Status);
        // After the fallback, the item's Url is the mirror that worked.
        Assert.Equal(server.Url + "/file", item.Url);
    }

    [Fact]
    public async Task Server_without_ranges_gives_one_stream_named_by_content_disposition_then_scanned()
    {
        using var server = Serve(ranges: false, disposition: "attachment; filename=\"report.bin\"");
        var s = Settings();
        (s.ScanOnCompletion, s.ScannerPath, s.ScannerArguments, s.ScannerThreatExitCode) = (true, "/bin/sh", "-c \"test -s $0 && exit 3\" {file}", 3);
        // The name comes from Content-Disposition. The scanner runs sh -c with the file as $0, and
        // test -s exits 3 for a non-empty file, which equals ScannerThreatExitCode, so the scan
        // reports a threat.
        var item = await RunAsync(Queue(s), new DownloadItem { Url = server.Url + "/file" });
        Assert.Equal(Path.Combine(_dir.Path, "report.bin"), item.DestinationPath);
        Assert.Equal(_data, File.ReadAllBytes(item.DestinationPath!));
        Assert.Equal(ScanState.Threat, item.ScanStatus);
    }

    [Fact]
    public async Task Excluded_type_is_skipped_before_any_request()
    {
        using var server = Serve();
        var s = Settings();
        // Extensions are given as a comma-separated list with spaces, and ".exe" in the URL path
        // matches one of them.
        s.ExcludedExtensions = "pdf, exe";
        var item = new DownloadItem { Url = server.Url + "/setup.exe" };
        var queue = Queue(s);
        queue.Add(item);
        queue.Start();
        // The excluded item fails without any request, so _ranges stays empty.
        await Until(() => item.Status == DownloadStatus.Failed);
        Assert.Empty(_ranges);
    }

    [Fact]
    public async Task Small_download_is_skipped_after_a_head_request()
    {
        using var server = Serve();
        var s = Settings();
        (s.SkipSmallDownloads, s.SmallDownloadKB) = (true, 2048);
        var item = new DownloadItem { Url = server.Url + "/file" };
        var queue = Queue(s);
        queue.Add(item);
        queue.Start();
        await Until(() => item.Status == DownloadStatus.Failed);
        // 2048 KB exceeds the 1 MiB file, so the single request without Range is the size check
        // and no data is fetched.
        Assert.Equal(["/file "], _ranges);
    }

    [Fact]
    public async Task Verify_reports_a_mismatch_for_a_wrong_hash()
    {
        var path = Path.Combine(_dir.Path, "a.bin");
        File.WriteAllBytes(path, _data);
        var item = new DownloadItem { DestinationPath = path, Status = DownloadStatus.Completed };
        var queue = Queue(Settings());
        // A 32-digit MD5 hash is accepted; the 64-zero hash fails and sets VerifyStatus to
        // Mismatch.
        Assert.True(await queue.VerifyAsync(item, Convert.ToHexString(MD5.HashData(_data))));
        Assert.False(await queue.VerifyAsync(item, new string('0', 64)));
        Assert.Equal(VerifyState.Mismatch, item.VerifyStatus);
    }

    [Fact]
    public void Download_window_wrapping_midnight_belongs_to_its_start_day()
    {
        var s = Settings();
        (s.DownloadWindowEnabled, s.DownloadWindowStartHour, s.DownloadWindowEndHour, s.DownloadWindowDays) = (true, 22, 6, 1 << (int)DayOfWeek.Monday);
        // The window runs from 22:00 to 06:00 across midnight, and only Monday's bit is set.
        var queue = Queue(s);
        // Tuesday 02:00 is the tail of Monday night's window.
        Assert.True(queue.WindowOpen(new DateTime(2026, 12, 15, 2, 0, 0)));  // Tuesday 02:00
        // Monday 02:00 belongs to Sunday night, whose day is not enabled.
        Assert.False(queue.WindowOpen(new DateTime(2026, 12, 14, 2, 0, 0))); // Monday 02:00
        // Monday noon is outside the hours.
        Assert.False(queue.WindowOpen(new DateTime(2026, 12, 14, 12, 0, 0)));
    }

    [Fact]
    public async Task Created_torrent_verifies_and_magnet_waits_for_metadata_both_listed()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_dir.Path, "album")).FullName;
        File.WriteAllBytes(Path.Combine(folder, "a.bin"), _data);
        File.WriteAllText(Path.Combine(folder, "b.txt"), "hello");
        // The torrent is made from the album folder inside the download folder, so its data
        // already sits where the queue looks.
        var torrent = TorrentCreator.Create(folder, [["http://127.0.0.1:1/announce"]], 0, false, null);
        var s = Settings();
        var queue = Queue(s);
        var done = new TaskCompletionSource<DownloadItem>();
        queue.Completed += i => done.TrySetResult(i);
        var item = queue.AddTorrentFile(torrent);
        var magnet = new DownloadItem { Url = "magnet:?xt=urn:btih:" + new string('a', 40) + "&dn=show&tr=udp%3A%2F%2Ft.example%3A80" };
        queue.Add(magnet);
        queue.Start();

        Assert.Same(item, await done.Task.WaitAsync(TimeSpan.FromSeconds(20)));
        Assert.Equal(DownloadStatus.Completed, item.Status);
        Assert.Equal("album", item.FileName);
        Assert.Equal(["a.bin", "b.txt"], item.Torrent!.Files.Select(f => f.Path));
        Assert.Single(item.Torrent.Trackers);
        await Until(() => magnet.Torrent is not null);
        Assert.Equal("show", magnet.FileName);
        Assert.Equal("udp://t.example:80", magnet.Torrent!.Trackers.Single().Url);
        // The magnet item is still Downloading once its details are parsed from the link.
        Assert.Equal(DownloadStatus.Downloading, magnet.Status);
        // Both the created torrent and the magnet are in the queue.
        Assert.Equal(2, queue.Items.Count);
    }

    [Fact]
    public async Task Created_torrent_finds_its_data_where_it_was_made()
    {
        var source = Directory.CreateDirectory(Path.Combine(_dir.Path, "elsewhere", "album")).FullName;
        File.WriteAllBytes(Path.Combine(source, "a.bin"), _data);
        var torrent = TorrentCreator.Create(source, null, 0, false, null);
        var queue = Queue(Settings());
        var done = new TaskCompletionSource<DownloadItem>();
        queue.Completed += i => done.TrySetResult(i);
        // The second argument points the item at the folder the torrent was made from, which
        // becomes its DestinationPath although it lies outside the download folder.
        var item = queue.AddTorrentFile(torrent, source);
        queue.Start();

        Assert.Same(item, await done.Task.WaitAsync(TimeSpan.FromSeconds(20)));
        Assert.Equal(source, item.DestinationPath);
    }

    [Fact]
    public async Task Watch_folder_link_list_is_added()
    {
        var watch = Directory.CreateDirectory(Path.Combine(_dir.Path, "watch")).FullName;
        var s = Settings();
        (s.WatchFolderEnabled, s.WatchFolderPath, s.MaxConcurrentDownloads) = (true, watch, 1);
        var queue = Queue(s);
        queue.Start();
        // The file is written after Start, so the watcher must pick up a new file; the line that
        // is not a link is ignored.
        File.WriteAllText(Path.Combine(watch, "links.txt"), "not a link\nftp://127.0.0.1:1/x.iso\n");
        await Until(() => queue.Items.Count == 1);
        Assert.Equal("ftp://127.0.0.1:1/x.iso", queue.Items[0].Url);
    }

    [Fact]
    public async Task Ftp_download_resumes_from_the_partial_file()
    {
        // Port 0 lets the system pick a free port, read back later from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        long rest = -1;
        _ = Task.Run(async () =>
        {
            using var control = await listener.AcceptTcpClientAsync();
            var stream = control.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            async Task Say(string line) => await stream.WriteAsync(Encoding.ASCII.GetBytes(line + "\r\n"));
            await Say("220 ready");
            TcpListener? passive = null;
            while (await reader.ReadLineAsync() is { } line)
            {
                var (verb, arg) = (line.Split(' ')[0].ToUpperInvariant(), line.Contains(' ') ? line[(line.IndexOf(' ') + 1)..] : "");
                if (verb == "USER") await Say("331 password");
                else if (verb == "PASS") await Say("230 in");
                else if (verb == "TYPE") await Say("200 ok");
                else if (verb == "FEAT") await Say("211-Features:\r\n SIZE\r\n REST STREAM\r\n211 End");
                else if (verb == "PWD") await Say("257 \"/\"");
                else if (verb == "SIZE") await Say(arg.EndsWith("x.bin") ? $"213 {_data.Length}" : "550 no");
                else if (verb == "REST") { rest = long.Parse(arg); await Say("350 ok"); }
                else if (verb is "EPSV" or "PASV")
                {
                    passive = new TcpListener(IPAddress.Loopback, 0);
                    passive.Start();
                    int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                    // PASV sends the port as two bytes: port 50000 goes out as 195,80, since 195 ×
                    // 256 + 80 = 50000.
                    await Say(verb == "EPSV" ? $"229 Entering Extended Passive Mode (|||{port}|)" : $"227 Entering Passive Mode (127,0,0,1,{port >> 8},{port & 255})");
                }
                else if (verb == "RETR")
                {
                    await Say("150 sending");
                    // Sends the data from the REST offset, or from the start if none was given,
                    // then closes the data connection.
                    using (var data = await passive!.AcceptTcpClientAsync())
                        await data.GetStream().WriteAsync(_data.AsMemory((int)Math.Max(0, rest)));
                    passive.Stop();
                    await Say("226 done");
                }
                else if (verb == "QUIT") { await Say("221 bye"); break; }
                else await Say("502 no");
            }
        });
        var dest = Path.Combine(_dir.Path, "x.bin");
        // A 300,000-byte partial file should make the client send REST 300000 and append the rest
        // to it.
        File.WriteAllBytes(dest + ".part", _data[..300_000]);
        var item = new DownloadItem { Url = $"ftp://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/pub/x.bin", DestinationPath = dest };
        await RunAsync(Queue(Settings()), item);
        listener.Stop();
        Assert.Equal(DownloadStatus.Completed, item.Status);
        Assert.Equal(300_000, rest);
        Assert.Equal(_data, File.ReadAllBytes(dest));
    }
}
