/*
 * Adapts a DispatcherQueue to IUiDispatcher, adds a one-way stop switch, and wraps the queue's
 * timers as IUiTimer.
 */
using Microsoft.UI.Dispatching;

namespace TorteFen.Services;

internal sealed class UnoUiDispatcher : IUiDispatcher
{
    private readonly DispatcherQueue _dispatcher;
    /// <summary>
    /// Volatile, so later TryEnqueue calls see a Shutdown made on another thread. Callbacks that
    /// are already queued still run.
    /// </summary>
    private volatile bool _stopped;

    public UnoUiDispatcher(DispatcherQueue dispatcher) => _dispatcher = dispatcher;

    public bool HasThreadAccess => _dispatcher.HasThreadAccess;

    // After Shutdown, callbacks are dropped and false is returned instead of enqueuing.
    public bool TryEnqueue(Action action) =>
        !_stopped && _dispatcher.TryEnqueue(() => action());

    public void Shutdown() => _stopped = true;

    public IUiTimer CreateTimer() => new UnoUiTimer(_dispatcher.CreateTimer());

    private sealed class UnoUiTimer : IUiTimer
    {
        private readonly DispatcherQueueTimer _timer;

        public UnoUiTimer(DispatcherQueueTimer timer)
        {
            _timer = timer;
            // Re-raises each tick with this wrapper as the sender and a null argument. With no
            // subscribers it does nothing.
            _timer.Tick += (_, _) => Tick?.Invoke(this, null);
        }

        public TimeSpan Interval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        public event Action<IUiTimer, object?>? Tick;

        public void Start() => _timer.Start();
        public void Stop() => _timer.Stop();
    }
}
