using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;

namespace TorteFen.ViewModels;

/// <summary>
/// The hub of the main window: the download list (all of it, and the filtered, searched and
/// sorted part on show), the filters and saved views, tags, the ways downloads are added, the
/// per-item commands, persistence and the "when done" action.
/// </summary>
public sealed partial class MainViewModel : ObservableObject
{
    private readonly DownloadStore _store;
    private readonly ISavedViewStore _viewStore;
    private readonly IUiDispatcher _ui;
    private readonly Func<MagnetDownloadService> _magnet;
    private readonly List<string> _filters = [];
    private string _search = string.Empty;
    private int _refreshQueued;
    private bool _regroup; // an item moved to another group: the grouped list is rebuilt even when the order stayed

    public MainViewModel(AppSettings settings, DownloadQueue queue, DownloadStore store, ISavedViewStore viewStore,
        IUiDispatcher ui, Func<MagnetDownloadService> magnet)
    {
        Settings = settings;
        Queue = queue;
        _store = store;
        _viewStore = viewStore;
        _ui = ui;
        _magnet = magnet;

        foreach (var item in store.Load())
            Queue.Add(item);
        foreach (var item in Downloads)
        {
            item.PropertyChanged += OnItemChanged;
            ThumbnailLoader.Refresh(item);
        }
        Downloads.CollectionChanged += OnDownloadsChanged;

        SavedViews = new ObservableCollection<SavedView>(viewStore.Load());
        SavedViews.CollectionChanged += (_, _) => _viewStore.Save(SavedViews);

        Settings.PropertyChanged += OnSettingsChanged;
        Queue.Drained += OnQueueDrained;
        Queue.Completed += ThumbnailLoader.Refresh;
        Refresh();
        Queue.Start();
    }

    public AppSettings Settings { get; }

    /// <summary>The download engine's queue (add, pause, resume, remove, verify); the view model loads it and starts it.</summary>
    public DownloadQueue Queue { get; }

    /// <summary>Every download, in the order added.</summary>
    public ObservableCollection<DownloadItem> Downloads => Queue.Items;

    /// <summary>
    /// The downloads on show: filtered, searched and sorted. The instance never changes, so a
    /// list can bind it once.
    /// </summary>
    public ObservableCollection<DownloadItem> VisibleDownloads { get; } = [];

    /// <summary>Raised after <see cref="VisibleDownloads"/> changed.</summary>
    public event Action? VisibleListChanged;

    /// <summary>True while new downloads leave no trace (not stored, not marked, not notified).</summary>
    public bool IsIncognito => Settings.IsIncognito;

    // ---- filters and search --------------------------------------------------------------

    public ObservableCollection<FilterChip> ActiveFilterChips { get; } = [];

    public IEnumerable<string> ActiveFilterKeys => _filters.ToList();

    public bool HasActiveFilters => _filters.Count > 0;

    /// <summary>Raised after the set of active filters changed.</summary>
    public event Action? FiltersChanged;

    /// <summary>Replaces the active filters; an item must pass every one of them. "all" clears.</summary>
    public void SetFilters(IEnumerable<string> keys)
    {
        var next = keys.Where(k => !string.IsNullOrWhiteSpace(k) && !string.Equals(k, "all", StringComparison.OrdinalIgnoreCase))
            .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        if (next.Count == _filters.Count && next.All(k => _filters.Contains(k, StringComparer.OrdinalIgnoreCase)))
            return;
        _filters.Clear();
        _filters.AddRange(next);
        ActiveFilterChips.Clear();
        foreach (var key in _filters)
            ActiveFilterChips.Add(new FilterChip(key));
        OnPropertyChanged(nameof(HasActiveFilters));
        OnPropertyChanged(nameof(ActiveFilterKeys));
        Refresh();
        FiltersChanged?.Invoke();
    }

    public void RemoveFilter(string key) =>
        SetFilters(_filters.Where(k => !string.Equals(k, key, StringComparison.OrdinalIgnoreCase)).ToList());

    public void ClearFilters() => SetFilters([]);

    /// <summary>Narrows the list to items whose name, link or tags hold every word of the text; re-sorts too.</summary>
    public void ApplySearch(string? text)
    {
        _search = (text ?? string.Empty).Trim();
        Refresh();
    }

    private bool Passes(DownloadItem item)
    {
        foreach (var key in _filters)
            if (!FilterCatalog.Matches(item, key))
                return false;
        if (_search.Length == 0)
            return true;
        foreach (var word in _search.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (!item.FileName.Contains(word, StringComparison.CurrentCultureIgnoreCase)
                && !item.Url.Contains(word, StringComparison.OrdinalIgnoreCase)
                && !item.Tags.Any(t => t.Contains(word, StringComparison.CurrentCultureIgnoreCase)))
                return false;
        }
        return true;
    }

    /// <summary>Brings <see cref="VisibleDownloads"/> in line with the list, filters, search and sort, moving as few items as it can.</summary>
    private void Refresh()
    {
        var target = DownloadSorting.Order(Downloads.Where(Passes), Settings.SortKey, Settings.SortDescending);
        var keep = new HashSet<DownloadItem>(target);
        var changed = false;
        for (var i = VisibleDownloads.Count - 1; i >= 0; i--)
        {
            if (!keep.Contains(VisibleDownloads[i]))
            {
                VisibleDownloads.RemoveAt(i);
                changed = true;
            }
        }
        for (var i = 0; i < target.Count; i++)
        {
            if (i < VisibleDownloads.Count && ReferenceEquals(VisibleDownloads[i], target[i]))
                continue;
            var at = VisibleDownloads.IndexOf(target[i]);
            if (at >= 0)
                VisibleDownloads.Move(at, i);
            else
                VisibleDownloads.Insert(i, target[i]);
            changed = true;
        }
        if (changed || _regroup)
            VisibleListChanged?.Invoke();
        _regroup = false;
    }

