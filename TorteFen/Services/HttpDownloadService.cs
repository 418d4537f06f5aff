/*
 * A probe GET asking for the file from byte zero decides the mode: a 206 reply with a known total
 * length means parallel range fetches, anything else means one plain stream. The probe also
 * supplies the total size, an ETag or Last-Modified validator, a file name and any
 * server-announced mirrors. DownloadAsync then builds segments, either restored from the state
 * file or freshly split, and runs FetchAsync for each unfinished one against a shared file handle.
 * While the parts run, a background loop rewrites the state file. The final rename to the
 * destination happens only after every fetch has completed without throwing.
 */
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Win32.SafeHandles;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// HTTP(S) downloads. When the server accepts ranges the file is fetched in up to
/// <see cref="AppSettings.MaxParts"/> parallel parts into "&lt;file&gt;.part", whose progress is kept in
/// "&lt;file&gt;.part.state" so a pause, a failure or a restart resumes where it stopped; otherwise it is
/// one stream from the start. Every read takes from the global <see cref="TokenBucket"/> and the
/// item's own limit (<see cref="DownloadItem.SpeedLimitKB"/>, else PerDownloadLimitKBps).
/// </summary>
public sealed partial class HttpDownloadService : IDownloadService
{
    /// <summary>
    /// Lower bound on part size; Split never makes more parts than the total divided by this.
    /// </summary>
    private const int MinPartBytes = 64 * 1024;
    private static readonly TimeSpan StallTimeout = TimeSpan.FromSeconds(60);
    private readonly AppSettings _settings;
    private readonly TokenBucket _bucket;
    private readonly IUiDispatcher _ui;
    private HttpClient? _client;

