using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>The download list in downloads.json, beside settings.json. Incognito downloads are never written.</summary>
public sealed class DownloadStore
{
    private readonly string _path;

    public DownloadStore() : this(SettingsStore.DefaultDirectory())
    {
    }

    internal DownloadStore(string directory) => _path = Path.Combine(directory, "downloads.json");

    /// <summary>The saved downloads in their saved order; empty when there is no readable file.</summary>
    public List<DownloadItem> Load() => StoreJson.Read<List<DownloadItem>>(_path) ?? [];

    public void Save(IEnumerable<DownloadItem> downloads) =>
        StoreJson.Write(_path, downloads.Where(d => !d.Incognito).ToList());
}
