/*
 * Defines the data exchanged for agent control. An AgentRequest names an operation by its Op
 * string plus optional arguments, and AgentCapabilities sorts that operation into a capability. An
 * AgentReply carries success or an error, together with download snapshots, per-file detail and
 * queue totals.
 */
using System.Collections.Generic;

namespace TorteFen.Models;

public sealed class AgentRequest
{
    /// <summary>
    /// Matched exactly and case-sensitively by AgentCapabilities.Of, so "Add" or " add" falls
    /// through to See.
    /// </summary>
    public string Op { get; set; } = string.Empty;
    public string? Id { get; set; }
    public string? Url { get; set; }
    public string? FileName { get; set; }
    public string? Priority { get; set; }
    public string? Status { get; set; }
    public int? Limit { get; set; }
    public string? Hash { get; set; }
}

public static class AgentCapabilities
{
    /// <summary>
    /// Only the listed names get Add, Verify or Control; every other string, including an empty or
    /// unknown one, gets See.
    /// </summary>
    public static AgentCapability Of(string op) => op switch
    {
        "add" => AgentCapability.Add,
        "verify" => AgentCapability.Verify,
        "resume" or "pause" or "retry" or "move_to_queue" or "set_priority" or "pause_all" or "resume_all" => AgentCapability.Control,
        _ => AgentCapability.See
    };
}

public sealed class AgentReply
{
    public bool Ok { get; set; }
    public string? Error { get; set; }
    public List<AgentDownload>? Downloads { get; set; }
    public AgentDownload? Download { get; set; }
    public AgentQueueStats? Stats { get; set; }
    public int? TotalMatched { get; set; }
    public string? Message { get; set; }

    /// <summary>
    /// These factories cover the two plain outcomes and leave Downloads, Download, Stats and
    /// TotalMatched unset.
    /// </summary>
    public static AgentReply Failed(string error) => new() { Ok = false, Error = error };
    public static AgentReply Done(string message) => new() { Ok = true, Message = message };
}

public sealed class AgentDownload
{
    public string Id { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public string Priority { get; set; } = string.Empty;
    public double PercentComplete { get; set; }
    public long BytesReceived { get; set; }
    public long TotalBytes { get; set; }
    public double BytesPerSecond { get; set; }
    public bool IsTorrent { get; set; }
    public string? DestinationPath { get; set; }
    public string? FailReason { get; set; }
    /// <summary>
    /// Null unless per-file detail is filled in for the download.
    /// </summary>
    public List<AgentDownloadFile>? Files { get; set; }
}

public sealed class AgentDownloadFile
{
    public string Path { get; set; } = string.Empty;
    public long Length { get; set; }
    public long BytesDownloaded { get; set; }
    public double PercentComplete { get; set; }
    public bool Wanted { get; set; }
}

public sealed class AgentQueueStats
{
    public int Downloading { get; set; }
    public int Queued { get; set; }
    public int Paused { get; set; }
    public int Completed { get; set; }
    public int Failed { get; set; }
    public int Total { get; set; }
    public double TotalBytesPerSecond { get; set; }
}
