using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// Builds the app's outbound HttpClient from the network settings: the proxy (None / System /
/// Custom HTTP or SOCKS5 with credentials), the DNS mode (System, or DNS over HTTPS / TLS at the
/// chosen provider), secure transport ("HttpsOnly" refuses plain http except to this machine),
/// the user agent, and anti-fingerprinting (a common browser's user agent and headers, except
/// on the privacy-exempt sites).
/// </summary>
internal static class RoutedClientFactory
{
    /// <summary>The user agent sent while anti-fingerprinting is on: a common desktop browser's.</summary>
    public const string BrowserUserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:128.0) Gecko/20100101 Firefox/128.0";

    /// <summary>The settings that need a new client when they change.</summary>
    public static readonly HashSet<string> NetworkSettings =
    [
        nameof(AppSettings.ProxyMode), nameof(AppSettings.ProxyType), nameof(AppSettings.ProxyHost), nameof(AppSettings.ProxyPort),
        nameof(AppSettings.ProxyUsername), nameof(AppSettings.ProxyPassword), nameof(AppSettings.DnsMode),
        nameof(AppSettings.DnsProvider), nameof(AppSettings.DnsCustomServer),
    ];

    public static HttpClient Create(AppSettings settings)
    {
        var handler = new SocketsHttpHandler
        {
            AllowAutoRedirect = true,
            ConnectTimeout = TimeSpan.FromSeconds(20),
            PooledConnectionLifetime = TimeSpan.FromMinutes(5),
            MaxConnectionsPerServer = 64,
        };
        switch (settings.ProxyMode)
        {
            case "None":
                handler.UseProxy = false;
                break;
            case "Custom" when !string.IsNullOrWhiteSpace(settings.ProxyHost):
                var scheme = settings.ProxyType == "Socks5" ? "socks5" : "http";
                var proxy = new WebProxy(new Uri($"{scheme}://{settings.ProxyHost.Trim()}:{settings.ProxyPort}"));
                if (!string.IsNullOrEmpty(settings.ProxyUsername))
                    proxy.Credentials = new NetworkCredential(settings.ProxyUsername, SecureStore.UnprotectString(settings.ProxyPassword));
                handler.Proxy = proxy;
                handler.UseProxy = true;
                break;
        }
        if (settings.DnsMode is "DoH" or "DoT")
        {
            var dns = new SecureDns(settings.DnsMode, settings.DnsProvider, settings.DnsCustomServer);
            handler.ConnectCallback = dns.ConnectAsync;
        }
        return new HttpClient(new PolicyHandler(settings) { InnerHandler = handler }) { Timeout = Timeout.InfiniteTimeSpan };
    }

    private sealed class PolicyHandler(AppSettings settings) : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken ct)
        {
            var uri = request.RequestUri!;
            if (settings.SecureTransport == "HttpsOnly" && uri.Scheme == Uri.UriSchemeHttp && !uri.IsLoopback)
                throw new HttpRequestException(Loc.Get("Fail_HttpsOnly"));
            bool exempt = settings.PrivacyExemptSites.Any(s => uri.Host.Equals(s, StringComparison.OrdinalIgnoreCase)
                || uri.Host.EndsWith("." + s, StringComparison.OrdinalIgnoreCase));
            if (settings.AntiFingerprintEnabled && !exempt)
            {
                request.Headers.UserAgent.Clear();
                request.Headers.TryAddWithoutValidation("User-Agent", BrowserUserAgent);
                request.Headers.AcceptLanguage.Clear();
                request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue("en-US"));
                request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue("en", 0.5));
                if (request.Headers.Accept.Count == 0)
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
            }
            else if (request.Headers.UserAgent.Count == 0)
            {
                request.Headers.TryAddWithoutValidation("User-Agent",
                    string.IsNullOrWhiteSpace(settings.UserAgent) ? AppSettings.DefaultUserAgent : settings.UserAgent);
            }
            return base.SendAsync(request, ct);
        }
    }
}

/// <summary>Resolves host names over DNS over HTTPS (RFC 8484) or DNS over TLS (RFC 7858).</summary>
internal sealed class SecureDns(string mode, string provider, string customServer)
{
    private static readonly HttpClient Bootstrap = new() { Timeout = TimeSpan.FromSeconds(10) };
    private readonly Dictionary<string, (IPAddress[] Addresses, DateTime Until)> _cache = new(StringComparer.OrdinalIgnoreCase);

    public async ValueTask<Stream> ConnectAsync(SocketsHttpConnectionContext context, CancellationToken ct)
    {
        var host = context.DnsEndPoint.Host;
        var addresses = IPAddress.TryParse(host, out var ip) ? [ip]
            : host.Equals("localhost", StringComparison.OrdinalIgnoreCase) ? await Dns.GetHostAddressesAsync(host, ct)
            : await ResolveAsync(host, ct);
        var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
        try
        {
            await socket.ConnectAsync(addresses, context.DnsEndPoint.Port, ct);
            return new NetworkStream(socket, ownsSocket: true);
        }
        catch
        {
            socket.Dispose();
            throw;
        }
    }

    public async Task<IPAddress[]> ResolveAsync(string host, CancellationToken ct)
    {
        lock (_cache)
            if (_cache.TryGetValue(host, out var hit) && hit.Until > DateTime.UtcNow)
                return hit.Addresses;
        var found = await QueryAsync(host, 1, ct);
        if (found.Length == 0)
            found = await QueryAsync(host, 28, ct);
        if (found.Length == 0)
            throw new HttpRequestException($"{host}: no address ({mode})");
        lock (_cache)
            _cache[host] = (found, DateTime.UtcNow.AddMinutes(5));
        return found;
    }

