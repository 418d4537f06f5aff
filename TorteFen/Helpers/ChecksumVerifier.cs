using System.Security.Cryptography;

namespace TorteFen.Helpers;

/// <summary>Checks a downloaded file against a published MD5 / SHA-1 / SHA-256 / SHA-512 hash.</summary>
public static class ChecksumVerifier
{
    /// <summary>
    /// Normalises pasted hash text: takes the hash out of "hash  filename" lines and
    /// "sha256:hash" / "SHA256 (file) = hash" forms, drops spaces and lower-cases it.
    /// </summary>
    public static string Clean(string text)
    {
        var value = text.Trim();
        var equals = value.LastIndexOf('=');
        if (equals >= 0 && equals < value.Length - 1)
            value = value[(equals + 1)..].Trim();
        var firstSpace = value.IndexOfAny([' ', '\t']);
        if (firstSpace > 0 && DetectAlgorithm(value[..firstSpace].ToLowerInvariant()) is not null)
            return value[..firstSpace].ToLowerInvariant();
        var colon = value.IndexOf(':');
        if (colon >= 0)
            value = value[(colon + 1)..];
        return string.Concat(value.Where(c => !char.IsWhiteSpace(c))).ToLowerInvariant();
    }

    /// <summary>The algorithm a hex hash of this length comes from; null when it is not one.</summary>
    public static HashAlgorithmName? DetectAlgorithm(string hash)
    {
        if (!IsHex(hash))
            return null;
        return hash.Length switch
        {
            32 => HashAlgorithmName.MD5,
            40 => HashAlgorithmName.SHA1,
            64 => HashAlgorithmName.SHA256,
            128 => HashAlgorithmName.SHA512,
            _ => null,
        };
    }

    /// <summary>Lower-case hex hash of the file.</summary>
    public static async Task<string> ComputeAsync(string path, HashAlgorithmName algorithm, CancellationToken ct = default)
    {
        await using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1 << 16, useAsync: true);
        byte[] digest = algorithm.Name switch
        {
            "MD5" => await MD5.HashDataAsync(stream, ct),
            "SHA1" => await SHA1.HashDataAsync(stream, ct),
            "SHA512" => await SHA512.HashDataAsync(stream, ct),
            _ => await SHA256.HashDataAsync(stream, ct),
        };
        return Convert.ToHexStringLower(digest);
    }

    /// <summary>True when the file's hash equals the expected one; false for an unrecognised hash.</summary>
    public static async Task<bool> VerifyAsync(string path, string expected, CancellationToken ct = default)
    {
        var hash = Clean(expected);
        return DetectAlgorithm(hash) is { } algorithm
            && string.Equals(await ComputeAsync(path, algorithm, ct), hash, StringComparison.Ordinal);
    }

    private static bool IsHex(string text) => text.Length > 0 && text.All(Uri.IsHexDigit);
}
