/*
 * Keeps the session from sleeping while downloads run. KeepAwake only records the desired state
 * under _gate and queues ReconcileAsync. Reconciliations run one at a time behind _io and move the
 * held inhibitor toward that state over D-Bus, trying the freedesktop service before GNOME's.
 * Store saves the returned cookie and which service issued it, so the release goes to the same
 * service. RunFinishAction drops the inhibitor before calling systemctl.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TorteFen.Helpers;
using Tmds.DBus;

namespace TorteFen;

// IPowerManager via the freedesktop PowerManagement inhibit cookie, falling
// back to the GNOME SessionManager inhibitor; queue-finish actions use systemctl.
internal sealed class LinuxPowerManager : IPowerManager
{
    /// <summary>
    /// Guards _cookie, _viaGnome, _held and _wanted, and is never held across an await.
    /// </summary>
    private readonly object _gate = new();
    private readonly SemaphoreSlim _io = new(1, 1);
    private uint _cookie;
    private bool _viaGnome;
    private bool _held;
    private bool _wanted;
    public void KeepAwake(bool on)
    {
        lock (_gate)
        {
            // A repeated request returns here without queuing any work.
            if (_wanted == on) return;
            _wanted = on;
        }
        Task.Run(ReconcileAsync);
    }

    // D-Bus I/O stays outside the lock and in wanted order, so overlapping
    // KeepAwake calls can neither double-inhibit nor strand a cookie.
    private async Task ReconcileAsync()
    {
        await _io.WaitAsync();
        try
        {
            bool wanted;
            lock (_gate) { wanted = _wanted; }
            if (wanted)
            {
                bool held;
                lock (_gate) { held = _held; }
                // Already inhibited, so a second pass with wanted set to true acquires no second
                // cookie.
                if (held) return;
                try
                {
                    var proxy = Connection.Session.CreateProxy<IFdoPowerInhibit>("org.freedesktop.PowerManagement",
                        new ObjectPath("/org/freedesktop/PowerManagement/Inhibit"));
                    // Returning here skips the GNOME fallback; any failure above falls through to
                    // it instead.
                    Store(await proxy.InhibitAsync("TorteFen", "Downloads in progress"), false);
                    return;
                }
                catch
                {
                    // some desktops only expose the GNOME spelling
                }
                var gProxy = Connection.Session.CreateProxy<IGnomeSessionManager>(
                    "org.gnome.SessionManager", new ObjectPath("/org/gnome/SessionManager"));
                Store(await gProxy.InhibitAsync("TorteFen", 0, "Downloads in progress", 4), true);
            }
            else
            {
                uint cookie; bool viaGnome, held;
                // Reading the cookie and clearing _held under one lock means each cookie is
                // released at most once.
                lock (_gate) { cookie = _cookie; viaGnome = _viaGnome; held = _held; _held = false; }
                if (!held) return;
                if (viaGnome)
                {
                    var gProxy = Connection.Session.CreateProxy<IGnomeSessionManager>(
                        "org.gnome.SessionManager", new ObjectPath("/org/gnome/SessionManager"));
                    await gProxy.UninhibitAsync(cookie);
                }
                else
                {
                    var proxy = Connection.Session.CreateProxy<IFdoPowerInhibit>("org.freedesktop.PowerManagement",
                        new ObjectPath("/org/freedesktop/PowerManagement/Inhibit"));
                    await proxy.UnInhibitAsync(cookie);
                }
            }
        }
        catch (Exception ex)
        {
            DesktopCli.Diag("keep-awake: " + ex.Message);
        }
        finally
        {
            _io.Release();
        }
    }

    private void Store(uint cookie, bool viaGnome)
    {
        bool releaseAgain;
        lock (_gate)
        {
            _cookie = cookie;
            _viaGnome = viaGnome;
            _held = true;
            // If KeepAwake(false) arrived while InhibitAsync was pending, another reconciliation
            // is queued. It waits on _io until this one finishes and then releases the cookie just
            // stored.
            releaseAgain = !_wanted;
        }
        if (releaseAgain) Task.Run(ReconcileAsync);
        else DesktopCli.Diag($"keep-awake held ({(viaGnome ? "gnome" : "fdo")} cookie {cookie})");
    }

    // Runs when the queue drains; power actions go through systemctl.
    public void RunFinishAction(string action)
    {
        // The release comes first; an action other than the three below does nothing further.
        KeepAwake(false);
        switch (action)
        {
            case "Sleep":
                DesktopCli.Run("systemctl", "suspend");
                break;
            case "Hibernate":
                DesktopCli.Run("systemctl", "hibernate");
                break;
            case "Shutdown":
                DesktopCli.Run("systemctl", "poweroff");
                break;
        }
    }
}
