using System.Runtime.CompilerServices;

namespace TorteFen.Tests;

/// <summary>Points HOME and the XDG folders at a fresh temp folder before any test code runs,
/// so the IPC socket, the settings and the stores never touch the real user's files.</summary>
internal static class TestEnvironment
{
    public static string Home { get; private set; } = "";

    /// <summary>The log the fake desktop tools append their command lines to.</summary>
    public static string Calls => Path.Combine(Home, "calls.log");

    /// <summary>Waits up to five seconds for a fake tool's line that starts with the given text.</summary>
    public static async Task<string?> CallAsync(string prefix)
    {
        for (var i = 0; i < 50; i++)
        {
            if (File.Exists(Calls) && File.ReadAllLines(Calls).LastOrDefault(l => l.StartsWith(prefix)) is { } line) return line;
            await Task.Delay(100);
        }
        return null;
    }

    [ModuleInitializer]
    internal static void Init()
    {
        Home = Path.Combine(Path.GetTempPath(), "tortefen-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(Home);
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
        Environment.SetEnvironmentVariable("XDG_CACHE_HOME", Path.Combine(Home, ".cache"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
        // LocalApplicationData is "" until its folder exists.
        Directory.CreateDirectory(Path.Combine(Home, ".local", "share"));
        // Fakes of the desktop tools the app runs: each records its arguments in Calls.
        var bin = Path.Combine(Home, "bin");
        Directory.CreateDirectory(bin);
        foreach (var tool in new[] { "systemctl", "notify-send", "xdg-open", "gio" })
        {
            var script = Path.Combine(bin, tool);
            File.WriteAllText(script, $"#!/bin/sh\necho \"{tool} $*\" >> '{Calls}'\n");
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }
        Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
    }
}
