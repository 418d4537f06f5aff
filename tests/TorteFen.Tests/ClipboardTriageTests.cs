/*
 * Feeds ClipboardTriage one multi-line paste and checks how it splits it into links to download,
 * blocked lines and inline data artifacts.
 */
using TorteFen.Helpers;
using Xunit;

namespace TorteFen.Tests;

public class ClipboardTriageTests
{
    [Fact]
    public void Links_pass_while_local_addresses_and_header_lines_are_blocked()
    {
        var text = "see https://example.org/a.zip and magnet:?xt=urn:btih:abc\n"
            + "http://127.0.0.1:8080/admin\n"
            + "http://192.168.1.1/x\n"
            + "Cookie: session=secret\n"
            + "data:text/plain;base64,SGk=";

        var result = ClipboardTriage.Triage(text, "/downloads");

        Assert.Equal("https://example.org/a.zip\nmagnet:?xt=urn:btih:abc", result.Links);
        // Three lines are blocked: the loopback URL, the private-network URL and the Cookie header
        // line; the data: URI becomes a named artifact instead.
        Assert.Equal(3, result.Blocked.Length);
        var artifact = Assert.Single(result.Artifacts);
        Assert.Equal("clipboard-1.plain", artifact.Name);
        Assert.Equal("Hi"u8.ToArray(), artifact.Bytes);
        Assert.Equal("/downloads", result.Dest);
    }
}
