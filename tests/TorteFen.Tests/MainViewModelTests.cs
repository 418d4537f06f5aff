using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.ViewModels;
using Xunit;

namespace TorteFen.Tests;

/// <summary>
/// xUnit builds a new instance for each test, so every test gets its own TempDir, and Dispose
/// removes it.
/// </summary>
public class MainViewModelTests : IDisposable
{

    private readonly TempDir _dir = new();
    private readonly AppSettings _settings;

    public MainViewModelTests()
    {
        // The list is sorted by name in ascending order, so most expected lists below read
        // alphabetically.
        _settings = new AppSettings { DownloadFolder = Path.Combine(_dir.Path, "dl"), ProxyMode = "None", SortKey = DownloadSortKey.Name, SortDescending = false };
        Directory.CreateDirectory(_settings.DownloadFolder);
    }

    public void Dispose() => _dir.Dispose();

    private MainViewModel NewVm()
    {
        var ui = new InlineUi();
        // The bucket is shared by the HTTP and FTP services. The magnet service is handed out
        // through a factory to both the composite engine and the view model.
        var bucket = new TokenBucket(() => 0);
        var magnet = new MagnetDownloadService(_settings, ui);
        var engine = new CompositeDownloadService(new HttpDownloadService(_settings, bucket, ui), new FtpDownloadService(_settings, bucket, ui), () => magnet);
        return new MainViewModel(_settings, new DownloadQueue(_settings, engine, ui), new DownloadStore(_dir.Path), new SavedViewStore(_dir.Path), ui, () => magnet);
    }

    /// <summary>Four stored downloads that do not start (their links go nowhere): a.iso (done, tag linux), b.mp4 (paused), c (paused torrent), d.jpg (failed, FTP).</summary>
    private MainViewModel SeededVm()
    {
        var done = Path.Combine(_settings.DownloadFolder, "a.iso");
        // The Completed item needs a real file on disk for the delete-to-trash command to act on
        // later.
        File.WriteAllText(done, "iso");
        // The store is written before the view model is built, so the items are loaded as if from
        // an earlier run.
        new DownloadStore(_dir.Path).Save(
        [
            new DownloadItem { Url = "http://127.0.0.1:9/a.iso", FileName = "a.iso", DestinationPath = done, Status = DownloadStatus.Completed, Tags = ["linux"], TotalBytes = 300, Added = DateTimeOffset.Now.AddDays(-3) },
            new DownloadItem { Url = "http://127.0.0.1:9/b.mp4", FileName = "b.mp4", Status = DownloadStatus.Paused, TotalBytes = 100, Added = DateTimeOffset.Now.AddDays(-1) },
            new DownloadItem { Url = "magnet:?xt=urn:btih:0123456789abcdef0123456789abcdef01234567&dn=c", FileName = "c", IsTorrent = true, Status = DownloadStatus.Paused, TotalBytes = 400, Added = DateTimeOffset.Now.AddDays(-2) },
            new DownloadItem { Url = "ftp://127.0.0.1:9/d.jpg", FileName = "d.jpg", Status = DownloadStatus.Failed, TotalBytes = 200, Added = DateTimeOffset.Now },
        ]);
        return NewVm();
    }

    private static string Names(IEnumerable<DownloadItem> items) => string.Join(",", items.Select(i => i.FileName));

    private static async Task Until(Func<bool> done)
    {
        // Polls every 50 ms for at most 200 rounds, about 10 s, then asserts, so a condition that
        // never holds fails the test.
        for (var i = 0; i < 200 && !done(); i++)
            await Task.Delay(50);
        Assert.True(done());
    }

    /// <summary>Serves "/name" as the bytes of name; "/slow" trickles until the client goes.</summary>
    private static LocalHttp Server() => new(async ctx =>
    {
        if (ctx.Request.Url!.AbsolutePath == "/slow")
        {
            // The server announces 1 MiB but sends 400 chunks of 64 bytes, 25,600 bytes, spread
            // over about 20 s. A transfer of /slow therefore stays Downloading while the test acts
            // on it.
            ctx.Response.ContentLength64 = 1 << 20;
            for (var i = 0; i < 400; i++) { await ctx.Response.OutputStream.WriteAsync(new byte[64]); await Task.Delay(50); }
            return;
        }
        // Any other path is echoed as its body, for example /two.bin downloads as the text
        // "two.bin".
        var body = System.Text.Encoding.UTF8.GetBytes(ctx.Request.Url.AbsolutePath.Trim('/'));
        ctx.Response.ContentLength64 = body.Length;
        await ctx.Response.OutputStream.WriteAsync(body);
    });

