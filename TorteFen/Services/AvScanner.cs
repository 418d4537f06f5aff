using System.Diagnostics;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// Runs the user's virus scanner on a finished download: ScannerPath with ScannerArguments,
/// where "{file}" is the file's path. Exit code ScannerThreatExitCode means a threat, 0 clean,
/// anything else (or a scanner that cannot run) a failed scan, with <see cref="LastError"/> set.
/// </summary>
public static class AvScanner
{
    /// <summary>What the last failed scan printed or why it could not run.</summary>
    public static string? LastError { get; private set; }

    public static async Task<ScanState> ScanAsync(AppSettings settings, string file, CancellationToken ct = default)
    {
        // No path: the default scanner, ClamAV (exit code 1 = a threat found).
        var info = new ProcessStartInfo(string.IsNullOrWhiteSpace(settings.ScannerPath) ? "clamscan" : settings.ScannerPath.Trim())
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        var arguments = string.IsNullOrWhiteSpace(settings.ScannerArguments) ? "{file}" : settings.ScannerArguments;
        foreach (var arg in SplitArguments(arguments))
            info.ArgumentList.Add(arg.Replace("{file}", file, StringComparison.Ordinal));
        try
        {
            using var process = Process.Start(info) ?? throw new InvalidOperationException(info.FileName);
            var output = process.StandardOutput.ReadToEndAsync(ct);
            var error = process.StandardError.ReadToEndAsync(ct);
            await process.WaitForExitAsync(ct);
            var text = ((await error).Trim() + "\n" + (await output).Trim()).Trim();
            if (process.ExitCode == settings.ScannerThreatExitCode)
                return ScanState.Threat;
            if (process.ExitCode == 0)
                return ScanState.Clean;
            LastError = $"exit code {process.ExitCode}" + (text.Length > 0 ? ": " + text : string.Empty);
            return ScanState.Failed;
        }
        catch (Exception e) when (e is System.ComponentModel.Win32Exception or InvalidOperationException or IOException)
        {
            LastError = $"{info.FileName}: {e.Message}";
            return ScanState.Failed;
        }
    }

    /// <summary>Splits at spaces outside double quotes; the quotes are dropped.</summary>
    private static IEnumerable<string> SplitArguments(string text)
    {
        var current = new System.Text.StringBuilder();
        bool quoted = false, any = false;
        foreach (var c in text)
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (c == ' ' && !quoted)
            {
                if (any || current.Length > 0) yield return current.ToString();
                current.Clear();
                any = false;
            }
            else current.Append(c);
        }
        if (any || current.Length > 0) yield return current.ToString();
    }
}
