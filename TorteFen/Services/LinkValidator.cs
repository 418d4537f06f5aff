/*
 * Returns the server-announced size as a long, with -1 meaning unknown, and reports a dead link by
 * throwing DownloadFailedException rather than by returning a value. Magnet links and local paths
 * never touch the network. An HTTP check first tries HEAD and falls back to a one-byte range GET
 * only when HEAD is refused as unsupported, and both requests share one 20-second limit. Status
 * codes are sorted into the same failure kinds that the HTTP download uses.
 */
using System.Net;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// Checks a link before its download starts (ValidateLinksBeforeStart) and learns its size
/// (for the small-download skip): an HTTP(S) link must answer HEAD (or a one-byte GET) without
/// an error; a magnet link must parse; a .torrent file must exist.
/// </summary>
public sealed class LinkValidator(AppSettings settings, Llm.LlmService? llm, Func<HttpClient> http)
{
    /// <summary>The size the server announces (-1 when unknown); throws DownloadFailedException for a dead link.</summary>
    public async Task<long> CheckAsync(DownloadItem item, CancellationToken ct)
    {
        if (item.Url.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase))
            return MonoTorrent.MagnetLink.TryParse(item.Url, out _) ? -1
                : throw new DownloadFailedException(Loc.Get("Fail_BadTorrent"), Loc.Get("Advice_BadTorrent"), needsHuman: true);
        // A string that does not parse as a URL is tested as a plain path; only a torrent needs
        // the file to exist, and anything else passes with an unknown size.
        if (!Uri.TryCreate(item.Url, UriKind.Absolute, out var uri) || uri.IsFile)
            return item.IsTorrent && !File.Exists(uri?.LocalPath ?? item.Url)
                ? throw new DownloadFailedException(Loc.Get("Fail_BadTorrent"), Loc.Get("Advice_BadTorrent"), needsHuman: true) : -1;
        if (uri.Scheme is not ("http" or "https"))
            return -1;
        using var timeout = CancellationTokenSource.CreateLinkedTokenSource(ct);
        // The timeout covers both requests together, not each one separately.
        timeout.CancelAfter(TimeSpan.FromSeconds(20));
        try
        {
            using var head = await http().SendAsync(new HttpRequestMessage(HttpMethod.Head, uri), HttpCompletionOption.ResponseHeadersRead, timeout.Token);
            // Only 405 and 501 fall back to GET; every other status, errors included, is judged
            // from the HEAD reply.
            if (head.StatusCode is not (HttpStatusCode.MethodNotAllowed or HttpStatusCode.NotImplemented))
                return Verdict(head, head.Content.Headers.ContentLength);
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(0, 0);
            using var get = await http().SendAsync(request, HttpCompletionOption.ResponseHeadersRead, timeout.Token);
            // For a ranged reply the total comes from Content-Range; a server that ignores the
            // range and sends 200 gives its Content-Length instead.
            return Verdict(get, get.Content.Headers.ContentRange?.Length ?? get.Content.Headers.ContentLength);
        }
        catch (HttpRequestException e)
        {
            throw new DownloadFailedException(Loc.Get("Fail_Network", e.Message), Loc.Get("Advice_Network"), inner: e);
        }
        catch (OperationCanceledException) when (!ct.IsCancellationRequested)
        {
            // The timeout firing while the caller has not cancelled is reported as a stall.
            throw new DownloadFailedException(Loc.Get("Fail_Stalled"), Loc.Get("Advice_Network"));
        }
    }

    private static long Verdict(HttpResponseMessage response, long? size)
    {
        int code = (int)response.StatusCode;
        if (code is 404 or 410)
            throw new DownloadFailedException(Loc.Get("Fail_NotFound", code), Loc.Get("Advice_NotFound"), needsHuman: true);
        if (code is 401 or 403 or 407)
            throw new DownloadFailedException(Loc.Get("Fail_Denied", code), Loc.Get("Advice_Denied"), needsHuman: true);
        if (code >= 400)
            throw new DownloadFailedException(Loc.Get("Fail_Http", code, response.ReasonPhrase ?? string.Empty), Loc.Get("Advice_Http"));
        return size ?? -1;
    }
}
