/*
 * Shared constants for agent requests: a capability enum, row-count limits, and the string name of
 * each operation.
 */
namespace TorteFen.Models;

/// <summary>
/// Explicit values pin each member's integer, whatever the declaration order.
/// </summary>
public enum AgentCapability { See = 0, Add = 1, Control = 2, Verify = 3 }

public static class AgentLimits
{
    /// <summary>
    /// The default of 25 rows sits well below the MaxRows ceiling of 200.
    /// </summary>
    public const int DefaultRows = 25;
    public const int MaxRows = 200;
}

public static class AgentOps
{
    /// <summary>
    /// Operation names are lowercase, with underscores joining words.
    /// </summary>
    public const string List = "list";
    public const string Get = "get";
    public const string Add = "add";
    public const string Pause = "pause";
    public const string Resume = "resume";
    public const string MoveToQueue = "move_to_queue";
    public const string Retry = "retry";
    public const string SetPriority = "set_priority";
    public const string PauseAll = "pause_all";
    public const string ResumeAll = "resume_all";
    public const string Stats = "stats";
    public const string Verify = "verify";
}
