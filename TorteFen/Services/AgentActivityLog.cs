namespace TorteFen.Services;

/// <summary>One request an agent made over IPC, and what became of it.</summary>
public sealed record AgentActivityEntry(DateTime At, string Action, string Detail);

/// <summary>
/// The log of agent (IPC) requests shown by Settings → Agents. It lives in memory for the
/// session and keeps the newest <see cref="Capacity"/> entries; the IPC handler records a request
/// while <c>AppSettings.AgentLogEnabled</c> is on.
/// </summary>
public sealed class AgentActivityLog
{
    private const int Capacity = 500;
    private readonly List<AgentActivityEntry> _entries = [];

    public static AgentActivityLog Shared { get; } = new();

    /// <summary>Raised after an entry is added, on the recording thread.</summary>
    public event Action? Changed;

    /// <summary>The entries, newest first.</summary>
    public IReadOnlyList<AgentActivityEntry> Entries
    {
        get
        {
            lock (_entries)
                return _entries.AsEnumerable().Reverse().ToList();
        }
    }

    public void Record(string action, string detail)
    {
        lock (_entries)
        {
            _entries.Add(new AgentActivityEntry(DateTime.Now, action, detail));
            if (_entries.Count > Capacity)
                _entries.RemoveAt(0);
        }
        Changed?.Invoke();
    }
}
