using System.Diagnostics;
using TorteFen.Helpers;

namespace TorteFen;

// Starts the exe directly; the launched process is not tracked.
internal sealed class DesktopProcessLauncher : IProcessLauncher
{
    public bool LaunchDetached(string exePath)
    {
        try
        {
            using var process = Process.Start(new ProcessStartInfo(exePath) { UseShellExecute = false });
            return process is not null;
        }
        catch
        {
            return false;
        }
    }
}
