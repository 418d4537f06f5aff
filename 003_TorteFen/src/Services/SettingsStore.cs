using Microsoft.Extensions.Logging;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// Keeps <see cref="AppSettings"/> in settings.json: in LocalApplicationData/TorteFen, or in
/// Data beside the executable when a portable.dat marker is there (the file AgentAuthorization
/// reads). The shared instance is saved shortly after any setting changes.
/// </summary>
public sealed class SettingsStore
{
    private const string PortableMarkerName = "portable.dat";
    private static readonly TimeSpan SaveDelay = TimeSpan.FromMilliseconds(400);

    private readonly string _path;
    private readonly object _gate = new();
    private AppSettings? _shared;
    private Timer? _saveTimer;

    public SettingsStore() : this(DefaultDirectory())
    {
    }

    internal SettingsStore(string directory) => _path = Path.Combine(directory, "settings.json");

    /// <summary>The folder of the app's data files.</summary>
    internal static string DefaultDirectory()
    {
        var baseDirectory = AppContext.BaseDirectory;
        return File.Exists(Path.Combine(baseDirectory, PortableMarkerName))
            ? Path.Combine(baseDirectory, "Data")
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TorteFen");
    }

    /// <summary>This store's one settings instance, loaded on first use and saved as it changes.</summary>
    public AppSettings LoadShared()
    {
        lock (_gate)
        {
            if (_shared is not null)
                return _shared;
            _shared = Load();
            _saveTimer = new Timer(_ => SaveQuietly(_shared));
            _shared.PropertyChanged += (_, _) => _saveTimer.Change(SaveDelay, Timeout.InfiniteTimeSpan);
            AppDomain.CurrentDomain.ProcessExit += (_, _) => SaveQuietly(_shared);
            return _shared;
        }
    }

    /// <summary>The saved settings; defaults when there is no readable file.</summary>
    internal AppSettings Load() => StoreJson.Read<AppSettings>(_path) ?? new AppSettings();

    public void Save(AppSettings settings) => StoreJson.Write(_path, settings);

    // Background saves must not take the process down; the next change saves again.
    private void SaveQuietly(AppSettings settings)
    {
        try
        {
            Save(settings);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or InvalidOperationException)
        {
            Helpers.Log.For(nameof(SettingsStore)).LogWarning(ex, "settings not saved");
        }
    }
}
