namespace TorteFen.Models;

/// <summary>A desktop widget's query for the download list, sent over IPC.</summary>
public sealed class WidgetRequest
{
    /// <summary>How many of the most recent downloads the snapshot lists.</summary>
    public int MaxItems { get; set; } = 5;
}

/// <summary>The small view of the download list a widget shows.</summary>
public sealed class WidgetSnapshot
{
    public int ActiveCount { get; set; }

    /// <summary>0–1 over the active downloads of known size; -1 when none has a known size.</summary>
    public double OverallProgress { get; set; } = -1;

    public List<WidgetItem> Items { get; set; } = [];

    public static WidgetSnapshot From(IEnumerable<DownloadItem> downloads, int maxItems)
    {
        var list = downloads.Where(d => !d.Incognito).ToList();
        var active = list.Where(d => d.Status is DownloadStatus.Downloading or DownloadStatus.Queued or DownloadStatus.Paused).ToList();
        var sized = active.Where(d => d.HasKnownSize).ToList();
        long total = sized.Sum(d => d.TotalBytes);
        return new WidgetSnapshot
        {
            ActiveCount = active.Count,
            OverallProgress = total > 0 ? Math.Min(1.0, (double)sized.Sum(d => d.BytesReceived) / total) : -1,
            Items = list.OrderByDescending(d => d.Added).Take(Math.Max(0, maxItems))
                .Select(d => new WidgetItem { Name = d.FileName, Progress = d.Progress, Status = d.Status.ToString() })
                .ToList(),
        };
    }
}

public sealed class WidgetItem
{
    public string Name { get; set; } = string.Empty;

    /// <summary>0–100.</summary>
    public double Progress { get; set; }

    /// <summary>A <see cref="DownloadStatus"/> name.</summary>
    public string Status { get; set; } = string.Empty;
}
