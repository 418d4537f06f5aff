/*
 * Runs agent and widget requests end to end. The constructor seeds a download store with three
 * items and builds a MainViewModel over it. It then starts an IpcServer whose handler sends agent
 * messages to AgentHandler and widget messages to WidgetSnapshot, and each test sends requests
 * through Ipc as a client would. For each test a settings file with AgentControlEnabled set is
 * written to the shared default settings directory, and the class sits in the "ipc" collection
 * with the other tests that start a server. Dispose undoes the setup: the settings file, the
 * server, running downloads, then the temp folder.
 */
using System.Text.Json;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.ViewModels;
using Xunit;

namespace TorteFen.Tests;

/// <summary>Agent and widget requests through the real IPC server, answered from a real view model.</summary>
[Collection("ipc")]
public class AgentTests : IDisposable
{

    private readonly TempDir _dir = new();
    /// <summary>
    /// Points into SettingsStore's default directory rather than the temp folder; Dispose deletes
    /// the file written here.
    /// </summary>
    private readonly string _sharedSettings = Path.Combine(SettingsStore.DefaultDirectory(), "settings.json");
    private readonly MainViewModel _vm;
    private readonly IpcServer _server;

    public AgentTests()
    {
        var settings = new AppSettings { DownloadFolder = Path.Combine(_dir.Path, "dl"), ProxyMode = "None" };
        // Item a needs a real file on disk so get can list its files and verify can hash it; its
        // content "iso" is 3 bytes, matching TotalBytes = 3.
        var done = Path.Combine(_dir.Path, "a.iso");
        File.WriteAllText(done, "iso");
        new DownloadStore(_dir.Path).Save(
        [
            new DownloadItem { Id = "a", Url = "http://127.0.0.1:9/a.iso", FileName = "a.iso", DestinationPath = done, Status = DownloadStatus.Completed, TotalBytes = 3 },
            new DownloadItem { Id = "b", Url = "http://127.0.0.1:9/b.mp4", FileName = "b.mp4", Status = DownloadStatus.Paused, TotalBytes = 100 },
            new DownloadItem { Id = "c", Url = "http://127.0.0.1:9/c.bin", FileName = "c.bin", Status = DownloadStatus.Paused, TotalBytes = 100 },
        ]);
        var ui = new InlineUi();
        var bucket = new TokenBucket(() => 0);
        var magnet = new MagnetDownloadService(settings, ui);
        var engine = new CompositeDownloadService(new HttpDownloadService(settings, bucket, ui), new FtpDownloadService(settings, bucket, ui), () => magnet);
        // The view model reads the same store folder, so it starts with the three items just
        // saved.
        _vm = new MainViewModel(settings, new DownloadQueue(settings, engine, ui), new DownloadStore(_dir.Path), new SavedViewStore(_dir.Path), ui, () => magnet);
        // Replies are serialized with the IpcJson contexts; a message that is neither agent nor
        // widget gets null.
        _server = new IpcServer(async (_, message) =>
            message?.Agent is { } agent ? JsonSerializer.Serialize(await AgentHandler.HandleAsync(_vm, agent), IpcJson.Default.AgentReply)
            : message?.Widget is { } widget ? JsonSerializer.Serialize(WidgetSnapshot.From(_vm.Downloads, widget.MaxItems), IpcJson.Default.WidgetSnapshot)
            : null);
        _server.Start();
        // The directory may not exist on a clean machine, so it is created before the file is
        // written.
        Directory.CreateDirectory(Path.GetDirectoryName(_sharedSettings)!);
        File.WriteAllText(_sharedSettings, "{\"AgentControlEnabled\": true}");
    }

    /// <summary>
    /// The temp folder is removed last, after PauseAll has stopped any download that writes into
    /// it.
    /// </summary>
    public void Dispose()
    {
        File.Delete(_sharedSettings);
        _server.Dispose();
        _vm.Queue.PauseAll();
        _dir.Dispose();
    }

    /// <summary>
    /// launchIfNeeded false keeps Ipc from starting a program instance when no server answers; the
    /// ! expects the in-process server to reply.
    /// </summary>
    private static AgentReply Send(AgentRequest request) => Ipc.TrySendAgent(request, launchIfNeeded: false)!;

