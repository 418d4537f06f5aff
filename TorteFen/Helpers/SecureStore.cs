using System.Security.Cryptography;
using System.Text;

namespace TorteFen.Helpers;

/// <summary>
/// Keeps secrets (proxy and login passwords) out of the settings file as plain text:
/// AES-GCM with a random per-user key kept in a file only the user can read.
/// </summary>
public static class SecureStore
{
    private const string Prefix = "enc1:";
    private static readonly object Gate = new();
    private static byte[]? _key;

    /// <summary>Folder of the key file; the app's settings folder unless set (tests).</summary>
    internal static string? KeyDirectory { get; set; }

    /// <summary>Empty for an empty input.</summary>
    public static string ProtectString(string? plain)
    {
        if (string.IsNullOrEmpty(plain))
            return string.Empty;
        var data = Encoding.UTF8.GetBytes(plain);
        var nonce = RandomNumberGenerator.GetBytes(AesGcm.NonceByteSizes.MaxSize);
        var tag = new byte[AesGcm.TagByteSizes.MaxSize];
        var cipher = new byte[data.Length];
        using (var aes = new AesGcm(Key(), tag.Length))
            aes.Encrypt(nonce, data, cipher, tag);
        return Prefix + Convert.ToBase64String([.. nonce, .. tag, .. cipher]);
    }

    /// <summary>Empty when the value is empty or cannot be decrypted with this user's key.</summary>
    public static string UnprotectString(string? protectedText)
    {
        if (string.IsNullOrEmpty(protectedText) || !protectedText.StartsWith(Prefix, StringComparison.Ordinal))
            return string.Empty;
        try
        {
            var raw = Convert.FromBase64String(protectedText[Prefix.Length..]);
            var nonceSize = AesGcm.NonceByteSizes.MaxSize;
            var tagSize = AesGcm.TagByteSizes.MaxSize;
            var plain = new byte[raw.Length - nonceSize - tagSize];
            using var aes = new AesGcm(Key(), tagSize);
            aes.Decrypt(raw.AsSpan(0, nonceSize), raw.AsSpan(nonceSize + tagSize), raw.AsSpan(nonceSize, tagSize), plain);
            return Encoding.UTF8.GetString(plain);
        }
        catch (Exception ex) when (ex is FormatException or CryptographicException or ArgumentException)
        {
            return string.Empty;
        }
    }

    private static byte[] Key()
    {
        lock (Gate)
        {
            if (_key is not null)
                return _key;
            var directory = KeyDirectory ?? Services.SettingsStore.DefaultDirectory();
            var path = Path.Combine(directory, "secret.key");
            if (File.Exists(path))
                return _key = File.ReadAllBytes(path);
            Directory.CreateDirectory(directory);
            var key = RandomNumberGenerator.GetBytes(32);
            var options = new FileStreamOptions { Mode = FileMode.CreateNew, Access = FileAccess.Write };
            if (!OperatingSystem.IsWindows())
                options.UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite;
            using (var stream = new FileStream(path, options))
                stream.Write(key);
            return _key = key;
        }
    }
}