    [Fact]
    public async Task Adding_two_links_lists_both_and_downloads_them()
    {
        using var http = Server();
        var vm = NewVm();

        // The text that is not a URL is skipped, so only two items appear, in name order.
        await vm.AddBatchAsync([http.Url + "/one.bin", "not a link", http.Url + "/two.bin"]);

        Assert.Equal("one.bin,two.bin", Names(vm.VisibleDownloads));
        await Until(() => vm.Downloads.All(d => d.IsCompleted));
        Assert.Equal("two.bin", File.ReadAllText(Path.Combine(_settings.DownloadFolder, "two.bin")));
        // Both finished downloads were written to the store without an explicit save.
        Assert.Equal(2, new DownloadStore(_dir.Path).Load().Count);
    }

    [Fact]
    public void Search_and_filters_narrow_the_list_and_clearing_restores_it()
    {
        var vm = SeededVm();
        var changes = 0;
        vm.FiltersChanged += () => changes++;

        // Search ignores case ("B.MP" finds b.mp4) and also matches tags ("linux" finds a.iso). A
        // null search clears it.
        vm.ApplySearch("B.MP");
        Assert.Equal("b.mp4", Names(vm.VisibleDownloads));
        vm.ApplySearch("linux");
        Assert.Equal("a.iso", Names(vm.VisibleDownloads));
        vm.ApplySearch(null);

        vm.SetFilters(["st:paused"]);
        Assert.Equal("b.mp4,c", Names(vm.VisibleDownloads));
        // Filters combine with AND: paused gives b.mp4 and c, and adding kind:torrent leaves only
        // c.
        vm.SetFilters(["st:paused", "kind:torrent"]);
        Assert.Equal("c", Names(vm.VisibleDownloads));
        Assert.Equal(["st:paused", "kind:torrent"], vm.ActiveFilterChips.Select(c => c.Key));
        Assert.Equal(Loc.Get("Filter_Torrent"), vm.ActiveFilterChips[1].Label);
        // Removing one chip keeps the others, so kind:torrent alone still gives c.
        vm.RemoveFilter("st:paused");
        Assert.Equal("c", Names(vm.VisibleDownloads));
        vm.SetFilters(["file:image"]);
        Assert.Equal("d.jpg", Names(vm.VisibleDownloads));
        vm.SetFilters(["tag:linux"]);
        Assert.Equal("a.iso", Names(vm.VisibleDownloads));
        Assert.Equal(["linux"], vm.AllKnownTags());

        vm.ClearFilters();
        Assert.False(vm.HasActiveFilters);
        Assert.Empty(vm.ActiveFilterChips);
        Assert.Equal("a.iso,b.mp4,c,d.jpg", Names(vm.VisibleDownloads));
        // The test expects six raises: the four SetFilters calls, the RemoveFilter and the
        // ClearFilters. The three searches do not count.
        Assert.Equal(6, changes);
    }

    [Fact]
    public void Sort_settings_reorder_the_visible_list_in_place()
    {
        var vm = SeededVm();
        var visible = vm.VisibleDownloads;

        // Changing the settings reorders the list with no call on the view model. Descending by
        // name gives d, c, b, a.
        _settings.SortDescending = true;
        Assert.Equal("d.jpg,c,b.mp4,a.iso", Names(visible));
        _settings.SortKey = DownloadSortKey.Size;
        // By size, descending: c 400, a.iso 300, d.jpg 200, b.mp4 100.
        Assert.Equal("c,a.iso,d.jpg,b.mp4", Names(visible));
        Assert.Same(visible, vm.VisibleDownloads);
    }