    private async Task<IPAddress[]> QueryAsync(string host, ushort type, CancellationToken ct)
    {
        var query = BuildQuery(host, type);
        byte[] answer;
        if (mode == "DoH")
        {
            var url = provider switch
            {
                "Google" => "https://dns.google/dns-query",
                "Quad9" => "https://dns.quad9.net/dns-query",
                "Custom" => customServer.Trim(),
                _ => "https://cloudflare-dns.com/dns-query",
            };
            using var content = new ByteArrayContent(query);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/dns-message");
            using var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/dns-message"));
            using var response = await Bootstrap.SendAsync(request, ct);
            response.EnsureSuccessStatusCode();
            answer = await response.Content.ReadAsByteArrayAsync(ct);
        }
        else
        {
            var server = provider switch
            {
                "Google" => "dns.google",
                "Quad9" => "dns.quad9.net",
                "Custom" => customServer.Trim().Replace("tls://", string.Empty, StringComparison.OrdinalIgnoreCase),
                _ => "one.one.one.one",
            };
            int port = 853;
            if (server.LastIndexOf(':') is var colon and > 0 && int.TryParse(server[(colon + 1)..], out var p))
                (server, port) = (server[..colon], p);
            using var tcp = new TcpClient();
            await tcp.ConnectAsync(server, port, ct);
            await using var tls = new SslStream(tcp.GetStream());
            await tls.AuthenticateAsClientAsync(new SslClientAuthenticationOptions { TargetHost = server }, ct);
            var framed = new byte[query.Length + 2];
            BinaryPrimitives.WriteUInt16BigEndian(framed, (ushort)query.Length);
            query.CopyTo(framed, 2);
            await tls.WriteAsync(framed, ct);
            var length = new byte[2];
            await tls.ReadExactlyAsync(length, ct);
            answer = new byte[BinaryPrimitives.ReadUInt16BigEndian(length)];
            await tls.ReadExactlyAsync(answer, ct);
        }
        return ParseAnswer(answer, type);
    }

    internal static byte[] BuildQuery(string host, ushort type)
    {
        var ms = new MemoryStream();
        ms.Write([0, 0, 1, 0, 0, 1, 0, 0, 0, 0, 0, 0]); // id 0 (RFC 8484), recursion desired, one question
        foreach (var label in host.TrimEnd('.').Split('.'))
        {
            var bytes = System.Text.Encoding.ASCII.GetBytes(new IdnMapping().GetAscii(label));
            ms.WriteByte((byte)bytes.Length);
            ms.Write(bytes);
        }
        ms.Write([0, (byte)(type >> 8), (byte)type, 0, 1]);
        return ms.ToArray();
    }

    internal static IPAddress[] ParseAnswer(byte[] m, ushort type)
    {
        int answers = BinaryPrimitives.ReadUInt16BigEndian(m.AsSpan(6));
        int pos = 12;
        for (int q = BinaryPrimitives.ReadUInt16BigEndian(m.AsSpan(4)); q > 0; q--)
            pos = SkipName(m, pos) + 4;
        var found = new List<IPAddress>();
        for (; answers > 0; answers--)
        {
            pos = SkipName(m, pos);
            var rtype = BinaryPrimitives.ReadUInt16BigEndian(m.AsSpan(pos));
            var rdlength = BinaryPrimitives.ReadUInt16BigEndian(m.AsSpan(pos + 8));
            pos += 10;
            if (rtype == type && rdlength is 4 or 16)
                found.Add(new IPAddress(m.AsSpan(pos, rdlength)));
            pos += rdlength;
        }
        return [.. found];
    }

    private static int SkipName(byte[] m, int pos)
    {
        while (m[pos] != 0)
        {
            if ((m[pos] & 0xC0) == 0xC0)
                return pos + 2;
            pos += m[pos] + 1;
        }
        return pos + 1;
    }
}

/// <summary>One-shot fetches of the app (update checks and the like) through the routed client.</summary>
public static class RoutedFetch
{
    /// <summary>
    /// GETs <paramref name="url"/> and returns its body; throws HttpRequestException on an error
    /// status or a body over <paramref name="maxBytes"/>, and TimeoutException after <paramref name="timeout"/>.
    /// </summary>
    public static async Task<byte[]> GetBytesAsync(HttpClient routed, string url, TimeSpan timeout, long maxBytes,
        Action<HttpRequestMessage>? configure = null, CancellationToken ct = default)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
        cts.CancelAfter(timeout);
        try
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            configure?.Invoke(request);
            using var response = await routed.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cts.Token);
            response.EnsureSuccessStatusCode();
            if (response.Content.Headers.ContentLength > maxBytes)
                throw new HttpRequestException($"{url}: the answer is larger than {maxBytes} bytes.");
            await using var stream = await response.Content.ReadAsStreamAsync(cts.Token);
            var body = new MemoryStream();
            var buffer = new byte[81920];
            int n;
            while ((n = await stream.ReadAsync(buffer, cts.Token)) > 0)
            {
                if (body.Length + n > maxBytes)
                    throw new HttpRequestException($"{url}: the answer is larger than {maxBytes} bytes.");
                body.Write(buffer, 0, n);
            }
            return body.ToArray();
        }
        catch (OperationCanceledException) when (!ct.IsCancellationRequested)
        {
            throw new TimeoutException($"{url}: no answer within {timeout.TotalSeconds:0} s.");
        }
    }
}
