/*
 * Serves a fixed three-item tray menu over the dbusmenu D-Bus interface and turns click events
 * into the open and quit callbacks given to the constructor. Every layout and property query is
 * answered from ItemProps, which rebuilds an item's property dictionary on each call, so labels
 * come from Loc at query time. The menu never changes, so the layout revision stays 1, and the
 * about-to-show and Set calls report nothing to update.
 */
using System.Threading.Tasks;
using TorteFen.Helpers;
using Tmds.DBus;

namespace TorteFen;

/// <summary>
/// The tray's right-click menu — published to the panel as com.canonical.dbusmenu
/// (IDBusMenu, served by Tmds.DBus). GNOME's AppIndicator extension and KDE's
/// StatusNotifierItem both draw it natively, so it picks up the desktop theme.
/// Items are built on demand: root → { Open TorteFen · separator · Quit }.
/// </summary>
public sealed class TrayMenu : IDBusMenu
{
    /// <summary>
    /// Item IDs are shared by the layout, property and event handlers, and 0 is the root container.
    /// </summary>
    private const int RootId = 0;
    private const int OpenId = 1;
    private const int SeparatorId = 2;
    private const int QuitId = 3;

    private readonly System.Action _open;
    private readonly System.Action _quit;

    public ObjectPath ObjectPath => new("/MenuBar");

    public TrayMenu(System.Action open, System.Action quit)
    {
        _open = open;
        _quit = quit;
    }

    private static IDictionary<string, object> ItemProps(int id)
    {
        return id switch {
            OpenId => new Dictionary<string, object>
            {
                ["label"] = Loc.Get("Tray_Open"),
                ["icon-name"] = "view-restore",
                ["enabled"] = true,
                ["visible"] = true,
            },
            SeparatorId => new Dictionary<string, object>
            {
                ["type"] = "separator",
                ["visible"] = true,
            },
            QuitId => new Dictionary<string, object>
            {
                ["label"] = Loc.Get("Tray_Quit"),
                ["icon-name"] = "tortefen-jump-exit",
                ["enabled"] = true,
                ["visible"] = true,
            },
            _ => new Dictionary<string, object>
            {
                ["children-display"] = "submenu",
            },
        };
    }

    public Task<(uint revision, (int id, IDictionary<string, object> props, object[] children) layout)>
        GetLayoutAsync(int parentId, int recursionDepth, string[] propertyNames)
    {
        // Only the root has children; asking for any other parent returns that item alone with an
        // empty child list, whatever recursionDepth is.
        var children = parentId == RootId
            ? (object[])[
                (OpenId, ItemProps(OpenId), Array.Empty<object>()),
                (SeparatorId, ItemProps(SeparatorId), Array.Empty<object>()),
                (QuitId, ItemProps(QuitId), Array.Empty<object>()),
              ]
            : [];
        return Task.FromResult((1u, (parentId, ItemProps(parentId), children)));
    }

    public Task<(int id, IDictionary<string, object> props)[]> GetGroupPropertiesAsync(int[] ids, string[] propertyNames)
    {
        var list = new List<(int, IDictionary<string, object>)>();
        foreach (var id in ids)
            list.Add((id, ItemProps(id)));
        return Task.FromResult(list.ToArray());
    }

    /// <summary>
    /// A name the item doesn't carry yields an empty string rather than an error; for example,
    /// asking the separator for label.
    /// </summary>
    public Task<object> GetPropertyAsync(int id, string name)
        => Task.FromResult(ItemProps(id).TryGetValue(name, out var v) ? v : string.Empty);

    public Task EventAsync(int id, string eventId, object data, uint timestamp)
    {
        // Only clicked events act. Any other event ID is ignored, and the root, the separator and
        // unknown IDs do nothing.
        if (eventId != "clicked") return Task.CompletedTask;
        if (id == OpenId) _open();
        else if (id == QuitId) _quit();
        return Task.CompletedTask;
    }

    public async Task<int[]> EventGroupAsync((int id, string eventId, object data, uint timestamp)[] events)
    {
        foreach (var (id, eventId, data, timestamp) in events)
            await EventAsync(id, eventId, data, timestamp);
        // The empty array reports no event ID as an error.
        return [];
    }

    public Task<bool> AboutToShowAsync(int id) => Task.FromResult(false);

    public Task<(int[] updatesNeeded, int[] idErrors)> AboutToShowGroupAsync(int[] ids)
        => Task.FromResult((Array.Empty<int>(), Array.Empty<int>()));

    /// <summary>
    /// Menu-level properties, declaring protocol version 3, rebuilt on each call like the item
    /// properties.
    /// </summary>
    private static IDictionary<string, object> MenuProps() => new Dictionary<string, object>
    {
        ["Version"] = (uint)3,
        ["Status"] = "normal",
        ["TextDirection"] = "ltr",
        ["IconThemePath"] = Array.Empty<string>(),
    };

    /// <summary>
    /// Unknown property names give an empty string, matching GetPropertyAsync.
    /// </summary>
    public Task<object> GetAsync(string prop)
        => Task.FromResult(MenuProps().TryGetValue(prop, out var v) ? v : string.Empty);

    public Task<IDictionary<string, object>> GetAllAsync() => Task.FromResult(MenuProps());

    /// <summary>
    /// Writes are accepted and dropped; no menu property is settable.
    /// </summary>
    public Task SetAsync(string prop, object val) => Task.CompletedTask;
}
