using System.Reflection;

namespace TorteFen.Helpers;

/// <summary>Version and build date of the running app.</summary>
public static class AppInfo
{
    private static readonly Assembly App = typeof(AppInfo).Assembly;

    /// <summary>The assembly version; <c>Build</c> is the number update checks compare.</summary>
    public static Version Version { get; } = App.GetName().Version ?? new Version(1, 0);

    public static string VersionString => Version.ToString();

    /// <summary>When the app binary was written (local time).</summary>
    public static DateTime BuildDate { get; } = ReadBuildDate();

    private static DateTime ReadBuildDate()
    {
        var path = App.Location;
        if (string.IsNullOrEmpty(path))
            path = Environment.ProcessPath;
        return !string.IsNullOrEmpty(path) && File.Exists(path) ? File.GetLastWriteTime(path) : DateTime.Now;
    }
}