    [Fact]
    public void Reading_ops_list_get_and_stats_and_errors()
    {
        // Two items are paused, so TotalMatched reports 2 while Limit = 1 trims Downloads to one
        // entry: the count is taken before the limit.
        var list = Send(new AgentRequest { Op = AgentOps.List, Status = "paused", Limit = 1 });
        Assert.True(list.Ok);
        Assert.Equal(2, list.TotalMatched);
        Assert.Single(list.Downloads!);

        var get = Send(new AgentRequest { Op = AgentOps.Get, Id = "a" });
        Assert.Equal("a.iso", get.Download!.FileName);
        Assert.Single(get.Download.Files!);

        // The seeded set is one completed and two paused, three in all.
        var stats = Send(new AgentRequest { Op = AgentOps.Stats }).Stats!;
        Assert.Equal((1, 2, 3), (stats.Completed, stats.Paused, stats.Total));

        // Errors come back as reply text rather than exceptions, and the requests also stamp
        // LastAgentActivity.
        Assert.Equal("unknown id", Send(new AgentRequest { Op = AgentOps.Pause, Id = "zz" }).Error);
        Assert.Equal("unknown op", Send(new AgentRequest { Op = "format_disk", Id = "a" }).Error);
        Assert.NotNull(_vm.LastAgentActivity);
    }

    [Fact]
    public void List_of_failed_matches_the_failed_count_of_stats()
    {
        _vm.Queue.Add(new DownloadItem { Id = "d", Url = "http://127.0.0.1:9/d.bin", FileName = "d.bin", Status = DownloadStatus.Failed });
        _vm.Queue.Add(new DownloadItem { Id = "e", Url = "http://127.0.0.1:9/e.bin", FileName = "e.bin", Status = DownloadStatus.ErrorNeedsHuman });

        // The filter "Failed" also takes the ErrorNeedsHuman item, and its match count must agree
        // with the Failed figure of stats.
        var list = Send(new AgentRequest { Op = AgentOps.List, Status = "Failed" });
        Assert.Equal(["d", "e"], list.Downloads!.Select(d => d.Id));
        Assert.Equal(list.TotalMatched, Send(new AgentRequest { Op = AgentOps.Stats }).Stats!.Failed);
    }

    [Fact]
    public async Task Control_ops_act_on_the_download_and_verify_checks_the_hash()
    {
        // Priority arrives as a string and must end up as the enum value on the item.
        Assert.True(Send(new AgentRequest { Op = AgentOps.SetPriority, Id = "b", Priority = "High" }).Ok);
        Assert.Equal(DownloadPriority.High, _vm.Downloads.Single(d => d.Id == "b").Priority);

        Assert.True(Send(new AgentRequest { Op = AgentOps.Resume, Id = "c" }).Ok);
        Assert.NotEqual(DownloadStatus.Paused, _vm.Downloads.Single(d => d.Id == "c").Status);
        // Pausing settles asynchronously, so the status is polled up to 50 × 100 ms = 5 s.
        Send(new AgentRequest { Op = AgentOps.Pause, Id = "c" });
        for (var i = 0; i < 50 && _vm.Downloads.Single(d => d.Id == "c").Status != DownloadStatus.Paused; i++) await Task.Delay(100);
        Assert.Equal(DownloadStatus.Paused, _vm.Downloads.Single(d => d.Id == "c").Status);

        // Lowercase hex SHA-256 of the three bytes in a.iso gives match; a 64-zero hash of the
        // same length gives mismatch.
        var sha = Convert.ToHexStringLower(System.Security.Cryptography.SHA256.HashData("iso"u8.ToArray()));
        Assert.Equal("match", Send(new AgentRequest { Op = AgentOps.Verify, Id = "a", Hash = sha }).Message);
        Assert.Equal("mismatch", Send(new AgentRequest { Op = AgentOps.Verify, Id = "a", Hash = new string('0', 64) }).Message);
    }

    [Fact]
    public async Task Add_downloads_the_link_and_the_widget_sees_it()
    {
        // The local server answers any path with the five bytes "hello" and a matching
        // Content-Length.
        using var http = new LocalHttp(async ctx =>
        {
            ctx.Response.ContentLength64 = 5;
            await ctx.Response.OutputStream.WriteAsync("hello"u8.ToArray());
        });

        var added = Send(new AgentRequest { Op = AgentOps.Add, Url = http.Url + "/new.txt" });
        Assert.True(added.Ok);
        var item = _vm.Downloads.Single(d => d.Id == added.Download!.Id);
        // Polls up to 100 × 100 ms = 10 s for the new download to finish.
        for (var i = 0; i < 100 && !item.IsCompleted; i++) await Task.Delay(100);
        Assert.Equal("hello", File.ReadAllText(item.DestinationPath!));

        // The widget snapshot is capped at MaxItems = 2 items.
        var snapshot = Ipc.TrySendWidget(new WidgetRequest { MaxItems = 2 });
        Assert.Equal(2, snapshot!.Items.Count);
        Assert.Equal(2, snapshot.ActiveCount);
    }
}
