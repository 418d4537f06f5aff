using System.Diagnostics;
using TorteFen.Helpers;

namespace TorteFen;

/// <summary>
/// macOS power guard. Sleep prevention wraps a <c>caffeinate</c> process (start
/// while any download is active, kill when the set goes idle). The
/// "after finish" action runs an AppleScript power command.
/// </summary>
internal sealed class MacPowerManager : IPowerManager
{
    private readonly object _gate = new();
    private Process? _caffeinate;

    public void KeepAwake(bool on)
    {
        lock (_gate)
        {
            if (on)
            {
                if (_caffeinate is { HasExited: false }) return;
                try
                {
                    // -i: keep the system awake (not the display) while the process runs.
                    _caffeinate = Process.Start(new ProcessStartInfo("caffeinate", "-i") { UseShellExecute = false });
                    DesktopCli.Diag("caffeinate started");
                }
                catch (System.Exception e) { DesktopCli.Diag("caffeinate: " + e.Message); }
            }
            else
            {
                try { if (_caffeinate is { HasExited: false }) _caffeinate.Kill(); } catch { }
                _caffeinate?.Dispose();
                _caffeinate = null;
            }
        }
    }

    public void RunFinishAction(string action)
    {
        string? script = action switch
        {
            "Sleep" or "Hibernate" => "tell application \"System Events\" to sleep",
            "Shutdown" => "tell application \"System Events\" to shut down",
            "Logoff" => "tell application \"System Events\" to log out",
            _ => null,   // other actions have no macOS counterpart here
        };
        if (script is null) return;
        DesktopCli.Run("osascript", "-e", script);
    }
}