    [Fact]
    public void A_saved_view_restores_its_filters_and_persists_until_deleted()
    {
        var vm = SeededVm();
        vm.SetFilters(["st:paused"]);
        var view = new SavedView { Name = "Paused", Filters = vm.ActiveFilterKeys.ToList() };
        // Adding to SavedViews is persisted, which the fresh view model below reads back.
        vm.SavedViews.Add(view);
        vm.ClearFilters();
        // A view matches only when the active filter set equals its filters, so after clearing it
        // no longer matches.
        Assert.False(vm.MatchesSavedView(view));

        vm.SetFilters(view.Filters);
        Assert.True(vm.MatchesSavedView(view));
        Assert.Equal("b.mp4,c", Names(vm.VisibleDownloads));

        var again = NewVm();
        var stored = Assert.Single(again.SavedViews);
        Assert.Equal(["st:paused"], stored.Filters);
        // Removal is persisted too: a later view model finds no saved views.
        again.RemoveSavedView(stored);
        Assert.Empty(NewVm().SavedViews);
    }

    [Fact]
    public async Task List_commands_act_on_the_right_items()
    {
        FileRecycler.Initialize(new LinuxFileRecycler());
        using var http = Server();
        var vm = SeededVm();
        // The query string makes the second URL distinct, so two separate slow items run side by
        // side.
        await vm.AddBatchAsync([http.Url + "/slow", http.Url + "/slow?2"]);
        var running = vm.Downloads.Where(d => d.Url.Contains("/slow")).ToList();
        await Until(() => running.All(d => d.Status == DownloadStatus.Downloading));

        vm.PauseAllCommand.Execute(null);
        await Until(() => running.All(d => d.Status == DownloadStatus.Paused));
        vm.ResumeAllCommand.Execute(null);
        // ResumeAll also restarts the seeded paused items b.mp4 and c, not only the two it just
        // paused.
        Assert.All(vm.Downloads.Where(d => d.FileName is "b.mp4" or "c"), d => Assert.NotEqual(DownloadStatus.Paused, d.Status));

        vm.CancelCommand.Execute(running[0]);
        await Until(() => !vm.Downloads.Contains(running[0]));
        var iso = vm.Downloads.Single(d => d.FileName == "a.iso");
        vm.DeleteDownloadCommand.Execute(iso);
        // The completed file is checked through the command line the Linux recycler is expected to
        // run with its path.
        Assert.NotNull(await TestEnvironment.CallAsync("gio trash -- " + iso.DestinationPath));
        Assert.DoesNotContain(iso, vm.Downloads);

        var done = vm.Downloads.Single(d => d.FileName == "d.jpg");
        // Marking d.jpg Completed by hand makes it a target for Clear Completed, while the running
        // slow item must stay.
        done.Status = DownloadStatus.Completed;
        vm.ClearCompletedCommand.Execute(null);
        await Until(() => !vm.Downloads.Contains(done));
        Assert.Contains(running[1], vm.Downloads);
        // Pauses the slow download that is still running before the test ends.
        vm.PauseAllCommand.Execute(null);
    }

    [Fact]
    public async Task The_finish_action_runs_once_the_queue_drains()
    {
        PowerManager.Initialize(new LinuxPowerManager());
        using var http = Server();
        var vm = NewVm();
        // The finish action is wired to the queue's drained event the way the app would do it, and
        // one short download drains the queue.
        vm.QueueDrained += PowerManager.RunFinishAction;
        vm.FinishAction = "Sleep";

        vm.AddDownload(http.Url + "/last.bin");

        Assert.NotNull(await TestEnvironment.CallAsync("systemctl suspend"));
        // After running, the finish action resets to "Nothing", so it fires once and not on every
        // later drain.
        Assert.Equal("Nothing", vm.FinishAction);
    }

    [Fact]
    public async Task Prompts_ask_about_duplicates_and_running_files_and_incognito_leaves_no_history()
    {
        var vm = SeededVm();
        string? warned = null;
        // The prompt's last argument carries the warning. Returning false declines, so
        // AddDownloadAsync reports nothing was added.
        vm.ConfirmDownloadPrompt = (_, _, _, _, _, warning) => { warned = warning; return Task.FromResult(false); };
        Assert.False(await vm.AddDownloadAsync(new DownloadRequest { Url = "http://127.0.0.1:9/b.mp4" }, true));
        Assert.Equal(Loc.Get("Add_DuplicateWarning"), warned);

        var b = vm.Downloads.Single(d => d.FileName == "b.mp4");
        b.Status = DownloadStatus.Queued;
        // The existing b.mp4 is made Queued with a start a day away, so it is still pending when
        // the same file is offered from another host.
        b.ScheduledStart = DateTimeOffset.Now.AddDays(1);
        vm.MirrorOfferPrompt = (_, _) => Task.FromResult(MirrorOffer.Add);
        await vm.AddBatchAsync(["http://localhost:9/b.mp4"]);
        // The accepted offer adds the new URL as a mirror of b.mp4 instead of creating a fifth
        // item.
        Assert.Equal(["http://localhost:9/b.mp4"], b.Mirrors);
        Assert.Equal(4, vm.Downloads.Count);

        _settings.IsIncognito = true;
        vm.ConfirmDownloadPrompt = null;
        // With incognito on and no prompt, the item is added and flagged, and it never reaches the
        // store.
        Assert.True(await vm.AddDownloadAsync(new DownloadRequest { Url = "http://127.0.0.1:9/secret.zip" }, false));
        Assert.True(vm.Downloads.Single(d => d.FileName == "secret.zip").Incognito);
        Assert.DoesNotContain(new DownloadStore(_dir.Path).Load(), d => d.FileName == "secret.zip");
        vm.PauseAllCommand.Execute(null);
    }

