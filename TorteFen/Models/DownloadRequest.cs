namespace TorteFen.Models;

/// <summary>A download handed over by the browser extension.</summary>
public sealed class DownloadRequest
{
    public string? Url { get; set; }
}