    public HttpDownloadService(AppSettings settings, TokenBucket bucket, IUiDispatcher ui)
    {
        (_settings, _bucket, _ui) = (settings, bucket, ui);
        // When a network-related setting changes, the cached client is dropped so that the next
        // RoutedClient read builds a new one; downloads already running keep the client they
        // captured.
        settings.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName is { } name && RoutedClientFactory.NetworkSettings.Contains(name))
                _client = null; // the next use builds a client with the new routing
        };
    }

    /// <summary>The HttpClient every outbound fetch of the app uses (proxy, DNS, transport, user agent).</summary>
    public HttpClient RoutedClient => _client ??= RoutedClientFactory.Create(_settings);

    public bool CanHandle(DownloadItem item) =>
        !item.IsTorrent && Uri.TryCreate(item.Url, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https";

    public async Task DownloadAsync(DownloadItem item, CancellationToken ct)
    {
        var url = new Uri(item.Url);
        var client = RoutedClient;
        // The per-item bucket reads its limit through a lambda, so a changed SpeedLimitKB or
        // default takes effect without rebuilding it.
        var own = new TokenBucket(() => LimitOf(item, _settings));
        HttpResponseMessage probe;
        try
        {
            // An open Range from byte 0 doubles as a capability test; some servers answer 416 (for
            // example for an empty file), so the probe is then repeated with no Range header.
            probe = await SendAsync(client, url, 0, -1, ct);
            if (probe.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
            {
                probe.Dispose();
                probe = await SendAsync(client, url, -1, -1, ct);
            }
        }
        catch (HttpRequestException e)
        {
            throw new DownloadFailedException(Loc.Get("Fail_Network", e.Message), Loc.Get("Advice_Network"), inner: e);
        }
        using var _ = probe;
        ThrowOnError(probe);

        // Ranges are used only when the server replies 206 and states a total length above zero; a
        // 200 or a missing length means a single stream.
        bool ranges = probe.StatusCode == HttpStatusCode.PartialContent && probe.Content.Headers.ContentRange?.Length is > 0;
        long total = ranges ? probe.Content.Headers.ContentRange!.Length!.Value : probe.Content.Headers.ContentLength ?? -1;
        // The validator is saved with the state and compared on resume, so a changed file on the
        // server discards the saved parts instead of mixing old and new bytes.
        var validator = probe.Headers.ETag?.Tag ?? probe.Content.Headers.LastModified?.ToString("R", CultureInfo.InvariantCulture) ?? string.Empty;
        if (_settings.UseServerMirrors)
            AdoptServerMirrors(item, probe);

        var dest = item.DestinationPath;
        if (string.IsNullOrEmpty(dest))
        {
            // The name comes from the item, else from Content-Disposition or the URL, and
            // UniquePath avoids overwriting an existing file.
            var name = SaveLocations.SafeName(string.IsNullOrEmpty(item.FileName) ? FileNameOf(probe, url) : item.FileName);
            dest = SaveLocations.UniquePath(SaveLocations.FolderFor(_settings, name, item.Url), name);
            var chosen = dest;
            // The chosen path is copied into a local before the UI callback captures it.
            _ui.Run(() => { item.FileName = Path.GetFileName(chosen); item.DestinationPath = chosen; });
        }
        Directory.CreateDirectory(Path.GetDirectoryName(dest)!);
        var partPath = dest + ".part";
        var statePath = dest + ".part.state";
        _ui.Run(() => item.TotalBytes = total);

        // Saved segments are reused when LoadState accepts them; without ranges there is one
        // segment from 0 to the total, which is -1 when the length is unknown.
        Segment[] segments = ranges ? LoadState(statePath, partPath, total, validator) ?? Split(total, PartsFor(dest)) : [new Segment(0, total)];
        try
        {
            // OpenOrCreate keeps the bytes already in a partial file for resuming, while Create
            // truncates it because a plain stream always restarts from byte 0.
            using (var file = File.OpenHandle(partPath, ranges ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                await using var progress = new TransferProgress(item, _ui, segments);
                if (ranges)
                {
                    // The file is sized to the total first so that every part can write at its own
                    // offset.
                    if (RandomAccess.GetLength(file) != total)
                        RandomAccess.SetLength(file, total);
                    // Each segment issues its own range request, so the probe body is not needed
                    // here; in the single-stream branch the probe body is the data and is passed
                    // to FetchAsync.
                    probe.Dispose();
                    var running = segments.Where(s => !s.IsFinished)
                        .Select(s => FetchAsync(client, url, s, file, null, item, own, progress, ct)).ToList();
                    // The saver ends when the combined fetch task finishes, whether it succeeds or
                    // faults, and the finally block awaits it so that no state write is still
                    // pending when the handle closes.
                    var saver = SaveStateWhileRunningAsync(statePath, total, validator, segments, Task.WhenAll(running));
                    try { await Task.WhenAll(running); }
                    finally { await saver; }
                }
                else
                {
                    // A plain stream cannot resume, so any state file left from an earlier ranged
                    // attempt is removed.
                    File.Delete(statePath);
                    await FetchAsync(client, url, segments[0], file, probe, item, own, progress, ct);
                }
            }
        }
        catch (Exception e) when (e is not DownloadFailedException and not OperationCanceledException)
        {
            throw e is IOException or UnauthorizedAccessException
                ? new DownloadFailedException(Loc.Get("Fail_Disk", e.Message), Loc.Get("Advice_Disk"), needsHuman: true, inner: e)
                : new DownloadFailedException(Loc.Get("Fail_Network", e.Message), Loc.Get("Advice_Network"), inner: e);
        }
        finally
        {
            // State is kept only for a ranged download with some bytes done and at least one part
            // unfinished; ResumesFromPartial reports this to the UI.
            bool partial = ranges && File.Exists(partPath) && segments.Any(s => s.Done > 0) && !segments.All(s => s.IsFinished);
            if (ranges && partial)
                WriteState(statePath, total, validator, segments);
            _ui.Run(() => item.ResumesFromPartial = partial);
        }

        // This runs only when no exception escaped above, so a paused or failed download stays
        // under the .part name.
        File.Move(partPath, dest, overwrite: true);
        File.Delete(statePath);
        var size = new FileInfo(dest).Length;
        _ui.Run(() => { item.TotalBytes = size; item.BytesReceived = size; });
    }

    /// <summary>MaxParts; one part (an in-order stream, playable while it loads) for a video under StreamableVideoDownloads.</summary>
    private int PartsFor(string path) =>
        _settings.StreamableVideoDownloads && FileTypeInfo.ForFileName(path).Category == FileCategory.Video ? 1 : _settings.MaxParts;

    /// <summary>The item's own limit in bytes per second, else the per-download default; 0 = none.</summary>
    private static long LimitOf(DownloadItem item, AppSettings settings) =>
        item.SpeedLimitKB > 0 ? item.SpeedLimitKB * 1024L : Math.Max(0, settings.PerDownloadLimitKBps) * 1024L;

    /// <summary>Sends a GET for bytes from-to (inclusive; -1 open); from -1 sends no Range.</summary>
    private static Task<HttpResponseMessage> SendAsync(HttpClient client, Uri url, long from, long to, CancellationToken ct)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        if (from >= 0)
            request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(from, to >= 0 ? to : null);
        // ResponseHeadersRead returns once the headers arrive, so the body is read as a stream
        // rather than buffered in full.
        return client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct);
    }

    private static void ThrowOnError(HttpResponseMessage response)
    {
        int code = (int)response.StatusCode;
        if (code < 400)
            return;
        // 404 and 410, and 401, 403 and 407, are marked as needing the user; other errors of 400
        // or above are plain HTTP failures that a retry may clear.
        throw code switch
        {
            404 or 410 => new DownloadFailedException(Loc.Get("Fail_NotFound", code), Loc.Get("Advice_NotFound"), needsHuman: true),
            401 or 403 or 407 => new DownloadFailedException(Loc.Get("Fail_Denied", code), Loc.Get("Advice_Denied"), needsHuman: true),
            _ => new DownloadFailedException(Loc.Get("Fail_Http", code, response.ReasonPhrase ?? string.Empty), Loc.Get("Advice_Http")),
        };
    }

    /// <summary>
    /// Fetches one segment (from <paramref name="response"/> when given, else with a range request)
    /// and writes it at its place in the file.
    /// </summary>
    private async Task FetchAsync(HttpClient client, Uri url, Segment segment, SafeFileHandle file, HttpResponseMessage? response,
        DownloadItem item, TokenBucket own, TransferProgress progress, CancellationToken ct)
    {
        // A resumed segment continues at Start plus the bytes already done.
        long position = segment.Start + segment.Done;
        if (response is null)
        {
            // End is exclusive while the Range header is inclusive, hence End - 1.
            response = await SendAsync(client, url, position, segment.End - 1, ct);
            // Only a 206 reply starting exactly at the requested offset is accepted, since any
            // other reply would write bytes at the wrong place in the file.
            if (response.StatusCode != HttpStatusCode.PartialContent || response.Content.Headers.ContentRange?.From != position)
            {
                response.Dispose();
                ThrowOnError(response);
                throw new DownloadFailedException(Loc.Get("Fail_RangeLost"), Loc.Get("Advice_Http"));
            }
        }
        // The stall timer is restarted before every read, so it fires only when a single read
        // waits 60 seconds.
        using var stall = CancellationTokenSource.CreateLinkedTokenSource(ct);
        Interlocked.Increment(ref progress.Connections);
        try
        {
            using (response)
            {
                await using var stream = await response.Content.ReadAsStreamAsync(ct);
                var buffer = new byte[64 * 1024];
                while (segment.End < 0 || position < segment.End)
                {
                    int chunk = (int)Math.Min(buffer.Length, segment.End < 0 ? buffer.Length : segment.End - position);
                    // Limits are re-read on every pass, so a change in speed limits applies
                    // mid-transfer by shrinking the read size.
                    chunk = Math.Min(chunk, ChunkFor(LimitOf(item, _settings), _settings.EffectiveGlobalBytesPerSecond));
                    stall.CancelAfter(StallTimeout);
                    int n;
                    try { n = await stream.ReadAsync(buffer.AsMemory(0, chunk), stall.Token); }
                    catch (OperationCanceledException) when (!ct.IsCancellationRequested)
                    {
                        throw new DownloadFailedException(Loc.Get("Fail_Stalled"), Loc.Get("Advice_Network"));
                    }
                    if (n == 0)
                    {
                        // With an unknown length, end of stream is the normal finish; with a known
                        // end it means the server closed early.
                        if (segment.End < 0)
                            break;
                        throw new DownloadFailedException(Loc.Get("Fail_Truncated"), Loc.Get("Advice_Network"));
                    }
                    // Positional writes need no shared file pointer, so all segments write through
                    // one handle at once.
                    RandomAccess.Write(file, buffer.AsSpan(0, n), position);
                    position += n;
                    // The Interlocked update pairs with the Interlocked.Read in WriteState, which
                    // runs on the saver's thread.
                    Interlocked.Add(ref segment.Done, n);
                    // Throttling happens after the write: both the global bucket and the item's
                    // bucket are charged for the n bytes.
                    await _bucket.WaitAsync(n, ct);
                    await own.WaitAsync(n, ct);
                }
            }
        }
        catch (HttpRequestException e)
        {
            throw new DownloadFailedException(Loc.Get("Fail_Network", e.Message), Loc.Get("Advice_Network"), inner: e);
        }
        catch (IOException e) when (e.InnerException is System.Net.Sockets.SocketException || e.Source == "System.Net.Http")
        {
            throw new DownloadFailedException(Loc.Get("Fail_Network", e.Message), Loc.Get("Advice_Network"), inner: e);
        }
        finally
        {
            Interlocked.Decrement(ref progress.Connections);
        }
    }

    /// <summary>Smaller reads under a limit keep the rate smooth.</summary>
    private static int ChunkFor(long own, long global)
    {
        // Example: an own limit of 102400 and no global limit gives 102400 / 8 = 12800 bytes per
        // read; with no limit at all the buffer size alone caps the read.
        long rate = own > 0 && global > 0 ? Math.Min(own, global) : Math.Max(own, global);
        return rate <= 0 ? int.MaxValue : (int)Math.Clamp(rate / 8, 4096, 64 * 1024);
    }

    private static Segment[] Split(long total, int maxParts)
    {
        // 0 = automatic: eight parts, fewer for a small file.
        int parts = (int)Math.Clamp(Math.Min(Math.Clamp(maxParts == 0 ? 8 : maxParts, 1, 32), total / MinPartBytes), 1, 32);
        long size = total / parts;
        return Enumerable.Range(0, parts)
            .Select(i => new Segment(i * size, i == parts - 1 ? total : (i + 1) * size)).ToArray();
    }

    private static async Task SaveStateWhileRunningAsync(string path, long total, string validator, Segment[] segments, Task running)
    {
        while (await Task.WhenAny(running, Task.Delay(2000)) != running)
            WriteState(path, total, validator, segments);
    }

    /// <summary>"total validator" then "start end done" per part.</summary>
    private static void WriteState(string path, long total, string validator, Segment[] segments)
    {
        var lines = segments.Select(s => $"{s.Start} {s.End} {Interlocked.Read(ref s.Done)}").Prepend($"{total} {validator}");
        // Writing to a temporary file and then renaming it means a crash mid-write leaves the
        // previous state intact.
        File.WriteAllLines(path + ".tmp", lines);
        File.Move(path + ".tmp", path, overwrite: true);
    }

    /// <summary>The saved parts, when the partial file and the server's copy are still the same file.</summary>
    private static Segment[]? LoadState(string path, string partPath, long total, string validator)
    {
        try
        {
            if (!File.Exists(path) || !File.Exists(partPath))
                return null;
            var lines = File.ReadAllLines(path);
            var head = lines[0].Split(' ', 2);
            // The saved total and validator must both match the current probe, otherwise the
            // partial file is treated as stale.
            if (long.Parse(head[0], CultureInfo.InvariantCulture) != total || (head.Length > 1 ? head[1] : string.Empty) != validator)
                return null;
            // Each line must hold start, end and done; a short line raises
            // IndexOutOfRangeException and a bad number raises FormatException, and both lead to a
            // fresh split.
            return lines.Skip(1).Where(l => l.Length > 0).Select(l => l.Split(' ').Select(x => long.Parse(x, CultureInfo.InvariantCulture)).ToArray())
                .Select(v => new Segment(v[0], v[1], v[2])).ToArray() is { Length: > 0 } parts ? parts : null;
        }
        catch (Exception e) when (e is IOException or FormatException or IndexOutOfRangeException)
        {
            return null;
        }
    }

    /// <summary>The name from Content-Disposition (filename* first), else the URL's last segment.</summary>
    internal static string FileNameOf(HttpResponseMessage response, Uri url)
    {
        var disposition = response.Content.Headers.ContentDisposition;
        var name = disposition?.FileNameStar ?? disposition?.FileName?.Trim('"');
        if (string.IsNullOrWhiteSpace(name))
            name = Uri.UnescapeDataString(url.Segments.LastOrDefault()?.TrimEnd('/') ?? string.Empty);
        // The host is used when neither the header nor the path yields a name, for example for a
        // URL ending in a slash.
        return string.IsNullOrWhiteSpace(name) ? url.Host : name;
    }

    /// <summary>
    /// Group 1 is the URL inside the angle brackets; rel=duplicate must appear before the next
    /// comma, that is, in the same link-value.
    /// </summary>
    [GeneratedRegex("<([^>]+)>\\s*;[^,]*rel=\"?duplicate", RegexOptions.IgnoreCase)]
    private static partial Regex DuplicateLink();

    /// <summary>Takes the mirrors a server names in "Link: &lt;url&gt;; rel=duplicate" headers (RFC 6249).</summary>
    private void AdoptServerMirrors(DownloadItem item, HttpResponseMessage response)
    {
        if (!response.Headers.TryGetValues("Link", out var values))
            return;
        var urls = values.SelectMany(v => DuplicateLink().Matches(v)).Select(m => m.Groups[1].Value).ToList();
        if (urls.Count > 0)
            _ui.Run(() => { foreach (var u in urls) MirrorPolicy.TryAdd(item, u); });
    }
}