    [Fact]
    public async Task A_dropped_torrent_file_seeds_its_data_and_takes_the_torrent_tools()
    {
        var data = Path.Combine(_settings.DownloadFolder, "payload.bin");
        // The payload already sits in the download folder, so the torrent built from it completes
        // by checking existing data, with no peer.
        File.WriteAllBytes(data, new byte[70000]);
        var torrent = Services.Torrent.TorrentCreator.Create(data, [["http://localhost:9/announce"]], 0, false, null);
        var vm = NewVm();

        vm.AddDownload(torrent);
        var item = Assert.Single(vm.Downloads);
        await Until(() => item.IsCompleted);

        vm.AddTorrentTracker(item, "http://localhost:9/two");
        // Trackers keep their order, and the added one is appended after the original announce
        // URL.
        Assert.Equal(["http://localhost:9/announce", "http://localhost:9/two"], item.Torrent!.Trackers.Select(t => t.Url));
        vm.RemoveTorrentTracker(item, "http://localhost:9/announce");
        Assert.Single(item.Torrent.Trackers);
        var copy = Path.Combine(_dir.Path, "copy.torrent");
        vm.SaveTorrentFile(item, copy);
        // The saved copy must be byte-identical to the torrent file that was added.
        Assert.Equal(File.ReadAllBytes(torrent), File.ReadAllBytes(copy));
        // A target folder that does not exist surfaces as an IOException rather than being
        // created.
        Assert.ThrowsAny<IOException>(() => vm.SaveTorrentFile(item, Path.Combine(_dir.Path, "missing", "copy.torrent")));

        // A file's priority set in the details pane is kept across a restart.
        item.Torrent.Files[0].PriorityIndex = 3;
        // Pausing stores the item, including the file priority set just above, before the
        // restarted view model reads it.
        vm.Queue.Pause(item);
        var restarted = NewVm();
        var again = Assert.Single(restarted.Downloads);
        restarted.ForceAnnounceTracker(again);
        // After the restart the item's Torrent stays null until it is loaded again, which the
        // announce call starts, so the test waits for it.
        await Until(() => again.Torrent is not null);
        Assert.Equal(3, again.Torrent!.Files[0].PriorityIndex);
    }

    [Fact]
    public void TheChosenPathIsStoredAtOnceSoARestartResumesItsPartialFile()
    {
        var vm = SeededVm();
        var item = vm.Downloads.Single(d => d.FileName == "b.mp4");
        item.DestinationPath = Path.Combine(_settings.DownloadFolder, "b.mp4");
        // Setting DestinationPath alone writes it to the store, with no explicit save.
        Assert.Equal(item.DestinationPath, new DownloadStore(_dir.Path).Load().Single(d => d.FileName == "b.mp4").DestinationPath);
    }

    [Fact]
    public void GroupedByStatusAStatusChangeRebuildsTheListEvenWhenTheOrderStays()
    {
        // Grouping is set before the view model is built, so the list starts grouped by status.
        _settings.GroupKey = DownloadGroupKey.Status;
        var vm = SeededVm();
        var raised = 0;
        vm.VisibleListChanged += () => raised++;
        vm.Downloads.Single(d => d.FileName == "d.jpg").Status = DownloadStatus.Paused;
        // Moving d.jpg from Failed to Paused keeps the name order but changes its group, and the
        // list must be rebuilt exactly once.
        Assert.Equal(1, raised);
    }
}
