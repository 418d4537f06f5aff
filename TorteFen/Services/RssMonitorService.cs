using System.Collections.ObjectModel;
using Microsoft.Extensions.Logging;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// Watches the user's RSS and Atom feeds: polls each enabled feed every
/// <see cref="RssFeed.PollMinutes"/> through the app's routed HTTP client, runs new entries
/// through the feed's filters, and either hands a match to the downloads at once or queues it
/// in <see cref="Pending"/> for review. Feeds and entry states live in feeds.json beside
/// settings.json. Collections change on the UI thread only.
/// </summary>
public sealed class RssMonitorService
{
    private const int KeepEntries = 200;
    private static readonly TimeSpan Tick = TimeSpan.FromMinutes(1);

    private readonly string _path;
    private readonly AppSettings _settings;
    private readonly Func<HttpClient> _http;
    private readonly IUiDispatcher? _ui;
    private readonly HashSet<string> _polling = [];
    private Timer? _timer;

    /// <param name="http">The app's routed client (HttpDownloadService.RoutedClient).</param>
    public RssMonitorService(AppSettings settings, Func<HttpClient> http, IUiDispatcher ui)
        : this(SettingsStore.DefaultDirectory(), settings, http, ui)
    {
    }

    internal RssMonitorService(string directory, AppSettings settings, Func<HttpClient> http, IUiDispatcher? ui)
    {
        _path = Path.Combine(directory, "feeds.json");
        _settings = settings;
        _http = http;
        _ui = ui;
        Feeds = new(StoreJson.Read<List<RssFeed>>(_path) ?? []);
        Pending = new(Feeds.SelectMany(f => f.Recent).Where(v => v.State == FeedItemState.Pending));
        Pending.CollectionChanged += (_, _) => PendingCountChanged?.Invoke(Pending.Count);
    }

    public ObservableCollection<RssFeed> Feeds { get; }

    /// <summary>The review queue: matched entries of review-mode feeds, across all feeds.</summary>
    public ObservableCollection<FeedItemView> Pending { get; }

    /// <summary>The rail badge's number.</summary>
    public int PendingCount => Pending.Count;

    /// <summary>Raised with the new <see cref="PendingCount"/> whenever the queue changes.</summary>
    public event Action<int>? PendingCountChanged;

    /// <summary>Raised after a poll or a queue action changed feed states.</summary>
    public event Action? Changed;

    /// <summary>
    /// A taken entry to download: (url, folder, feed); the feed gives the priority. Raised on the
    /// UI thread. A handler that throws marks the entry Failed.
    /// </summary>
    public event Action<string, string, RssFeed>? DownloadRequested;

    /// <summary>Starts the poll timer (call after hooking <see cref="DownloadRequested"/>).</summary>
    public void Start() => _timer ??= new Timer(_ => _ = OnUi(PollDue), null, TimeSpan.Zero, Tick);

    public void AddFeed(RssFeed feed)
    {
        Feeds.Add(feed);
        Save();
        _ = RefreshAsync(feed);
    }

    public void RemoveFeed(RssFeed feed)
    {
        Feeds.Remove(feed);
        foreach (var view in Pending.Where(v => v.FeedId == feed.Id).ToList())
            Pending.Remove(view);
        Save();
    }

    /// <summary>Polls every enabled feed now.</summary>
    public Task RefreshAllAsync() => Task.WhenAll(Feeds.Where(f => f.Enabled).ToList().Select(RefreshAsync));

    /// <summary>Polls the feed now; new entries go through the filters.</summary>
    public Task RefreshAsync(RssFeed feed) => PollAsync(feed, recheck: false);

    /// <summary>Polls the feed and runs every entry not yet taken through the filters again.</summary>
    public Task RecheckAllAsync(RssFeed feed) => PollAsync(feed, recheck: true);

    public void Accept(FeedItemView view) => Settle([view], take: true);

    public void Dismiss(FeedItemView view) => Settle([view], take: false);

    /// <summary>Takes the queued entries of the feed, or of every feed when null.</summary>
    public void AcceptAll(RssFeed? feed) => Settle(Queued(feed), take: true);

    public void DismissAll(RssFeed? feed) => Settle(Queued(feed), take: false);

    /// <summary>Writes feeds.json.</summary>
    public void Save()
    {
        foreach (var feed in Feeds)
            foreach (var view in feed.Recent)
                view.FeedName = feed.DisplayName;
        try
        {
            StoreJson.Write(_path, Feeds.ToList());
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            Log.For(nameof(RssMonitorService)).LogWarning(ex, "feeds not saved");
        }
    }

