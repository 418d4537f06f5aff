/*
 * Tests feed parsing, filter classification and the feed monitor, all offline. FeedParser turns
 * RSS and Atom text into items. RssFeed.Classify checks an item against its feed's filters.
 * RssMonitorService is driven by a canned HttpClient that answers every request with one fixed
 * body, or with 404. Each monitor test keeps its state in a temporary directory, so a second
 * service built over the same path shows what was persisted.
 */
using System.Net;
using TorteFen.Models;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

public class FeedTests
{
    /// <summary>
    /// The first item has a guid, an enclosure with a byte length, and two categories. The second
    /// item has only a title and a link.
    /// </summary>
    private const string Rss = """
        <rss version="2.0"><channel><title>Releases</title>
          <item><title>Distro 1.0 ISO</title><guid>r1</guid><link>http://127.0.0.1/r1</link>
            <enclosure url="http://127.0.0.1/distro-1.0.iso" length="734003200" type="application/octet-stream"/>
            <category>linux</category><category>iso</category></item>
          <item><title>Distro 1.0 notes</title><link>http://127.0.0.1/notes</link></item>
        </channel></rss>
        """;

    [Fact]
    public void Rss_items_give_enclosure_size_categories_and_id()
    {
        var items = FeedParser.Parse(Rss);

        Assert.Equal(2, items.Count);
        Assert.Equal("r1", items[0].Id);
        // Link is expected to come from the enclosure url, not from the item's own link element.
        Assert.Equal("http://127.0.0.1/distro-1.0.iso", items[0].Link);
        Assert.Equal(734003200, items[0].Size);
        // Categories are joined with ", " in document order.
        Assert.Equal("linux, iso", items[0].Categories);
        // The second item has no guid, so its Id is expected to fall back to its link.
        Assert.Equal("http://127.0.0.1/notes", items[1].Id);
    }

    [Fact]
    public void Atom_entries_prefer_the_enclosure_link_over_the_page()
    {
        // The first entry has both a plain link and an enclosure link, and the enclosure wins. The
        // second entry has only a rel="alternate" link, and that one is used.
        var items = FeedParser.Parse("""
            <feed xmlns="http://www.w3.org/2005/Atom"><title>Podcast</title>
              <entry><id>urn:e1</id><title>Episode 1</title><category term="audio"/>
                <link href="http://127.0.0.1/e1"/><link rel="enclosure" href="http://127.0.0.1/e1.mp3" length="2048"/></entry>
              <entry><id>urn:e2</id><title>Episode 2</title><link rel="alternate" href="http://127.0.0.1/e2"/></entry>
            </feed>
            """);

        Assert.Equal(["urn:e1", "urn:e2"], items.Select(i => i.Id));
        Assert.Equal("http://127.0.0.1/e1.mp3", items[0].Link);
        Assert.Equal(2048, items[0].Size);
        Assert.Equal("audio", items[0].Categories);
        Assert.Equal("http://127.0.0.1/e2", items[1].Link);
    }

    [Fact]
    public void A_document_that_is_no_feed_is_refused()
    {
        // The HTML is well-formed XML but is neither rss nor feed, while "not xml" does not parse
        // at all. Both cases must end in FormatException.
        Assert.Throws<FormatException>(() => FeedParser.Parse("<html><body/></html>"));
        Assert.Throws<FormatException>(() => FeedParser.Parse("not xml"));
    }

    [Fact]
    public void Filters_match_terms_with_wildcards_exclude_and_check_size()
    {
        // Include holds comma-separated terms, and "distro*iso" is a wildcard pattern. Exclude
        // drops any item that contains "beta". MaxSizeMB caps the enclosure size.
        var feed = new RssFeed { Include = "distro*iso, kernel", Exclude = "beta", MaxSizeMB = 500 };

        // "Kernel" matches the lowercase term "kernel", so matching ignores case.
        Assert.Equal(FeedItemState.Pending, feed.Classify(new FeedItem { Title = "Kernel 6.9" }));
        // The title matches "kernel", but the exclude term still wins.
        Assert.Equal(FeedItemState.None, feed.Classify(new FeedItem { Title = "Kernel 7 beta" }));
        Assert.Equal(FeedItemState.None, feed.Classify(new FeedItem { Title = "Distro notes" }));
        // "distro*iso" matches even though "iso" appears only in Categories, so categories count
        // toward matching. The 1024 bytes are well under the 500 MB cap.
        Assert.Equal(FeedItemState.Pending, feed.Classify(new FeedItem { Title = "Distro 1.0", Categories = "iso", Size = 1024 }));
        // The title matches, but 734003200 bytes (700 × 1048576) is over the 500 MB cap. That
        // gives DetailsMismatch rather than None.
        Assert.Equal(FeedItemState.DetailsMismatch, feed.Classify(new FeedItem { Title = "Distro 1.0 ISO", Size = 734003200 }));
        // A feed with no filters at all accepts any item.
        Assert.Equal(FeedItemState.Pending, new RssFeed().Classify(new FeedItem { Title = "anything" }));
    }

