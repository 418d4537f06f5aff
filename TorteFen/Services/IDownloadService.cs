using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// One transfer protocol (or several, behind <see cref="CompositeDownloadService"/>).
/// <see cref="DownloadAsync"/> runs one attempt of an item to its end, resuming from the partial
/// file when there is one, and reports progress on the item. Cancelling the token pauses it
/// (<see cref="OperationCanceledException"/>); a failure throws <see cref="DownloadFailedException"/>.
/// </summary>
public interface IDownloadService
{
    bool CanHandle(DownloadItem item);

    Task DownloadAsync(DownloadItem item, CancellationToken ct);
}

/// <summary>A failed attempt, with the line the row shows and what the user could try.</summary>
public sealed class DownloadFailedException(string reason, string? advice = null, bool needsHuman = false, Exception? inner = null)
    : Exception(reason, inner)
{
    public string? Advice { get; } = advice;

    /// <summary>Retrying alone will not fix it (a login, a full disk, a 404).</summary>
    public bool NeedsHuman { get; } = needsHuman;
}
