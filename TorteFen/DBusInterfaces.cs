using Tmds.DBus;

namespace TorteFen;

// The session-bus interfaces that the tray, menu, badge, notifier and power code speak through
// Tmds.DBus. They must be public: Tmds.DBus emits their proxies in another assembly.

[DBusInterface("org.kde.StatusNotifierItem")]
public interface IStatusNotifierItem : IDBusObject
{
    Task ActivateAsync(int x, int y);
    Task SecondaryActivateAsync(int x, int y);
    Task ContextMenuAsync(int x, int y);
    Task ScrollAsync(int delta, string orientation);
    Task<object> GetAsync(string prop);
    Task<IDictionary<string, object>> GetAllAsync();
    Task SetAsync(string prop, object val);
}

[DBusInterface("org.kde.StatusNotifierWatcher")]
public interface IStatusNotifierWatcher : IDBusObject
{
    Task RegisterStatusNotifierItemAsync(string service);
}

[DBusInterface("com.canonical.dbusmenu")]
public interface IDBusMenu : IDBusObject
{
    Task<(uint revision, (int id, IDictionary<string, object> props, object[] children) layout)> GetLayoutAsync(int parentId, int recursionDepth, string[] propertyNames);
    Task<(int id, IDictionary<string, object> props)[]> GetGroupPropertiesAsync(int[] ids, string[] propertyNames);
    Task<object> GetPropertyAsync(int id, string name);
    Task EventAsync(int id, string eventId, object data, uint timestamp);
    Task<int[]> EventGroupAsync((int id, string eventId, object data, uint timestamp)[] events);
    Task<bool> AboutToShowAsync(int id);
    Task<(int[] updatesNeeded, int[] idErrors)> AboutToShowGroupAsync(int[] ids);
    Task<object> GetAsync(string prop);
    Task<IDictionary<string, object>> GetAllAsync();
    Task SetAsync(string prop, object val);
}

[DBusInterface("com.canonical.Unity.LauncherEntry")]
public interface IUnityLauncherEntry : IDBusObject
{
    Task<IDisposable> WatchUpdateAsync(Action<(string app, IDictionary<string, object> properties)> handler, Action<Exception>? onError = null);
}

[DBusInterface("org.freedesktop.Notifications")]
public interface IFreedesktopNotifications : IDBusObject
{
    Task<uint> NotifyAsync(string appName, uint replacesId, string appIcon, string summary, string body, string[] actions, IDictionary<string, object> hints, int expireTimeout);
    Task<IDisposable> WatchActionInvokedAsync(Action<(uint id, string key)> handler, Action<Exception>? onError = null);
}

[DBusInterface("org.freedesktop.PowerManagement.Inhibit")]
public interface IFdoPowerInhibit : IDBusObject
{
    Task<uint> InhibitAsync(string app, string reason);
    Task UnInhibitAsync(uint cookie);
}

[DBusInterface("org.gnome.SessionManager")]
public interface IGnomeSessionManager : IDBusObject
{
    Task<uint> InhibitAsync(string appId, uint toplevelXid, string reason, uint flags);
    Task UninhibitAsync(uint cookie);
}
