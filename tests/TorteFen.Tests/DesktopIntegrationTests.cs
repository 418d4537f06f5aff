using System.Text;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

[Collection("ipc")]
public class DesktopIntegrationTests
{
    [Fact]
    public async Task NativeMessagingHandsEachUrlToTheRunningInstance()
    {
        var received = new List<string?>();
        using var server = new IpcServer((_, message) => { lock (received) received.Add(message?.Url); return Task.FromResult<string?>(null); });
        server.Start();
        var input = new MemoryStream();
        await LengthPrefixedFrame.WriteAsync(input, "{\"url\":\"https://host/a.bin\"}", default);
        await LengthPrefixedFrame.WriteAsync(input, "{\"nothing\":1}", default);
        input.Position = 0;
        var output = new MemoryStream();

        await NativeMessagingHost.RunAsync(input, output);

        output.Position = 0;
        Assert.Equal("{\"ok\":true}", await LengthPrefixedFrame.ReadAsync(output, 1024, default));
        Assert.Equal("{\"ok\":false}", await LengthPrefixedFrame.ReadAsync(output, 1024, default));
        await Task.Delay(200);
        lock (received) Assert.Equal(new[] { "https://host/a.bin" }, received);
    }

    [Fact]
    public async Task NotificationFallsBackToNotifySendWithoutADaemon()
    {
        new LinuxDBusNotifier().NotifyInfo("Title", "Body");

        Assert.Equal("notify-send --app-name=TorteFen --expire-time=5000 --icon=folder-download -- Title Body",
            await TestEnvironment.CallAsync("notify-send"));
    }

    [Fact]
    public void ManifestsPointBrowsersAtThisProgramAndAreRemovedAgain()
    {
        var chrome = Path.Combine(TestEnvironment.Home, ".config", "google-chrome");
        Directory.CreateDirectory(chrome);
        Directory.CreateDirectory(Path.Combine(TestEnvironment.Home, ".mozilla"));

        LinuxBrowserIntegration.Register();

        var firefox = System.Text.Json.JsonDocument.Parse(File.ReadAllText(Path.Combine(TestEnvironment.Home, ".mozilla", "native-messaging-hosts", "com.tortefen.host.json"))).RootElement;
        Assert.Equal(Environment.ProcessPath, firefox.GetProperty("path").GetString());
        Assert.Equal("tortefen@tortefen.app", firefox.GetProperty("allowed_extensions")[0].GetString());
        var chromium = Path.Combine(chrome, "NativeMessagingHosts", "com.tortefen.host.json");
        Assert.Contains("allowed_origins", File.ReadAllText(chromium));

        LinuxBrowserIntegration.Unregister();
        Assert.False(File.Exists(chromium));
    }
}
