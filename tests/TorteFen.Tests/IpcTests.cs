/*
 * Runs a real IpcServer in the "ipc" collection. The tests check that an agent request is refused
 * with an error while agent control is off, and that a --startup launch exits without sending
 * anything while a server already runs. Two pure tests cover log redaction and how agent
 * operations map to capabilities.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

[Collection("ipc")]
public class IpcTests
{
    [Fact]
    public void AgentRequestFailsClosedWhenAgentControlIsOff()
    {
        var handled = false;
        // The handler only raises a flag, so the test can prove the request never reached it.
        using var server = new IpcServer((_, _) => { handled = true; return Task.FromResult<string?>(null); });
        server.Start();

        var reply = Ipc.TrySendAgent(new AgentRequest { Op = AgentOps.List }, launchIfNeeded: false);

        Assert.NotNull(reply);
        Assert.False(reply!.Ok);
        // A refusal reply comes back even though the handler never ran.
        Assert.Equal("agent control disabled", reply.Error);
        Assert.False(handled);
    }

    [Fact]
    public async Task LoginStartWhileOneRunsExitsAndSendsNothing()
    {
        var handled = false;
        using var server = new IpcServer((_, _) => { handled = true; return Task.FromResult<string?>(null); });
        server.Start();

        // Main is bounded to ten seconds. The short delay after it gives any stray message time to
        // reach the server.
        await Task.Run(() => Program.Main(["--startup"])).WaitAsync(TimeSpan.FromSeconds(10));
        await Task.Delay(300);

        Assert.False(handled);
    }

    [Fact]
    public void LogRedactsAccountNamesAndUrls()
    {
        var text = DiagnosticLog.Redact($"/home/{Environment.UserName}/x.bin from https://host/a?b=1 and magnet:?xt=urn:btih:abc");

        // The account name becomes the literal "username". URLs keep only their scheme, and the
        // magnet payload is removed.
        Assert.Equal("/home/username/x.bin from https://<redacted> and magnet:<redacted>", text);
    }

    [Theory]
    [InlineData("add", AgentCapability.Add)]
    [InlineData("verify", AgentCapability.Verify)]
    [InlineData("pause_all", AgentCapability.Control)]
    [InlineData("list", AgentCapability.See)]
    [InlineData("no_such_op", AgentCapability.See)]
    public void CapabilityOfEachOpFamily(string op, AgentCapability expected)
        => Assert.Equal(expected, AgentCapabilities.Of(op));
}