    private List<FeedItemView> Queued(RssFeed? feed) => Pending.Where(v => feed == null || v.FeedId == feed.Id).ToList();

    private void Settle(List<FeedItemView> views, bool take)
    {
        foreach (var view in views)
        {
            if (!Pending.Remove(view))
                continue;
            var feed = Feeds.FirstOrDefault(f => f.Id == view.FeedId);
            if (take && feed != null)
                Take(feed, view);
            else
                view.State = FeedItemState.None;
        }
        Save();
        Changed?.Invoke();
    }

    private void PollDue()
    {
        var now = DateTime.UtcNow;
        foreach (var feed in Feeds.Where(f => f.Enabled && (f.LastChecked is not { } at || now - at >= TimeSpan.FromMinutes(f.PollMinutes))).ToList())
            _ = RefreshAsync(feed);
    }

    private async Task PollAsync(RssFeed feed, bool recheck)
    {
        lock (_polling)
            if (!_polling.Add(feed.Id))
                return;
        List<FeedItem>? items = null;
        string? error = null;
        try
        {
            using var response = await _http().GetAsync(feed.Url);
            response.EnsureSuccessStatusCode();
            items = FeedParser.Parse(await response.Content.ReadAsStringAsync());
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or FormatException or InvalidOperationException or ArgumentException)
        {
            error = ex.Message;
        }
        finally
        {
            lock (_polling)
                _polling.Remove(feed.Id);
        }
        await OnUi(() => Apply(feed, items, error, recheck));
        Changed?.Invoke();
    }

    /// <summary>Records a poll's outcome: adds the new entries and routes them (and, on a recheck, every entry not taken).</summary>
    internal void Apply(RssFeed feed, List<FeedItem>? items, string? error, bool recheck)
    {
        if (!Feeds.Contains(feed))
            return;
        feed.LastChecked = DateTime.UtcNow;
        feed.LastError = error;
        var fresh = new List<FeedItemView>();
        if (items != null)
        {
            var known = feed.Recent.Select(v => v.Item.Id).ToHashSet();
            fresh = items.Where(i => known.Add(i.Id))
                .Select(i => new FeedItemView { FeedId = feed.Id, FeedName = feed.DisplayName, Item = i }).ToList();
            feed.Recent.InsertRange(0, fresh);
            // Old entries go once the feed no longer serves them; served ones stay, so they are
            // not seen as new again.
            var live = items.Select(i => i.Id).ToHashSet();
            var old = feed.Recent.Skip(KeepEntries).Where(v => v.State != FeedItemState.Pending && !live.Contains(v.Item.Id)).ToList();
            feed.Recent.RemoveAll(old.Contains);
        }
        var route = recheck ? feed.Recent.Where(v => v.State != FeedItemState.Recorded).ToList() : fresh;
        var waiting = 0;
        foreach (var view in route)
        {
            Pending.Remove(view);
            var state = feed.Classify(view.Item);
            if (state == FeedItemState.Pending && !feed.Review)
            {
                Take(feed, view);
                continue;
            }
            view.State = state;
            if (state == FeedItemState.Pending)
            {
                Pending.Add(view);
                waiting++;
            }
        }
        Save();
        if (waiting > 0)
            Notifier.NotifyFeedMatch(feed.Id, feed.DisplayName, waiting);
    }

    private void Take(RssFeed feed, FeedItemView view)
    {
        view.State = FeedItemState.Failed;
        if (string.IsNullOrWhiteSpace(view.Item.Link))
            return;
        try
        {
            DownloadRequested?.Invoke(view.Item.Link, FeedFolders.FolderFor(feed, _settings), feed);
            view.State = FeedItemState.Recorded;
        }
        catch (Exception ex)
        {
            Log.For(nameof(RssMonitorService)).LogWarning(ex, "feed entry not handed to the downloads");
        }
    }

    private Task OnUi(Action action)
    {
        if (_ui == null || _ui.HasThreadAccess)
        {
            action();
            return Task.CompletedTask;
        }
        var done = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        if (!_ui.TryEnqueue(() =>
            {
                try { action(); done.SetResult(); }
                catch (Exception ex) { done.SetException(ex); }
            }))
            done.SetResult();
        return done.Task;
    }
}
