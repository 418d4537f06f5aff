/*
 * Checks that a hash's length and hex content decide its algorithm, and that common pasted
 * checksum forms reduce to the bare lowercase hash.
 */
using TorteFen.Helpers;
using Xunit;

namespace TorteFen.Tests;

public class ChecksumVerifierTests
{
    [Fact]
    public void Only_hex_of_a_known_length_names_an_algorithm()
    {
        // 64 hex digits map to SHA256; 50 digits fit no known length, and 'z' is not hex.
        Assert.Equal("SHA256", ChecksumVerifier.DetectAlgorithm(new string('a', 64))?.Name);
        Assert.Null(ChecksumVerifier.DetectAlgorithm(new string('a', 50)));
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
}