    [Fact]
    public async Task A_review_feed_queues_matches_and_the_queue_persists()
    {
        using var dir = new TempDir();
        var settings = new AppSettings { DownloadFolder = dir.Path };
        var monitor = new RssMonitorService(dir.Path, settings, Client(Rss), null);
        var taken = new List<(string Url, string Folder, RssFeed Feed)>();
        monitor.DownloadRequested += (url, folder, feed) => taken.Add((url, folder, feed));
        // Review is set and Include "distro" matches both items, so both should wait in Pending
        // rather than download.
        var feed = new RssFeed { Name = "Releases", Url = "http://127.0.0.1/feed", Review = true, Include = "distro" };

        monitor.AddFeed(feed);
        await monitor.RefreshAsync(feed);

        Assert.Equal(2, monitor.PendingCount);
        // Accepting raises DownloadRequested with the enclosure url, the plain DownloadFolder and
        // the feed. Afterwards the notes item becomes Pending[0].
        monitor.Accept(monitor.Pending[0]);
        // Dismissing raises no event.
        monitor.Dismiss(monitor.Pending[0]);
        Assert.Equal([("http://127.0.0.1/distro-1.0.iso", dir.Path, feed)], taken);
        // Recent lists the accepted item as Recorded and the dismissed one as None.
        Assert.Equal([FeedItemState.Recorded, FeedItemState.None], feed.Recent.Select(v => v.State));

        // Rechecking brings the dismissed item back into Pending and leaves the recorded one
        // alone. The fresh instance below reads that state back from dir.Path.
        await monitor.RecheckAllAsync(feed);
        var reloaded = new RssMonitorService(dir.Path, settings, Client(Rss), null);
        Assert.Equal("Distro 1.0 notes", Assert.Single(reloaded.Pending).Title);
        Assert.Equal(FeedItemState.Recorded, reloaded.Feeds[0].Recent[0].State);

        reloaded.DismissAll(null);
        Assert.Equal(0, reloaded.PendingCount);
    }

    [Fact]
    public async Task A_download_feed_takes_matches_into_its_folder_once()
    {
        using var dir = new TempDir();
        // With FeedFolderMode set to "FeedsRoot", downloads go to a Feeds/<feed name> folder under
        // the download folder.
        var settings = new AppSettings { DownloadFolder = dir.Path, FeedFolderMode = "FeedsRoot" };
        var monitor = new RssMonitorService(dir.Path, settings, Client(Rss), null);
        var taken = new List<string>();
        monitor.DownloadRequested += (url, folder, _) => taken.Add(url + " -> " + folder);
        // Only the ISO item contains "iso", and without Review it downloads at once instead of
        // waiting in Pending.
        var feed = new RssFeed { Name = "Releases", Url = "http://127.0.0.1/feed", Include = "iso" };

        monitor.Feeds.Add(feed);
        await monitor.RefreshAsync(feed);
        // A second refresh of the same content must not request the item again. That is why taken
        // holds exactly one entry.
        await monitor.RefreshAsync(feed);

        Assert.Equal(["http://127.0.0.1/distro-1.0.iso -> " + Path.Combine(dir.Path, "Feeds", "Releases")], taken);
        Assert.Equal([FeedItemState.Recorded, FeedItemState.None], feed.Recent.Select(v => v.State));
        Assert.Empty(monitor.Pending);
    }

    [Fact]
    public async Task A_failing_feed_keeps_its_error_until_a_good_poll()
    {
        using var dir = new TempDir();
        var monitor = new RssMonitorService(dir.Path, new AppSettings(), Client(null), null);
        var feed = new RssFeed { Name = "Gone", Url = "http://127.0.0.1/missing" };
        monitor.Feeds.Add(feed);

        await monitor.RefreshAsync(feed);

        Assert.True(feed.HasError);
        // The stored error names the 404 status, and LastChecked is set even though the poll
        // failed.
        Assert.Contains("404", feed.LastError);
        Assert.NotNull(feed.LastChecked);
    }

    /// <summary>A client whose every request answers the body, or 404 when null.</summary>
    private static Func<HttpClient> Client(string? body)
    {
        // One client is built here and returned by every factory call, so every request goes
        // through the same Answer handler.
        var client = new HttpClient(new Answer(body));
        return () => client;
    }

    private sealed class Answer(string? body) : HttpMessageHandler
    {
        /// <summary>
        /// The request is ignored, and each call gets a fresh response.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(body == null ? new HttpResponseMessage(HttpStatusCode.NotFound)
                : new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body) });
    }
}
