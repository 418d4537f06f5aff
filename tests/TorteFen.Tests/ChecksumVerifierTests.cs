using System.Security.Cryptography;
using TorteFen.Helpers;
using Xunit;

namespace TorteFen.Tests;

public class ChecksumVerifierTests
{
    [Theory]
    [InlineData(32, "MD5")]
    [InlineData(40, "SHA1")]
    [InlineData(64, "SHA256")]
    [InlineData(128, "SHA512")]
    [InlineData(50, null)]
    public void The_hash_length_names_the_algorithm(int length, string? expected)
    {
        Assert.Equal(expected, ChecksumVerifier.DetectAlgorithm(new string('a', length))?.Name);
    }

    [Fact]
    public void Non_hex_text_has_no_algorithm()
    {
        Assert.Null(ChecksumVerifier.DetectAlgorithm(new string('z', 64)));
    }

    [Fact]
    public void Pasted_forms_clean_down_to_the_hash()
    {
        const string hash = "d41d8cd98f00b204e9800998ecf8427e";

        Assert.Equal(hash, ChecksumVerifier.Clean("  D41D8CD98F00B204E9800998ECF8427E  empty.txt"));
        Assert.Equal(hash, ChecksumVerifier.Clean("MD5 (empty.txt) = " + hash));
        Assert.Equal(hash, ChecksumVerifier.Clean("md5:" + hash));
    }

    [Fact]
    public async Task A_file_verifies_against_its_own_hash_only()
    {
        using var dir = new TempDir();
        var path = Path.Combine(dir.Path, "data.bin");
        await File.WriteAllTextAsync(path, "TorteFen");
        var sha256 = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)));

        Assert.True(await ChecksumVerifier.VerifyAsync(path, sha256));
        Assert.False(await ChecksumVerifier.VerifyAsync(path, new string('0', 64)));
    }
}
