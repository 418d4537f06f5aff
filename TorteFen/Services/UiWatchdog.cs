using TorteFen.Helpers;

namespace TorteFen.Services;

/// <summary>
/// Watches the UI thread for stalls: a background loop posts a ping through the dispatcher
/// every second and writes a diagnostic line when one waits longer than <see cref="StallAfter"/>
/// (and again when the thread answers).
/// </summary>
public sealed class UiWatchdog
{
    internal static readonly TimeSpan StallAfter = TimeSpan.FromSeconds(5);
    private readonly IUiDispatcher _ui;
    private Thread? _thread;
    private long _answeredTicks;

    public UiWatchdog(IUiDispatcher ui) => _ui = ui;

    public void Start()
    {
        if (_thread is not null)
        {
            return;
        }
        _thread = new Thread(Loop) { IsBackground = true, Name = "UiWatchdog" };
        _thread.Start();
    }

    private void Loop()
    {
        var stalled = false;
        while (true)
        {
            var sent = DateTime.UtcNow;
            Interlocked.Exchange(ref _answeredTicks, 0);
            if (!_ui.TryEnqueue(() => Interlocked.Exchange(ref _answeredTicks, DateTime.UtcNow.Ticks)))
            {
                return;
            }
            while (Interlocked.Read(ref _answeredTicks) == 0)
            {
                Thread.Sleep(250);
                var waited = DateTime.UtcNow - sent;
                if (!stalled && waited > StallAfter)
                {
                    stalled = true;
                    DiagnosticLog.Append("ui watchdog", $"UI thread unresponsive for {waited.TotalSeconds:0.#} s");
                }
            }
            if (stalled)
            {
                stalled = false;
                DiagnosticLog.Append("ui watchdog", $"UI thread answered after {(DateTime.UtcNow - sent).TotalSeconds:0.#} s");
            }
            Thread.Sleep(1000);
        }
    }
}
