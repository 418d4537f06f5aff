/*
 * Answers one agent request against the view model's download list, after dropping incognito
 * downloads so that every lookup, count and listing sees only the visible set. Whole-list
 * operations (list, stats, add, pause all, resume all) are answered in the first switch. Any other
 * op must be one of the known per-item ops and must name a visible id before the second switch
 * acts on it. The activity stamp and the optional log entry are written before the op is checked,
 * so unknown or failing requests are recorded too.
 */
using TorteFen.Models;
using TorteFen.ViewModels;

namespace TorteFen.Services;

/// <summary>
/// Runs an agent's request (already allowed by <see cref="AgentAuthorization"/>) through the view
/// model and answers it. Incognito downloads are never shown to an agent.
/// </summary>
public static class AgentHandler
{
    public static async Task<AgentReply> HandleAsync(MainViewModel vm, AgentRequest request)
    {
        vm.LastAgentActivity = DateTimeOffset.Now;
        if (vm.Settings.AgentLogEnabled)
            AgentActivityLog.Shared.Record(request.Op, request.Url ?? request.Id ?? request.Status ?? string.Empty);
        var visible = vm.Downloads.Where(d => !d.Incognito).ToList();
        // An id that belongs to an incognito download resolves to null here, so it is answered as
        // "unknown id".
        DownloadItem? item = request.Id is { } id ? visible.FirstOrDefault(d => d.Id == id) : null;
        switch (request.Op)
        {
            case AgentOps.List:
                DownloadStatus? status = null;
                if (!string.IsNullOrEmpty(request.Status))
                {
                    // Parsing ignores case; a status that names no DownloadStatus fails the whole
                    // list instead of matching nothing.
                    if (!Enum.TryParse<DownloadStatus>(request.Status, true, out var parsed)) return AgentReply.Failed("unknown status");
                    status = parsed;
                }
                // Filtering by Failed also takes items whose IsFailed is true under another
                // Status, the same rule Stats uses to count failures.
                var matched = visible.Where(d => status is null || d.Status == status || status == DownloadStatus.Failed && d.IsFailed).ToList();
                // A limit of 0 becomes 1, a missing limit becomes DefaultRows, and anything above
                // MaxRows is cut to MaxRows; TotalMatched still reports the full count.
                var limit = Math.Clamp(request.Limit ?? AgentLimits.DefaultRows, 1, AgentLimits.MaxRows);
                return new AgentReply { Ok = true, TotalMatched = matched.Count, Downloads = matched.Take(limit).Select(d => Describe(d, false)).ToList() };
            case AgentOps.Stats:
                return new AgentReply
                {
                    Ok = true,
                    Stats = new AgentQueueStats
                    {
                        Downloading = visible.Count(d => d.Status == DownloadStatus.Downloading),
                        Queued = visible.Count(d => d.Status == DownloadStatus.Queued),
                        Paused = visible.Count(d => d.Status == DownloadStatus.Paused),
                        Completed = visible.Count(d => d.Status == DownloadStatus.Completed),
                        Failed = visible.Count(d => d.IsFailed),
                        Total = visible.Count,
                        TotalBytesPerSecond = visible.Sum(d => d.BytesPerSecond),
                    },
                };
            case AgentOps.Add:
                if (string.IsNullOrWhiteSpace(request.Url)) return AgentReply.Failed("url required");
                if (!await vm.AddDownloadAsync(new DownloadRequest { Url = request.Url }, interactive: false)) return AgentReply.Failed("not added");
                // AddDownloadAsync returns only a bool, so the new item is found as the last one
                // with the trimmed URL; if none is found, the reply says added but carries no
                // download.
                var added = vm.Downloads.LastOrDefault(d => d.Url == request.Url.Trim());
                if (added is not null) added.AddedByAgent = true;
                return new AgentReply { Ok = true, Message = "added", Download = added is null ? null : Describe(added, false) };
            case AgentOps.PauseAll:
                vm.Queue.PauseAll();
                return AgentReply.Done("paused all");
            case AgentOps.ResumeAll:
                vm.Queue.ResumeAll();
                return AgentReply.Done("resumed all");
        }
        // An op that neither switch handles fails here, before the id is checked, so it never
        // reads as "unknown id".
        if (request.Op is not (AgentOps.Get or AgentOps.Pause or AgentOps.Resume or AgentOps.Retry or AgentOps.MoveToQueue or AgentOps.SetPriority or AgentOps.Verify))
            return AgentReply.Failed("unknown op");
        if (item is null) return AgentReply.Failed("unknown id");
        switch (request.Op)
        {
            case AgentOps.Pause:
                await vm.Queue.Pause(item);
                break;
            case AgentOps.Resume:
                vm.Queue.Resume(item);
                break;
            case AgentOps.Retry:
                vm.Queue.Retry(item);
                break;
            case AgentOps.MoveToQueue:
                if (!item.CanMoveToQueue) return AgentReply.Failed("not paused or scheduled");
                // CanMoveToQueue is checked first so that the refusal can be reported before the
                // command runs.
                vm.MoveToQueueCommand.Execute(item);
                break;
            case AgentOps.SetPriority:
                if (!Enum.TryParse<DownloadPriority>(request.Priority, true, out var priority)) return AgentReply.Failed("unknown priority");
                item.Priority = priority;
                // The priority is written straight onto the item, so Persist saves it.
                vm.Persist();
                break;
            case AgentOps.Verify:
                if (string.IsNullOrWhiteSpace(request.Hash)) return AgentReply.Failed("hash required");
                if (!item.IsCompleted) return AgentReply.Failed("not completed");
                await vm.VerifyNowAsync(item, request.Hash);
                // Any verify state other than Match is reported as "mismatch".
                return new AgentReply { Ok = true, Message = item.VerifyStatus == VerifyState.Match ? "match" : "mismatch", Download = Describe(item, false) };
        }
        // Get, Pause, Resume, Retry, MoveToQueue and SetPriority end here; only Get asks for the
        // file list.
        return new AgentReply { Ok = true, Download = Describe(item, request.Op == AgentOps.Get) };
    }

    /// <summary>
    /// With files, a torrent lists each engine file, and a plain download is a single wanted entry
    /// named by its destination path, else its file name.
    /// </summary>
    private static AgentDownload Describe(DownloadItem d, bool withFiles) => new()
    {
        Id = d.Id,
        FileName = d.FileName,
        Url = d.Url,
        Status = d.Status.ToString(),
        Priority = d.Priority.ToString(),
        PercentComplete = d.Progress,
        BytesReceived = d.BytesReceived,
        TotalBytes = d.TotalBytes,
        BytesPerSecond = d.BytesPerSecond,
        IsTorrent = d.IsTorrent,
        DestinationPath = d.DestinationPath,
        FailReason = d.FailReason,
        Files = !withFiles ? null
            : d.Torrent is { } t ? t.Files.Select(f => new AgentDownloadFile { Path = f.Path, Length = f.Length, BytesDownloaded = f.BytesDownloaded, PercentComplete = f.PercentComplete, Wanted = f.Wanted }).ToList()
            : [new AgentDownloadFile { Path = d.DestinationPath ?? d.FileName, Length = d.TotalBytes, BytesDownloaded = d.BytesReceived, PercentComplete = d.Progress, Wanted = true }],
    };
}
