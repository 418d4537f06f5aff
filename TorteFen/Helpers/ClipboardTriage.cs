using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace TorteFen.Helpers;

/// <summary>
/// Sorts pasted clipboard text into download links, embedded files (base64 <c>data:</c>
/// URIs) and lines that are refused: links to this machine or the local network, and
/// HTTP header lines (e.g. a pasted <c>Cookie:</c>).
/// </summary>
public static partial class ClipboardTriage
{
    public sealed record Artifact(string Name, byte[] Bytes);

    /// <summary>
    /// <see cref="Links"/> holds one link per line; <see cref="Artifacts"/> are to be written
    /// into <see cref="Dest"/> after the caller's own path check.
    /// </summary>
    public sealed record Result(string Links, string Dest, IReadOnlyList<Artifact> Artifacts, string[] Blocked);

    public static Result Triage(string text, string destFolder)
    {
        var links = new List<string>();
        var artifacts = new List<Artifact>();
        var blocked = new List<string>();
        foreach (var raw in (text ?? string.Empty).Split('\n'))
        {
            var line = raw.Trim();
            if (line.Length == 0)
                continue;
            if (HeaderLine().IsMatch(line))
            {
                blocked.Add(line);
                continue;
            }
            foreach (var token in line.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (token.StartsWith("magnet:", StringComparison.OrdinalIgnoreCase))
                    links.Add(token);
                else if (token.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
                {
                    if (DataUri(token, artifacts.Count + 1) is { } artifact)
                        artifacts.Add(artifact);
                }
                else if (Uri.TryCreate(token, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https" or "ftp" or "ftps")
                {
                    if (IsLocal(uri))
                        blocked.Add(token);
                    else
                        links.Add(token);
                }
            }
        }
        return new Result(string.Join("\n", links.Distinct(StringComparer.Ordinal)), destFolder, artifacts, blocked.ToArray());
    }

    /// <summary>A loopback, private, link-local or unspecified address, or a localhost name.</summary>
    private static bool IsLocal(Uri uri)
    {
        var host = uri.IdnHost;
        if (host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || host.EndsWith(".localhost", StringComparison.OrdinalIgnoreCase))
            return true;
        if (!IPAddress.TryParse(host, out var address))
            return false;
        if (address.IsIPv4MappedToIPv6)
            address = address.MapToIPv4();
        if (IPAddress.IsLoopback(address) || address.Equals(IPAddress.Any) || address.Equals(IPAddress.IPv6Any))
            return true;
        if (address.AddressFamily == AddressFamily.InterNetworkV6)
            return address.IsIPv6LinkLocal || address.IsIPv6SiteLocal || address.IsIPv6UniqueLocal;
        var b = address.GetAddressBytes();
        return b[0] == 10 || b[0] == 127 || b[0] == 0
            || (b[0] == 172 && b[1] >= 16 && b[1] <= 31)
            || (b[0] == 192 && b[1] == 168)
            || (b[0] == 169 && b[1] == 254);
    }

    /// <summary>A file from a base64 data URI, named clipboard-N with an extension from its media type.</summary>
    private static Artifact? DataUri(string token, int number)
    {
        var comma = token.IndexOf(',');
        if (comma < 0)
            return null;
        var meta = token[5..comma];
        if (!meta.EndsWith(";base64", StringComparison.OrdinalIgnoreCase))
            return null;
        try
        {
            var bytes = Convert.FromBase64String(token[(comma + 1)..]);
            var mediaType = meta[..^";base64".Length].Split(';')[0];
            var slash = mediaType.IndexOf('/');
            var extension = slash >= 0 ? mediaType[(slash + 1)..].Split('+')[0] : "bin";
            return new Artifact($"clipboard-{number}.{(extension.Length > 0 ? extension : "bin")}", bytes);
        }
        catch (FormatException)
        {
            return null;
        }
    }

    [GeneratedRegex(@"^(Cookie|Set-Cookie|Authorization|Proxy-Authorization|Referer|User-Agent|Host|Origin|X-[A-Za-z0-9-]+)\s*:", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)]
    private static partial Regex HeaderLine();
}
