using Microsoft.Extensions.Logging;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// Keeps <see cref="AppSettings"/> in settings.json: in LocalApplicationData/TorteFen, or in
/// Data beside the executable when a portable.dat marker is there (the file AgentAuthorization
/// reads).
/// </summary>
public sealed class SettingsStore
{
    private const string PortableMarkerName = "portable.dat";
    private static readonly TimeSpan SaveDelay = TimeSpan.FromMilliseconds(400);

    private static readonly Dictionary<string, AppSettings> SharedByPath = new(StringComparer.Ordinal);

    private readonly string _path;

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

    /// <summary>
    /// The process's one settings instance for this file (every store on the same file shares
    /// it), loaded on first use and saved shortly after each change and at exit.
    /// </summary>
    public AppSettings LoadShared()
    {
        lock (SharedByPath)
        {
            if (SharedByPath.TryGetValue(_path, out var shared))
                return shared;
            shared = Load();
            var pending = 0;
            void SaveIfPending()
            {
                if (Interlocked.Exchange(ref pending, 0) == 1)
                    SaveQuietly(shared);
            }
            var timer = new Timer(_ => SaveIfPending());
            shared.PropertyChanged += (_, _) =>
            {
                Volatile.Write(ref pending, 1);
                timer.Change(SaveDelay, Timeout.InfiniteTimeSpan);
            };
            AppDomain.CurrentDomain.ProcessExit += (_, _) => SaveIfPending();
            SharedByPath[_path] = shared;
            return shared;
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
