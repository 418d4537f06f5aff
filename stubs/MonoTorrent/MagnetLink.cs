// Stand-in for MonoTorrent's engine, with no swarm networking: magnet link parsing.
using System.Net;

namespace MonoTorrent;

/// <summary>A parsed magnet link: info-hash (xt=urn:btih:), display name (dn), trackers (tr), web seeds (ws).</summary>
public sealed class MagnetLink
{
    /// <summary>Lowercase hex SHA-1 info-hash.</summary>
    public string InfoHash { get; }
    public string? Name { get; }
    public IReadOnlyList<string> Trackers { get; }
    public IReadOnlyList<string> WebSeeds { get; }

    MagnetLink(string infoHash, string? name, List<string> trackers, List<string> webSeeds)
        => (InfoHash, Name, Trackers, WebSeeds) = (infoHash, name, trackers, webSeeds);

    public static bool TryParse(string text, out MagnetLink? link)
    {
        try { link = Parse(text); return true; }
        catch (FormatException) { link = null; return false; }
    }

    /// <summary>Parses a magnet URI; throws FormatException without a BitTorrent info-hash.</summary>
    public static MagnetLink Parse(string text)
    {
        text = text.Trim();
        if (!text.StartsWith("magnet:?", StringComparison.OrdinalIgnoreCase))
            throw new FormatException("Not a magnet link.");
        string? hash = null, name = null;
        List<string> trackers = [], webSeeds = [];
        foreach (var pair in text[8..].Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            if (eq < 0) continue;
            var key = pair[..eq].ToLowerInvariant();
            var value = WebUtility.UrlDecode(pair[(eq + 1)..]);
            // Only an xt of urn:btih is read, so a link whose only hash is urn:btmh fails to parse
            // in this stub, while MonoTorrent's own magnet parser also accepts BitTorrent v2
            // urn:btmh hashes.
            if (key == "xt" && value.StartsWith("urn:btih:", StringComparison.OrdinalIgnoreCase)) hash ??= ParseHash(value[9..]);
            else if (key == "dn") name ??= value;
            else if (key == "tr" || key.StartsWith("tr.")) { if (!trackers.Contains(value)) trackers.Add(value); }
            else if (key == "ws" && !webSeeds.Contains(value)) webSeeds.Add(value);
        }
        return new MagnetLink(hash ?? throw new FormatException("The magnet link has no urn:btih info-hash."), name, trackers, webSeeds);
    }

    /// <summary>40 hex digits or 32 base32 characters to lowercase hex.</summary>
    static string ParseHash(string s)
    {
        if (s.Length == 40 && s.All(Uri.IsHexDigit)) return s.ToLowerInvariant();
        if (s.Length != 32) throw new FormatException("The info-hash must be 40 hex or 32 base32 characters.");
        var bytes = new byte[20];
        int bits = 0, value = 0, n = 0;
        foreach (var ch in s.ToUpperInvariant())
        {
            int v = ch is >= 'A' and <= 'Z' ? ch - 'A' : ch is >= '2' and <= '7' ? ch - '2' + 26
                : throw new FormatException("The info-hash is not valid base32.");
            value = (value << 5) | v;
            bits += 5;
            if (bits >= 8) { bytes[n++] = (byte)(value >> (bits - 8)); bits -= 8; }
        }
        return Convert.ToHexStringLower(bytes);
    }
}
