namespace TorteFen.Services;

/// <summary>The UI thread's queue, as the view model and services see it.</summary>
public interface IUiDispatcher
{
    bool HasThreadAccess { get; }

    /// <summary>False when the action was not queued (e.g. after <see cref="Shutdown"/>).</summary>
    bool TryEnqueue(Action action);

    /// <summary>Stops accepting work; later <see cref="TryEnqueue"/> calls return false.</summary>
    void Shutdown();

    IUiTimer CreateTimer();
}

/// <summary>A repeating timer that ticks on the UI thread.</summary>
public interface IUiTimer
{
    TimeSpan Interval { get; set; }
    event Action<IUiTimer, object?>? Tick;
    void Start();
    void Stop();
}
