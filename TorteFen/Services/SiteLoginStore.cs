using System.Collections.ObjectModel;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// The user's saved site logins, in logins.json beside settings.json. Adding or removing
/// an item saves the list; call <see cref="Save"/> after editing one.
/// </summary>
public sealed class SiteLoginStore
{
    private readonly string _path;

    public SiteLoginStore() : this(SettingsStore.DefaultDirectory())
    {
    }

    internal SiteLoginStore(string directory)
    {
        _path = Path.Combine(directory, "logins.json");
        Items = new ObservableCollection<SiteLogin>(StoreJson.Read<List<SiteLogin>>(_path) ?? []);
        Items.CollectionChanged += (_, _) => Save();
    }

    public ObservableCollection<SiteLogin> Items { get; }

    public void Save() => StoreJson.Write(_path, Items.ToList());
}
