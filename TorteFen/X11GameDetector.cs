/*
 * Decides whether another program's window is fullscreen under X11 by reading EWMH properties
 * through libX11. IsFullScreenAppRunning opens the default display and reads the root window's
 * active-window ID. It then rules out a window whose PID property equals this process and scans
 * the active window's state atom list for the fullscreen atom. GetWindowProperty does the
 * single-value reads. Any failure, including an unreachable X display, counts as not fullscreen.
 */
using System.Runtime.InteropServices;
using TorteFen.Helpers;

namespace TorteFen;

/// <summary>
/// EWMH check, X11 paths (Wayland has no equivalent — honest no-op).
/// Two signals: the active window has the
/// _NET_WM_STATE_FULLSCREEN atom, and its PID isn't our own.
/// </summary>
internal sealed class X11GameDetector : IGameDetector
{
    /// <summary>
    /// Predefined X atom IDs for the ATOM, CARDINAL and WINDOW property types, passed as reqType.
    /// </summary>
    private const int XA_ATOM = 4, XA_CARDINAL = 6, XA_WINDOW = 33;

    [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string? display);
    [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
    [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
    [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
    [DllImport("libX11.so.6")] private static extern int XGetWindowProperty(
        IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete,
        IntPtr reqType, out IntPtr actualType, out int actualFormat, out IntPtr nItems, out IntPtr bytesAfter,
        out IntPtr prop);

    public bool IsFullScreenAppRunning()
    {
        var display = XOpenDisplay(null);
        if (display == IntPtr.Zero) return false;   // no X server (pure Wayland)
        try
        {
            var root = XDefaultRootWindow(display);
            var active = GetWindowProperty(display, root, "_NET_ACTIVE_WINDOW", XA_WINDOW, out _);
            if (active == IntPtr.Zero) return false;
            // A window with no PID property reads as 0, which doesn't match this process ID, so
            // that window goes on to the state check.
            if ((uint)GetWindowProperty(display, active, "_NET_WM_PID", XA_CARDINAL, out _) == Environment.ProcessId)
                return false;   // our own window, not a game
            var fsAtom = XInternAtom(display, "_NET_WM_STATE_FULLSCREEN", true);
            if (fsAtom == IntPtr.Zero) return false;   // atom not interned → property can't exist
            var stateAtom = XInternAtom(display, "_NET_WM_STATE", true);
            if (stateAtom == IntPtr.Zero) return false;

            // Asks for up to 32 entries of the state list; format 32 data arrives as an array of C
            // longs, so each entry read below is IntPtr.Size bytes wide.
            if (XGetWindowProperty(display, active, stateAtom, IntPtr.Zero, 32, false, XA_ATOM,
                    out _, out var fmt, out var nItemsPtr, out _, out var data) != 0 || data == IntPtr.Zero)
                return false;
            try
            {
                if (fmt != 32) return false;
                var n = nItemsPtr.ToInt64();
                for (long i = 0; i < n; i++)
                    if (Marshal.ReadIntPtr(data, (int)(i * IntPtr.Size)) == fsAtom) return true;
                return false;
            }
            finally { XFree(data); }
        }
        catch { return false; }
        finally { XCloseDisplay(display); }
    }

    /// <summary>Read one window property as a C long (32-bit format assumed).</summary>
    private static IntPtr GetWindowProperty(IntPtr display, IntPtr window, string name, int type, out int actualFormat)
    {
        actualFormat = 0;
        var atom = XInternAtom(display, name, true);
        if (atom == IntPtr.Zero) return IntPtr.Zero;
        // Length 1 asks for a single 32-bit unit; a read error, missing data, a non-32 format or
        // zero items all give IntPtr.Zero, which callers treat as absent.
        if (XGetWindowProperty(display, window, atom, IntPtr.Zero, 1, false, type,
                out _, out actualFormat, out var nItems, out _, out var data) != 0 || data == IntPtr.Zero)
            return IntPtr.Zero;
        try
        {
            return actualFormat == 32 && nItems != IntPtr.Zero ? (IntPtr)Marshal.ReadInt64(data) : IntPtr.Zero;
        }
        finally { XFree(data); }
    }
}
