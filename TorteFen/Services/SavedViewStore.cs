using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>Keeps the user's saved views.</summary>
public interface ISavedViewStore
{
    List<SavedView> Load();
    void Save(IEnumerable<SavedView> views);
}

/// <summary>Saved views in views.json, beside settings.json.</summary>
public sealed class SavedViewStore : ISavedViewStore
{
    private readonly string _path;

    public SavedViewStore() : this(SettingsStore.DefaultDirectory())
    {
    }

    internal SavedViewStore(string directory) => _path = Path.Combine(directory, "views.json");

    public List<SavedView> Load() => StoreJson.Read<List<SavedView>>(_path) ?? [];

    public void Save(IEnumerable<SavedView> views) => StoreJson.Write(_path, views.ToList());
}
