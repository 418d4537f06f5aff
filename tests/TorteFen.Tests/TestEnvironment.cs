using System.Runtime.CompilerServices;

namespace TorteFen.Tests;

/// <summary>Points HOME and the XDG folders at a fresh temp folder before any test code runs,
/// so the IPC socket, the settings and the stores never touch the real user's files.</summary>
internal static class TestEnvironment
{
    public static string Home { get; private set; } = "";

    [ModuleInitializer]
    internal static void Init()
    {
        Home = Path.Combine(Path.GetTempPath(), "tortefen-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(Home);
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
        Environment.SetEnvironmentVariable("XDG_CACHE_HOME", Path.Combine(Home, ".cache"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
    }
}
