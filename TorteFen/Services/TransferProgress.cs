using System.Diagnostics;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>One byte range of a transfer; <see cref="End"/> is exclusive, -1 while the size is unknown.</summary>
internal sealed class Segment(long start, long end, long done = 0)
{
    public long Start { get; } = start;
    public long End { get; } = end;
    public long Done = done;
    public bool IsFinished => End >= 0 && Start + Interlocked.Read(ref Done) >= End;
}

internal static class UiDispatch
{
    /// <summary>Runs the action on the UI thread: at once when already there, else queued.</summary>
    public static void Run(this IUiDispatcher ui, Action action)
    {
        if (ui.HasThreadAccess)
            action();
        else
            ui.TryEnqueue(action);
    }

    /// <summary>Runs the action on the UI thread; the task ends once it has run.</summary>
    public static Task RunAsync(this IUiDispatcher ui, Action action)
    {
        var done = new TaskCompletionSource();
        ui.Run(() =>
        {
            try { action(); }
            finally { done.TrySetResult(); }
        });
        return done.Task;
    }
}

/// <summary>
/// Publishes a running transfer's progress on its item every half second, on the UI thread:
/// bytes, speed, elapsed time, connections, speed history and part map.
/// </summary>
internal sealed class TransferProgress : IAsyncDisposable
{
    private const int HistoryLength = 60;
    private readonly DownloadItem _item;
    private readonly IUiDispatcher _ui;
    private readonly Segment[] _segments;
    private readonly Stopwatch _clock = Stopwatch.StartNew();
    private readonly double _elapsedBefore;
    private readonly CancellationTokenSource _stop = new();
    private readonly Task _loop;
    private readonly List<double> _history;
    private long _lastBytes;
    private double _lastTime;
    private double _speed;
    public int Connections;

    public TransferProgress(DownloadItem item, IUiDispatcher ui, Segment[] segments)
    {
        (_item, _ui, _segments) = (item, ui, segments);
        _elapsedBefore = item.ElapsedSeconds;
        _history = [.. item.SpeedHistory];
        _lastBytes = Received;
        _loop = LoopAsync();
    }

    public long Received => _segments.Sum(s => Interlocked.Read(ref s.Done));

    private async Task LoopAsync()
    {
        try
        {
            while (true)
            {
                await Task.Delay(500, _stop.Token).ConfigureAwait(false);
                Publish(final: false);
            }
        }
        catch (OperationCanceledException) { }
    }

    private void Publish(bool final)
    {
        var bytes = Received;
        var now = _clock.Elapsed.TotalSeconds;
        if (now > _lastTime)
        {
            var sample = (bytes - _lastBytes) / (now - _lastTime);
            _speed = _speed == 0 ? sample : _speed * 0.6 + sample * 0.4;
        }
        (_lastBytes, _lastTime) = (bytes, now);
        _history.Add(_speed);
        if (_history.Count > HistoryLength)
            _history.RemoveAt(0);
        var history = _history.ToArray();
        var map = _segments.Select(s => s.End > s.Start ? Math.Min(1.0, (double)Interlocked.Read(ref s.Done) / (s.End - s.Start)) : s.IsFinished ? 1.0 : 0.0).ToArray();
        var speed = final ? 0 : _speed;
        var connections = final ? 0 : Volatile.Read(ref Connections);
        var elapsed = _elapsedBefore + now;
        _ui.Run(() =>
        {
            _item.BytesReceived = bytes;
            _item.BytesPerSecond = speed;
            _item.ElapsedSeconds = elapsed;
            _item.Connections = connections;
            _item.SpeedHistory = history;
            _item.PartMap = map;
        });
    }

    public async ValueTask DisposeAsync()
    {
        _stop.Cancel();
        await _loop.ConfigureAwait(false);
        Publish(final: true);
    }
}
