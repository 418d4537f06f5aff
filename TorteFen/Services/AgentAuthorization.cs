using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TorteFen.Services;

// Reads the one fact the Ipc chokepoint must enforce on its own: whether the user has enabled agent control.
// Returns false on any I/O or JSON error.
public static class AgentAuthorization
{
    private const string PortableMarkerName = "portable.dat";

    public static bool IsEnabled() => IsEnabledIn(SettingsPath());

    public static bool IsEnabledIn(string settingsPath)
    {
        // Fail closed: a missing path, a missing file or an unreadable file all count as disabled.
        if (string.IsNullOrEmpty(settingsPath))
        {
            return false;
        }

        try
        {
            if (!File.Exists(settingsPath))
            {
                return false;
            }

            // The == true is needed because the ?. chain yields a nullable bool; a JSON null or a
            // file without the field both count as disabled. Property names match
            // case-insensitively through the context options.
            return JsonSerializer
                .Deserialize(File.ReadAllText(settingsPath), AgentSettingsJson.Default.SavedAgentSettings)?
                .AgentControlEnabled == true;
        }
        catch
        {
            return false;
        }
    }

    // A portable install keeps its settings in a Data folder beside the executable; otherwise they live
    // under the user's local application data.
    private static string? SettingsPath()
    {
        try
        {
            var baseDirectory = AppContext.BaseDirectory;
            // With the marker present but no Data/settings.json beside it, the lookup falls
            // through to the local application data path.
            if (File.Exists(Path.Combine(baseDirectory, PortableMarkerName)))
            {
                var portable = Path.Combine(baseDirectory, "Data", "settings.json");
                if (File.Exists(portable))
                {
                    return portable;
                }
            }

            var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // A null result reaches IsEnabledIn, which treats it as disabled.
            return string.IsNullOrEmpty(appData) ? null : Path.Combine(appData, "TorteFen", "settings.json");
        }
        catch
        {
            return null;
        }
    }
}

// Holds only the single field the guard reads.
public sealed class SavedAgentSettings
{
    /// <summary>
    /// Defaults to false, so settings saved before this field existed read as disabled.
    /// </summary>
    public bool AgentControlEnabled { get; set; }
}

[JsonSourceGenerationOptions(PropertyNameCaseInsensitive = true)]
[JsonSerializable(typeof(SavedAgentSettings))]
public partial class AgentSettingsJson : JsonSerializerContext
{
}
