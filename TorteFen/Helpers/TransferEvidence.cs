using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>Reads a download's state for signs of trouble (what "Diagnose" is offered for).</summary>
public static class TransferEvidence
{
    /// <summary>Speed samples looked at, and the average below which a running transfer counts as stalled.</summary>
    internal const int RecentSamples = 10;
    internal const double StalledBytesPerSecond = 1024;

    /// <summary>
    /// True for a failed download, and for a running one whose last ten speed samples average
    /// under 1 KB/s.
    /// </summary>
    public static bool IsStruggling(DownloadItem item)
    {
        if (item.IsFailed)
            return true;
        if (item.Status != DownloadStatus.Downloading || item.SpeedHistory.Length < RecentSamples)
            return false;
        return item.SpeedHistory.TakeLast(RecentSamples).Average() < StalledBytesPerSecond;
    }
}
