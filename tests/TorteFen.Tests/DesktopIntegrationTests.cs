/*
 * Covers the desktop entry points: the native messaging host relaying browser requests to a
 * running instance over IPC, the notification fallback when no notification daemon answers, and
 * the writing and removal of browser host manifests. The class sits in the "ipc" collection
 * because the first test starts a real IPC server.
 */
using System.Text;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.ViewModels;
using Xunit;

namespace TorteFen.Tests;

[Collection("ipc")]
public class DesktopIntegrationTests
{
    [Fact]
    public async Task NativeMessagingAnswersWhetherTheRunningInstanceAddedTheUrl()
    {
        using var dir = new TempDir();
        var settings = new AppSettings { DownloadFolder = dir.Path, ProxyMode = "None" };
        var ui = new InlineUi();
        var bucket = new TokenBucket(() => 0);
        var magnet = new MagnetDownloadService(settings, ui);
        var engine = new CompositeDownloadService(new HttpDownloadService(settings, bucket, ui), new FtpDownloadService(settings, bucket, ui), () => magnet);
        var vm = new MainViewModel(settings, new DownloadQueue(settings, engine, ui), new DownloadStore(dir.Path), new SavedViewStore(dir.Path), ui, () => magnet);
        // Answers as App does: a browser job goes through the page's handler, MainViewModel.AddDownloadAsync.
        using var server = new IpcServer(async (_, message) => message is { Browser: true }
            ? await vm.AddDownloadAsync(new DownloadRequest { Url = message.Url }, true) ? "{\"ok\":true}" : "{\"ok\":false}"
            : null);
        server.Start();
        var input = new MemoryStream();
        // Three framed requests: a plain http URL, a mailto link and a message with no url at all;
        // the output must hold one framed reply for each, in order.
        await LengthPrefixedFrame.WriteAsync(input, "{\"url\":\"http://127.0.0.1:9/a.bin\"}", default);
        await LengthPrefixedFrame.WriteAsync(input, "{\"url\":\"mailto:a@example.org\"}", default);
        await LengthPrefixedFrame.WriteAsync(input, "{\"nothing\":1}", default);
        input.Position = 0;
        var output = new MemoryStream();

        // RunAsync reads frames until the input stream ends and writes each reply into output.
        await NativeMessagingHost.RunAsync(input, output);

        output.Position = 0;
        Assert.Equal("{\"ok\":true}", await LengthPrefixedFrame.ReadAsync(output, 1024, default));
        Assert.Equal("{\"ok\":false}", await LengthPrefixedFrame.ReadAsync(output, 1024, default));
        // The mailto and url-less messages both come back as not added, and only the http URL
        // reaches the download list.
        Assert.Equal("{\"ok\":false}", await LengthPrefixedFrame.ReadAsync(output, 1024, default));
        Assert.Equal(new[] { "http://127.0.0.1:9/a.bin" }, vm.Downloads.Select(d => d.Url));
        // Stops the download just added so it does not keep running after the test.
        vm.Queue.PauseAll();
    }

    [Fact]
    public async Task NotificationFallsBackToNotifySendWithoutADaemon()
    {
        // The test environment has no daemon, so the notifier runs notify-send; CallAsync returns
        // the command line recorded for that program.
        new LinuxDBusNotifier().NotifyInfo("Title", "Body");

        Assert.Equal("notify-send --app-name=TorteFen --expire-time=5000 --icon=folder-download -- Title Body",
            await TestEnvironment.CallAsync("notify-send"));
    }

    [Fact]
    public void ManifestsPointBrowsersAtThisProgramAndAreRemovedAgain()
    {
        var chrome = Path.Combine(TestEnvironment.Home, ".config", "google-chrome");
        // The Chrome and Firefox config folders are created first, as on a machine with both
        // browsers installed.
        Directory.CreateDirectory(chrome);
        Directory.CreateDirectory(Path.Combine(TestEnvironment.Home, ".mozilla"));

        LinuxBrowserIntegration.Register();

        var firefox = System.Text.Json.JsonDocument.Parse(File.ReadAllText(Path.Combine(TestEnvironment.Home, ".mozilla", "native-messaging-hosts", "com.tortefen.host.json"))).RootElement;
        // The Firefox manifest names the running test process as the host and lists the extension
        // under allowed_extensions, while the Chromium one uses allowed_origins.
        Assert.Equal(Environment.ProcessPath, firefox.GetProperty("path").GetString());
        Assert.Equal("tortefen@tortefen.app", firefox.GetProperty("allowed_extensions")[0].GetString());
        var chromium = Path.Combine(chrome, "NativeMessagingHosts", "com.tortefen.host.json");
        Assert.Contains("allowed_origins", File.ReadAllText(chromium));

        LinuxBrowserIntegration.Unregister();
        Assert.False(File.Exists(chromium));
    }
}