    /// <summary>Refreshes on the UI thread, once for a burst of changes from any thread.</summary>
    private void QueueRefresh()
    {
        if (_ui.HasThreadAccess)
        {
            Refresh();
            return;
        }
        if (Interlocked.Exchange(ref _refreshQueued, 1) == 1)
            return;
        if (!_ui.TryEnqueue(() =>
            {
                Volatile.Write(ref _refreshQueued, 0);
                Refresh();
            }))
            Volatile.Write(ref _refreshQueued, 0);
    }

    private void OnDownloadsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems is not null)
            foreach (DownloadItem item in e.OldItems)
                item.PropertyChanged -= OnItemChanged;
        if (e.NewItems is not null)
            foreach (DownloadItem item in e.NewItems)
                item.PropertyChanged += OnItemChanged;
        if (e.Action == NotifyCollectionChangedAction.Reset)
            foreach (var item in Downloads)
            {
                item.PropertyChanged -= OnItemChanged;
                item.PropertyChanged += OnItemChanged;
            }
        Persist();
        QueueRefresh();
    }

    private static readonly HashSet<string> ListProperties =
    [
        nameof(DownloadItem.Status), nameof(DownloadItem.FileName), nameof(DownloadItem.Url), nameof(DownloadItem.Tags),
        nameof(DownloadItem.ScheduledStart), nameof(DownloadItem.IsTorrent), nameof(DownloadItem.TotalBytes),
        nameof(DownloadItem.DestinationPath), nameof(DownloadItem.FilePriorities),
    ];

    private void OnItemChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName is not { } name || !ListProperties.Contains(name))
            return;
        if (name is nameof(DownloadItem.Status) or nameof(DownloadItem.FileName) or nameof(DownloadItem.Tags) or nameof(DownloadItem.DestinationPath)
            or nameof(DownloadItem.FilePriorities))
            Persist();
        if (name is nameof(DownloadItem.Status) or nameof(DownloadItem.FileName) && Settings.GroupKey != DownloadGroupKey.None)
            _regroup = true;
        QueueRefresh();
    }

    private void OnSettingsChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(AppSettings.SortKey) or nameof(AppSettings.SortDescending):
                QueueRefresh();
                break;
            case nameof(AppSettings.IsIncognito):
                OnPropertyChanged(nameof(IsIncognito));
                break;
        }
    }

    // ---- saved views ---------------------------------------------------------------------

    /// <summary>The user's saved filter sets; every change is stored.</summary>
    public ObservableCollection<SavedView> SavedViews { get; }

    /// <summary>Whether the active filters are exactly the view's.</summary>
    public bool MatchesSavedView(SavedView view) =>
        view.Filters.Count == _filters.Count
        && view.Filters.All(k => _filters.Contains(k, StringComparer.OrdinalIgnoreCase));

    /// <summary>Overwrites the view's filters with the active ones.</summary>
    public void UpdateSavedView(SavedView view)
    {
        view.Filters = _filters.ToList();
        _viewStore.Save(SavedViews);
        FiltersChanged?.Invoke();
    }

    public void RemoveSavedView(SavedView view) => SavedViews.Remove(view);

    // ---- tags ----------------------------------------------------------------------------

    /// <summary>Every tag used by a download, sorted.</summary>
    public List<string> AllKnownTags() =>
        Downloads.SelectMany(d => d.Tags).Distinct(StringComparer.CurrentCultureIgnoreCase)
            .OrderBy(t => t, StringComparer.CurrentCultureIgnoreCase).ToList();

    /// <summary>Known tags holding the text, those starting with it first, without the excluded ones.</summary>
    public List<string> TagSuggestions(string q, IReadOnlyCollection<string> exclude)
    {
        var text = (q ?? string.Empty).Trim();
        return AllKnownTags()
            .Where(t => t.Contains(text, StringComparison.CurrentCultureIgnoreCase) && !exclude.Contains(t, StringComparer.CurrentCultureIgnoreCase))
            .OrderBy(t => t.StartsWith(text, StringComparison.CurrentCultureIgnoreCase) ? 0 : 1)
            .ToList();
    }

    /// <summary>Sets the item's tags (trimmed, without empty or repeated ones) and stores them.</summary>
    public void ApplyTags(DownloadItem item, IEnumerable<string> tags)
    {
        item.Tags = tags.Select(t => t.Trim()).Where(t => t.Length > 0)
            .Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();
        Persist();
        Refresh();
        FiltersChanged?.Invoke();
    }

    // ---- persistence ---------------------------------------------------------------------

    /// <summary>Stores the download list; incognito downloads are never written.</summary>
    public void Persist()
    {
        try
        {
            _store.Save(Downloads.ToList());
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or InvalidOperationException)
        {
            // The next change stores the list again.
        }
    }

    // ---- finish action and agent ---------------------------------------------------------

    /// <summary>What runs once the queue drains: "Nothing", "Sleep", "Hibernate" or "Shutdown".</summary>
    [ObservableProperty] private string _finishAction = "Nothing";

    /// <summary>When an agent (MCP) last acted on the downloads; null before it ever did.</summary>
    [ObservableProperty] private DateTimeOffset? _lastAgentActivity;

    /// <summary>Raised with the armed finish action when the queue has drained; the action is then disarmed.</summary>
    public event Action<string>? QueueDrained;

    private void OnQueueDrained()
    {
        var action = FinishAction;
        if (string.IsNullOrEmpty(action) || action == "Nothing")
            return;
        FinishAction = "Nothing";
        QueueDrained?.Invoke(action);
    }
}
