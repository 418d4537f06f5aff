/*
 * Runs an external program with a five-second limit and reports success only on exit code zero.
 * Every failure reason (start failure, timeout, nonzero exit with its stderr, exception) goes
 * through Diag, which logs at debug level and echoes to stderr when Program.Verbose is set.
 */
using Microsoft.Extensions.Logging;
using TorteFen.Helpers;
using System.Diagnostics;

namespace TorteFen;

/// <summary>Best-effort CLI runner + diag channel for the desktop host.</summary>
internal static class DesktopCli
{
    public static bool Run(string exe, params string[] args)
    {
        try
        {
            var psi = new ProcessStartInfo(exe) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var a in args) psi.ArgumentList.Add(a);
            using var p = Process.Start(psi);
            if (p is null) { Log(exe, args, "Process.Start returned null"); return false; }
            // Both redirected streams are read before waiting, so a child filling its output pipe
            // cannot stall; stdout is drained and discarded.
            var stderrTask = p.StandardError.ReadToEndAsync();
            _ = p.StandardOutput.ReadToEndAsync();
            // After a timeout the kill is best-effort, and the call still returns false.
            if (!p.WaitForExit(5000)) { try { p.Kill(); } catch { } Log(exe, args, "timed out"); return false; }
            var stderr = stderrTask.Result;
            if (p.ExitCode != 0) Log(exe, args, $"exit {p.ExitCode}: {stderr.Trim()}");
            return p.ExitCode == 0;
        }
        catch (Exception ex)
        {
            Log(exe, args, ex.Message);
            return false;
        }
    }

    private static void Log(string exe, string[] args, string reason)
        => Diag($"{exe} {string.Join(' ', args)} -> {reason}");

    /// <summary>Diag channel: always logged at debug level, and echoed to stderr when running
    /// verbose.</summary>
    public static void Diag(string message)
    {
        Helpers.Log.For("desktop").LogDebug("{Message}", message);
        if (!Program.Verbose) return;
        try { Console.Error.WriteLine("[tortefen] " + message); } catch { /* no stderr on .exe */ }
    }
}
