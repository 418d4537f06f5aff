using System.Diagnostics;

namespace TorteFen.Services;

/// <summary>
/// A speed limit shared by the transfers that take from it. The rate is read on every call
/// (bytes per second; 0 or less is unlimited), so a changed setting or the scheduled limit
/// takes effect at once. Up to a quarter second of unused rate may be saved up as a burst.
/// </summary>
public sealed class TokenBucket(Func<long> bytesPerSecond)
{
    private readonly object _gate = new();
    private readonly Stopwatch _clock = Stopwatch.StartNew();
    private double _tokens;
    private double _last;

    /// <summary>Takes <paramref name="bytes"/> from the bucket, waiting until the rate allows them.</summary>
    public async ValueTask WaitAsync(int bytes, CancellationToken ct = default)
    {
        long rate = bytesPerSecond();
        if (rate <= 0 || bytes <= 0)
            return;
        double wait;
        lock (_gate)
        {
            double now = _clock.Elapsed.TotalSeconds;
            _tokens = Math.Min(rate / 4.0, _tokens + (now - _last) * rate);
            _last = now;
            _tokens -= bytes;
            wait = _tokens < 0 ? -_tokens / rate : 0;
        }
        if (wait > 0)
            await Task.Delay(TimeSpan.FromSeconds(wait), ct).ConfigureAwait(false);
    }
}
