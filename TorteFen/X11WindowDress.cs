/*
 * Dresses this process's X11 windows and drives their window-manager state through raw Xlib calls,
 * skipping the X calls when not on Linux. A background retry loop finds the windows: first a
 * candidate id checked against the client list, then a _NET_WM_PID tree scan, then a title prefix.
 * When exactly one window matches, it is recorded as the main window and gets size hints and
 * optional undecoration. Every found window is then stamped with its class, PID and icon
 * properties. Maximize, minimize, corner shaping and edge drags act on that recorded window, each
 * opening and closing its own display connection. Request batches go through SafeX, which installs
 * a process-wide handler that swallows X errors, under a lock.
 */
using System.Runtime.InteropServices;

namespace TorteFen;

/// <summary>
/// X11 helpers for the Skia desktop host:
/// - undecorate (Motif hints)
/// - rounded shape (XShapeCombineRectangles)
/// - class hints
/// </summary>
internal static class X11WindowDress
{
    /// <summary>
    /// When true at the moment the main window is first recorded, TryDress also strips that
    /// window's WM decorations through Motif hints; setting it afterwards leaves an
    /// already-recorded window as it is.
    /// </summary>
    public static bool CustomFrame { get; set; } = false;
    /// <summary>
    /// Flag bit in the Motif hints' first field saying the decorations field is meaningful; with
    /// decorations left at 0 the window manager draws no frame.
    /// </summary>
    private const long MwmHintsDecorations = 1 << 1;
    /// <summary>
    /// First data slot of a _NET_WM_STATE client message: 0 removes the listed states,
    /// NetWmStateAdd (1) adds them.
    /// </summary>
    private const long NetWmStateRemove = 0L;
    /// <summary>
    /// Shape extension arguments: the bounding region, the replace (set) operation, and rectangles
    /// given in no particular order so the server sorts them itself.
    /// </summary>
    private const int ShapeBounding = 0;
    private const int ShapeSet = 0;
    private const int Unsorted = 0;

    /// <summary>
    /// Set only by TryDress, when a search finds exactly one window; every main-window operation
    /// returns its fallback while this is still 0.
    /// </summary>
    private static nint _mainWindow;
    /// <summary>The main window's X11 id once it has been found; 0 before.</summary>
    public static ulong MainWindow => (ulong)_mainWindow;
    /// <summary>
    /// Limits from SetSizeLimits, kept even before the main window exists so TryDress can apply
    /// them later and drags can clamp to them; null until first set.
    /// </summary>
    private static (int MinWidth, int MinHeight, int? MaxWidth)? _sizeLimits;
    /// <summary>
    /// WM_NORMAL_HINTS flag bits marking the min and max size fields as valid.
    /// </summary>
    private const long PMinSize = 1L << 4;
    private const long PMaxSize = 1L << 5;
    /// <summary>
    /// Used as the max height when only the width is capped, so the height stays effectively free.
    /// </summary>
    private const int Unbounded = 32767;

    /// <summary>
    /// Writes _MOTIF_WM_HINTS with the property's own atom as its type, replacing any previous
    /// value; the array is pinned so the native call reads memory that cannot move.
    /// </summary>
    private static void Undecorate(nint display, nint window)
    {
        var motif = XInternAtom(display, "_MOTIF_WM_HINTS", false);
        // Only the decorations bit is set in the flags slot, and the decorations slot (third) is
        // 0, meaning no decorations.
        var hints = new long[] { MwmHintsDecorations, 0, 0, 0, 0 };
        var handle = GCHandle.Alloc(hints, GCHandleType.Pinned);
        try
        {
            SafeX(display, () => XChangeProperty(display, window, motif, motif, 32, PropModeReplace,
                handle.AddrOfPinnedObject(), hints.Length));
        }
        finally { handle.Free(); }
    }
    /// <summary>
    /// Shared wrapper for main-window operations: opens a private display connection, runs the
    /// action with it and the recorded window, and closes the connection in finally. Non-Linux, no
    /// recorded window, no display or any thrown exception all yield fallback.
    /// </summary>
    private static T WithMainWindow<T>(Func<nint, nint, T> action, T fallback)
    {
        if (!OperatingSystem.IsLinux() || _mainWindow == 0) return fallback;
        try
        {
            var display = XOpenDisplay(null);
            if (display == 0) return fallback;
            try { return action(display, _mainWindow); }
            finally { XCloseDisplay(display); }
        }
        catch { return fallback; }
    }

    public static bool IsMaximized() => WithMainWindow((d, w) => IsMaximized(d, w), false);

    /// <summary>
    /// Counts as maximized only when both the vertical and the horizontal states are present; a
    /// window maximized along one axis returns false.
    /// </summary>
    private static bool IsMaximized(nint display, nint window)
    {
        var vert = XInternAtom(display, "_NET_WM_STATE_MAXIMIZED_VERT", false);
        var horz = XInternAtom(display, "_NET_WM_STATE_MAXIMIZED_HORZ", false);
        var states = Atoms(display, window, "_NET_WM_STATE");
        return states.Contains(vert) && states.Contains(horz);
    }

    /// <summary>
    /// Same _NET_WM_STATE read as IsMaximized, checking for the single fullscreen atom.
    /// </summary>
    public static bool IsFullScreen() => WithMainWindow(
        (d, w) => Atoms(d, w, "_NET_WM_STATE").Contains(XInternAtom(d, "_NET_WM_STATE_FULLSCREEN", false)), false);

    /// <summary>
    /// Reads an atom-list property into a list; returns it empty when the property is missing, is
    /// not format 32, or the read fails.
    /// </summary>
    private static List<nint> Atoms(nint display, nint window, string property)
    {
        var result = new List<nint>();
        nint prop = 0;
        SafeX(display, () =>
        {
            // Length 64 is in 32-bit units, so at most 64 atoms are read. Format-32 data arrives
            // as an array of C longs, so items are read at pointer-size strides.
            if (XGetWindowProperty(display, window, XInternAtom(display, property, false), 0, 64, false,
                XA_ATOM, out var type, out var format, out var count, out _, out prop) != 0 || prop == 0 || format != 32) return;
            for (var i = 0; i < (int)count; i++)
                result.Add(Marshal.ReadIntPtr(prop, i * nint.Size));
        });
        // Freed after SafeX returns; prop is captured by the lambda, so the buffer is released
        // even if the loop threw.
        if (prop != 0) XFree(prop);
        return result;
    }

    /// <summary>
    /// Requests the opposite of the current state, so a window maximized on only one axis becomes
    /// fully maximized.
    /// </summary>
    public static void ToggleMaximize() => WithMainWindow((d, w) =>
    {
        SetMaximized(d, w, !IsMaximized(d, w));
        return true;
    }, false);

    /// <summary>
    /// Requests the change through a _NET_WM_STATE client message to the root window, as EWMH
    /// expects, rather than by editing the property; both maximize axes change in one message.
    /// </summary>
    private static void SetMaximized(nint display, nint window, bool maximize)
    {
        var stateAtom = XInternAtom(display, "_NET_WM_STATE", false);
        // data3 = 1 marks the request as coming from a normal application.
        var ev = new XClientMessageEvent
        {
            type = ClientMessage,
            window = window,
            message_type = stateAtom,
            format = 32,
            data0 = maximize ? NetWmStateAdd : NetWmStateRemove,
            data1 = XInternAtom(display, "_NET_WM_STATE_MAXIMIZED_VERT", false),
            data2 = XInternAtom(display, "_NET_WM_STATE_MAXIMIZED_HORZ", false),
            data3 = 1
        };
        // Sent to the root with the substructure masks so that the window manager, which selects
        // redirect on the root, receives it.
        SafeX(display, () => XSendEvent(display, XDefaultRootWindow(display), false,
            SubstructureNotifyMask | SubstructureRedirectMask, ref ev));
    }

    /// <summary>
    /// XIconifyWindow asks the window manager to minimize the window on the default screen; the
    /// bool result only satisfies WithMainWindow's signature.
    /// </summary>
    public static void Minimize() => WithMainWindow((d, w) =>
    {
        SafeX(d, () => XIconifyWindow(d, w, XDefaultScreen(d)));
        return true;
    }, false);

    /// <summary>
    /// Shapes the main window's bounding region to a rounded rectangle at its current size, and a
    /// radius of 0 or below removes any shape. The rectangles come from the geometry read here, so
    /// a resize needs another call.
    /// </summary>
    public static void SetCornerRadius(int radius)
    {
        WithMainWindow((d, w) =>
        {
            // Without geometry there is nothing to size the rectangles from, so the call stops.
            if (XGetGeometry(d, w, out _, out _, out _, out var width, out var height, out _, out _) == 0) return false;
            SafeX(d, () =>
            {
                if (radius <= 0)
                {
                    // A source of 0 (None) with the set operation resets the bounding shape to the
                    // plain window rectangle.
                    XShapeCombineMask(d, w, ShapeBounding, 0, 0, 0, ShapeSet);
                    return;
                }
                var rects = RoundedRectangle((int)width, (int)height, radius);
                XShapeCombineRectangles(d, w, ShapeBounding, 0, 0, rects, rects.Length, ShapeSet, Unsorted);
            });
            return true;
        }, false);
    }

    /// <summary>
    /// Approximates a rounded rectangle with one-pixel-high rows for the top and bottom radius
    /// bands plus one body rectangle. Example: 100×40 with radius 4 gives insets 2,1,0,0 for rows
    /// 0–3 (spans 96, 98, 100, 100), mirrored at rows 39–36, and a body at y 4 of height 32, 9
    /// rectangles in all.
    /// </summary>
    internal static XRectangle[] RoundedRectangle(int width, int height, int radius)
    {
        // Caps the radius at half the shorter side; for example 20×10 with radius 50 becomes 5,
        // and the body height becomes 0.
        radius = Math.Min(radius, Math.Min(width, height) / 2);
        var rects = new List<XRectangle>(2 * radius + 1);

        for (var y = 0; y < radius; y++)
        {
            // Vertical distance from the circle centre to the row's pixel centre, hence the
            // half-pixel offset; row 0 with radius 4 gives 3.5.
            var dy = radius - y - 0.5;
            // The circle's half-width at that height, rounded and subtracted from the radius, is
            // how far the row starts in from each side: sqrt(16 − 12.25) ≈ 1.94 rounds to 2, so
            // the inset is 2.
            var inset = radius - (int)Math.Round(Math.Sqrt(radius * radius - dy * dy));
            // Clamped so that a very narrow window never produces a negative width.
            var span = Math.Max(0, width - 2 * inset);

            rects.Add(new XRectangle { x = (short)inset, y = (short)y, width = (ushort)span, height = 1 });
            // Mirror row at the bottom edge.
            rects.Add(new XRectangle { x = (short)inset, y = (short)(height - 1 - y), width = (ushort)span, height = 1 });
        }

        // Body between the two bands, spanning the full width.
        rects.Add(new XRectangle
        {
            x = 0,
            y = (short)radius,
            width = (ushort)width,
            height = (ushort)Math.Max(0, height - 2 * radius)
        });

        return rects.ToArray();
    }

    /// <summary>
    /// Starts an interactive move or resize of the main window. Returns null off Linux, before the
    /// main window is known, or when the pointer or geometry cannot be read. The caller owns the
    /// result and must dispose it to close its display connection.
    /// </summary>
    public static WindowDrag? BeginDrag(WindowEdge edge)
    {
        if (!OperatingSystem.IsLinux() || _mainWindow == 0) return null;
        // Limits are captured now, so a later SetSizeLimits does not affect a drag already
        // running.
        try { return WindowDrag.Start(edge, _mainWindow, _sizeLimits); }
        catch { return null; }
    }

    /// <summary>
    /// Fires a background search that retries up to 20 times at 250 ms intervals (about five
    /// seconds) until TryDress succeeds, and logs if nothing was found. Returns at once, so callers
    /// cannot await the outcome.
    /// </summary>
    public static void Apply(ulong candidateWindow = 0, bool requireCandidate = false)
    {
        if (!OperatingSystem.IsLinux()) return;
        _ = Task.Run(async () =>
        {
            try
            {
                for (var attempt = 0; attempt < 20; attempt++)
                {
                    // TryDress also returns true when no X display opens, which ends the loop at
                    // once.
                    if (TryDress(candidateWindow, requireCandidate)) return;
                    await Task.Delay(250);
                }
                // Reached only after every attempt found no window.
                DesktopCli.Diag("X11 window dressing: no window found (no candidate id, PID or title match)");
            }
            catch (Exception ex) { DesktopCli.Diag($"X11 window dressing failed: {ex.Message}"); }
        });
    }

    /// <summary>
    /// One drag gesture holding its own display connection. Each Update recomputes position and
    /// size from the pointer's total travel since the start, not step by step.
    /// </summary>
    internal sealed class WindowDrag : IDisposable
    {
        /// <summary>
        /// Pointer travel in pixels, on either axis, needed before dragging a maximized window
        /// restores it.
        /// </summary>
        private const int RestoreThreshold = 6;
        /// <summary>
        /// After a drag-restore, the window top is placed this many pixels above the pointer,
        /// clamped at the screen top.
        /// </summary>
        private const int GrabTopInset = 16;
        private readonly nint _display;
        private readonly nint _window;
        private readonly nint _root;
        private readonly WindowEdge _edge;
        private readonly (int MinWidth, int MinHeight, int? MaxWidth)? _limits;
        /// <summary>
        /// Pointer position and window geometry captured at the start, or again after a restore,
        /// all in root coordinates.
        /// </summary>
        private int _pointerX, _pointerY;
        private int _x, _y, _width, _height;
        /// <summary>
        /// Set only for a move begun on a maximized window; cleared by the first Update past the
        /// threshold.
        /// </summary>
        private bool _restoreOnMove;

        private WindowDrag(nint display, nint window, WindowEdge edge, (int, int, int?)? limits)
        {
            _display = display;
            _window = window;
            // Root cached so that pointer reads and coordinate translation use root coordinates.
            _root = XDefaultRootWindow(display);
            _edge = edge;
            _limits = limits;
        }

        /// <summary>
        /// Opens the connection the drag keeps until Dispose; if the first pointer or geometry read
        /// fails, that connection is closed and null returned.
        /// </summary>
        public static WindowDrag? Start(WindowEdge edge, nint window, (int MinWidth, int MinHeight, int? MaxWidth)? limits)
        {
            var display = XOpenDisplay(null);
            if (display == 0) return null;
            var drag = new WindowDrag(display, window, edge, limits);
            if (!drag.ReadPointer(out drag._pointerX, out drag._pointerY) || !drag.ReadGeometry())
            {
                drag.Dispose();
                return null;
            }
            // Checked once at the start; a window that becomes maximized during the drag is not
            // restored by it.
            drag._restoreOnMove = edge == WindowEdge.Move && IsMaximized(display, window);
            return drag;
        }

        /// <summary>
        /// Reports the pointer relative to the root; false means the read failed.
        /// </summary>
        private bool ReadPointer(out int x, out int y)
        {
            x = y = 0;
            return XQueryPointer(_display, _root, out _, out _, out x, out y, out _, out _, out _) != 0;
        }

        /// <summary>
        /// Records the window's size and its top-left corner in root coordinates.
        /// </summary>
        private bool ReadGeometry()
        {
            if (XGetGeometry(_display, _window, out _, out var x, out var y,
                out var width, out var height, out _, out _) == 0) return false;
            // XGetGeometry reports the offset inside WM decorations; frames are undecorated here, but stay honest.
            if (XTranslateCoordinates(_display, _window, _root, 0, 0, out var rootX, out var rootY, out _) == 0) return false;
            _x = rootX;
            _y = rootY;
            _width = (int)width;
            _height = (int)height;
            return true;
        }

        /// <summary>
        /// Turns pointer travel since the start into a move or resize request; a failed pointer
        /// read drops this update.
        /// </summary>
        public void Update()
        {
            if (!ReadPointer(out var pointerX, out var pointerY)) return;
            var dx = pointerX - _pointerX;
            var dy = pointerY - _pointerY;

            if (_restoreOnMove)
            {
                // Drag-restore needs a few px of travel before the size change, so a plain click stays a maximize toggle.
                if (Math.Abs(dx) < RestoreThreshold && Math.Abs(dy) < RestoreThreshold) return;
                // Cleared before restoring so that later updates move the restored window
                // normally.
                _restoreOnMove = false;
                RestoreUnderPointer(pointerX, pointerY);
                return;
            }

            var x = _x;
            var y = _y;
            var width = _width;
            var height = _height;
            // Limits default to 1 px, and the max width is raised to at least the min width, so
            // Math.Clamp never gets a min above its max, which would throw.
            var minWidth = Math.Max(1, _limits?.MinWidth ?? 1);
            var minHeight = Math.Max(1, _limits?.MinHeight ?? 1);
            var maxWidth = Math.Max(minWidth, _limits?.MaxWidth ?? int.MaxValue);
            // Move shifts the start position by the full travel; none of the edge branches below
            // match Move.
            if (_edge == WindowEdge.Move)
            {
                x += dx;
                y += dy;
            }
            // The right edge stays fixed: start width 400 with dx 50 gives width 350 and x moved
            // right by 50; with a minimum of 380 the width clamps to 380 and x moves by only 20.
            if (_edge is WindowEdge.Left or WindowEdge.TopLeft or WindowEdge.BottomLeft)
            {
                width = Math.Clamp(_width - dx, minWidth, maxWidth);
                x = _x + (_width - width);
            }
            // Right-side edges change only the width; x stays at its start value.
            if (_edge is WindowEdge.Right or WindowEdge.TopRight or WindowEdge.BottomRight)
                width = Math.Clamp(_width + dx, minWidth, maxWidth);
            // Top edges mirror the left-edge logic vertically, with no upper height limit.
            if (_edge is WindowEdge.Top or WindowEdge.TopLeft or WindowEdge.TopRight)
            {
                height = Math.Max(minHeight, _height - dy);
                y = _y + (_height - height);
            }
            if (_edge is WindowEdge.Bottom or WindowEdge.BottomLeft or WindowEdge.BottomRight)
                height = Math.Max(minHeight, _height + dy);

            // Move uses XMoveWindow so the size is not resent; resize edges send position and size
            // together so the opposite edge stays put.
            SafeX(_display, () =>
            {
                if (_edge == WindowEdge.Move) XMoveWindow(_display, _window, x, y);
                else XMoveResizeWindow(_display, _window, x, y, (uint)width, (uint)height);
            });
        }

        /// <summary>Drag-from-maximized: restore, then anchor the restored window horizontally centered under the grab point.</summary>
        private void RestoreUnderPointer(int pointerX, int pointerY)
        {
            // XSync flushes the unmaximize request and waits for the server before the geometry is
            // read again for the restored width.
            SetMaximized(_display, _window, false);
            XSync(_display, false);
            if (!ReadGeometry()) return;
            // Example: pointer at (1000, 20) and restored width 800 put the window at x 600, y 4.
            _x = pointerX - _width / 2;
            _y = Math.Max(0, pointerY - GrabTopInset);
            // Moving the drag origin here measures later travel from the restore point, so the
            // window does not jump by the travel already made.
            _pointerX = pointerX;
            _pointerY = pointerY;
            // Moves without resizing, keeping the size the window manager restored.
            SafeX(_display, () => XMoveWindow(_display, _window, _x, _y));
        }

        public void Dispose()
        {
            // Closes the connection opened in Start.
            if (_display != 0) XCloseDisplay(_display);
        }
    }

    /// <summary>
    /// Signature Xlib calls on a protocol error; a return of 0 lets the program continue.
    /// </summary>
    private delegate int XErrorHandler(nint display, nint errorEvent);

    /// <summary>
    /// XSetErrorHandler is process-wide, so SafeX calls are serialized; otherwise one call could
    /// restore the previous handler while another's batch is still running.
    /// </summary>
    private static readonly object XErrorGate = new();

    /// <summary>
    /// Runs a batch of requests with errors swallowed. The XSync inside makes the server report any
    /// errors from the batch while the swallowing handler is still installed; without it, errors
    /// could arrive later and reach the previous handler. Managed exceptions from the batch are
    /// discarded as well.
    /// </summary>
    private static void SafeX(nint display, Action requests)
    {
        lock (XErrorGate)
        {
            var previous = XSetErrorHandler(_swallowPtr);
            try { requests(); XSync(display, false); }
            catch { }
            finally { XSetErrorHandler(previous); }
        }
    }

    /// <summary>
    /// Holds windows withdrawn by HideAll so that ShowAll can map them again; guarded by HiddenGate
    /// because calls may come from several threads.
    /// </summary>
    private static readonly object HiddenGate = new();
    private static readonly List<nint> Hidden = new();

    /// <summary>
    /// Withdraws every window found by candidate, PID or title and records them without duplicates.
    /// Returns whether any were found.
    /// </summary>
    public static bool HideAll(ulong candidateWindow = 0)
    {
        if (!OperatingSystem.IsLinux()) return false;
        try
        {
            var display = XOpenDisplay(null);
            if (display == 0) return false;
            try
            {
                var windows = FindOurWindows(display, candidateWindow);
                SafeX(display, () =>
                {
                    foreach (var xw in windows)
                        XWithdrawWindow(display, xw, XDefaultScreen(display));
                });
                if (windows.Count > 0)
                {
                    lock (HiddenGate)
                        foreach (var xw in windows)
                            if (!Hidden.Contains(xw)) Hidden.Add(xw);
                }
                return windows.Count > 0;
            }
            finally { XCloseDisplay(display); }
        }
        catch { return false; }
    }

    /// <summary>
    /// Iconifies every found window; the result says whether windows were found, not whether the
    /// window manager minimized them.
    /// </summary>
    public static bool MinimizeAll(ulong candidateWindow = 0)
    {
        if (!OperatingSystem.IsLinux()) return false;
        try
        {
            var display = XOpenDisplay(null);
            if (display == 0) return false;
            try
            {
                var windows = FindOurWindows(display, candidateWindow);
                SafeX(display, () =>
                {
                    foreach (var xw in windows)
                        XIconifyWindow(display, xw, XDefaultScreen(display));
                });
                return windows.Count > 0;
            }
            finally { XCloseDisplay(display); }
        }
        catch { return false; }
    }

    /// <summary>
    /// Urgency attention (taskbar highlight) instead of raising the window.
    /// </summary>
    public static void DemandAttention(ulong candidateWindow = 0)
    {
        // Adds the demands-attention state to each found window through the EWMH root client
        // message; data2 stays 0, so only one state changes. Any exception is ignored.
        if (!OperatingSystem.IsLinux()) return;
        try
        {
            var display = XOpenDisplay(null);
            if (display == 0) return;
            try
            {
                var netWmState = XInternAtom(display, "_NET_WM_STATE", false);
                var demands = XInternAtom(display, "_NET_WM_STATE_DEMANDS_ATTENTION", false);
                var windows = FindOurWindows(display, candidateWindow);
                SafeX(display, () =>
                {
                    foreach (var xw in windows)
                    {
                        var ev = new XClientMessageEvent
                        {
                            type = ClientMessage,
                            window = xw,
                            message_type = netWmState,
                            format = 32,
                            data0 = NetWmStateAdd,
                            data1 = demands,
                            data3 = 1L
                        };
                        XSendEvent(display, XDefaultRootWindow(display), false,
                            SubstructureNotifyMask | SubstructureRedirectMask, ref ev);
                    }
                });
            }
            finally { XCloseDisplay(display); }
        }
        catch { }
    }

    public static void Restore(ulong candidateWindow = 0)
    {
        // Maps and raises each found window, then asks the window manager to activate it with a
        // _NET_ACTIVE_WINDOW message.
        if (!OperatingSystem.IsLinux()) return;
        try
        {
            var display = XOpenDisplay(null);
            if (display == 0) return;
            try
            {
                var netActive = XInternAtom(display, "_NET_ACTIVE_WINDOW", false);
                var windows = FindOurWindows(display, candidateWindow);
                SafeX(display, () =>
                {
                    foreach (var xw in windows)
                    {
                        XMapRaised(display, xw);
                        var ev = new XClientMessageEvent
                        {
                            type = ClientMessage,
                            window = xw,
                            message_type = netActive,
                            format = 32,
                            data0 = 1L // source: normal app
                        };
                        XSendEvent(display, XDefaultRootWindow(display), false,
                            SubstructureNotifyMask | SubstructureRedirectMask, ref ev);
                    }
                });
            }
            finally { XCloseDisplay(display); }
        }
        catch { }
    }

    public static void ShowAll()
    {
        // Snapshots and clears the list under the lock, then maps the windows outside it, so a
        // concurrent HideAll does not wait on X calls. An empty list returns before any display is
        // opened.
        if (!OperatingSystem.IsLinux()) return;
        try
        {
            List<nint> toShow;
            lock (HiddenGate)
            {
                toShow = new List<nint>(Hidden);
                Hidden.Clear();
            }
            if (toShow.Count == 0) return;

            var display = XOpenDisplay(null);
            if (display == 0) return;
            try
            {
                SafeX(display, () =>
                {
                    foreach (var xw in toShow)
                        XMapRaised(display, xw);
                });
            }
            finally { XCloseDisplay(display); }
        }
        catch { }
    }

    /// <summary>
    /// Resolves this process' windows: activation-supplied candidate id first, then a _NET_WM_PID scan over the whole X window tree, then the title match.
    /// </summary>
    private static List<nint> FindOurWindows(nint display, ulong candidateWindow, bool requireCandidate = false)
    {
        // A candidate id counts only when it appears in the window manager's client list, and
        // requireCandidate stops the search there even when nothing was found. Otherwise a PID
        // scan runs, then a "TorteFen" title-prefix match over the client windows.
        var clients = ClientList(display);
        var windows = new List<nint>();
        if (candidateWindow != 0 && clients.Contains((nint)candidateWindow))
            windows.Add((nint)candidateWindow);
        if (requireCandidate) return windows; // caller knows this candidate window specifically; no PID/title guess.

        if (windows.Count == 0)
            windows = FindWindowsByPid(display, (uint)Environment.ProcessId);
        if (windows.Count == 0)
            windows = FindWindowsByTitle(display, clients, "TorteFen");
        return windows;
    }

    private static bool TryDress(ulong candidateWindow, bool requireCandidate = false)
    {
        // Returns false only when a display opened but no window was found, which makes Apply
        // retry. Exactly one match, with no main window yet, becomes the main window; every match
        // is dressed either way.
        var display = XOpenDisplay(null);
        if (display == 0)
        {
            // Nothing to dress without an X display (native macOS / Windows). Treating
            // this as "window not found" would make the startup retry loop run to its
            // timeout on every native launch.
            return true;
        }
        try
        {
            var windows = FindOurWindows(display, candidateWindow, requireCandidate);
            if (windows.Count == 0) return false;
            // Several matches make the main-window pick ambiguous.
            if (_mainWindow == 0 && windows.Count == 1)
            {
                _mainWindow = windows[0];
                ApplySizeLimits(display, _mainWindow);
                // Motif undecoration is applied to the main window only.
                if (CustomFrame) Undecorate(display, _mainWindow);
            }
            DressWindows(display, windows);
            return true;
        }
        finally { XCloseDisplay(display); }
    }

    public static void SetSizeLimits(int minWidth, int minHeight, int? maxWidth)
    {
        // Stored before any platform check, so the limits apply later through TryDress and bound
        // drags; they are pushed to the main window at once when it is known.
        _sizeLimits = (minWidth, minHeight, maxWidth);
        if (!OperatingSystem.IsLinux() || _mainWindow == 0) return;
        try
        {
            var display = XOpenDisplay(null);
            if (display == 0) return;
            try { ApplySizeLimits(display, _mainWindow); }
            finally { XCloseDisplay(display); }
        }
        catch { }
    }

    private static void ApplySizeLimits(nint display, nint window)
    {
        // Does nothing until SetSizeLimits has stored limits.
        if (_sizeLimits is not var (minWidth, minHeight, maxWidth)) return;
        SafeX(display, () =>
        {
            var hints = new XSizeHints();
            // Reads the existing normal hints first so that other fields and flags survive. With a
            // max width, the max height is set to Unbounded so only the width is capped, and a max
            // below the min is raised to it: min 800 with max 600 gives max 800. Without one, the
            // max flag is cleared.
            XGetWMNormalHints(display, window, ref hints, out _);
            var flags = hints.flags | PMinSize;
            hints.min_width = minWidth;
            hints.min_height = minHeight;
            if (maxWidth is { } max)
            {
                flags |= PMaxSize;
                hints.max_width = Math.Max(max, minWidth);
                hints.max_height = Unbounded;
            }
            else flags &= ~PMaxSize;
            hints.flags = (nint)flags;
            XSetWMNormalHints(display, window, ref hints);
        });
    }

    public static void ApplyToAllWindows(ulong mainWindow = 0)
    {
        // Repeats 16 times at 200 ms intervals (about 3.2 s) regardless of success, so windows
        // that appear within that span are dressed too. Each pass joins PID and title matches in a
        // HashSet to drop duplicates, dresses them, and, when a main window id is given, marks the
        // rest as dialogs.
        if (!OperatingSystem.IsLinux()) return;
        _ = Task.Run(async () =>
        {
            for (var attempt = 0; attempt < 16; attempt++)
            {
                try
                {
                    var display = XOpenDisplay(null);
                    if (display != 0)
                    {
                        try
                        {
                            var clients = ClientList(display);
                            var windows = new HashSet<nint>();
                            foreach (var xw in FindWindowsByPid(display, (uint)Environment.ProcessId))
                                windows.Add(xw);
                            foreach (var xw in FindWindowsByTitle(display, clients, "TorteFen"))
                                windows.Add(xw);
                            if (windows.Count > 0)
                            {
                                var ours = new List<nint>(windows);
                                DressWindows(display, ours);
                                if (mainWindow != 0) MarkDialogWindows(display, ours, (nint)mainWindow);
                            }
                        }
                        finally { XCloseDisplay(display); }
                    }
                }
                catch (Exception ex) { DesktopCli.Diag($"X11 dress-all failed: {ex.Message}"); }
                await Task.Delay(200);
            }
        });
    }

    /// <summary>Transient-for + skip taskbar/pager on every non-main window, so the WM keeps dialogs above main instead of splitting them across taskbar buttons.</summary>
    private static void MarkDialogWindows(nint display, List<nint> windows, nint main)
    {
        // Prefer the tracked main window when it is among ours.
        if (_mainWindow != 0 && windows.Contains(_mainWindow)) main = _mainWindow;
        // Nothing is marked unless the chosen main window is among the found windows. Each other
        // window gets the main window as its transient owner, its window type replaced by the
        // dialog type, and a skip-taskbar state request.
        if (!windows.Contains(main)) return;
        var netWmWindowType = XInternAtom(display, "_NET_WM_WINDOW_TYPE", false);
        var dialogType = XInternAtom(display, "_NET_WM_WINDOW_TYPE_DIALOG", false);
        var netWmState = XInternAtom(display, "_NET_WM_STATE", false);
        var skipTaskbar = XInternAtom(display, "_NET_WM_STATE_SKIP_TASKBAR", false);
        SafeX(display, () =>
        {
            foreach (var xw in windows)
            {
                if (xw == main) continue;
                XSetTransientForHint(display, xw, main);
                // The window type is a list of atoms; one C long is pinned for the format-32
                // write.
                var type = GCHandle.Alloc(new long[] { dialogType }, GCHandleType.Pinned);
                try
                {
                    XChangeProperty(display, xw, netWmWindowType, XA_ATOM, 32, PropModeReplace,
                        type.AddrOfPinnedObject(), 1);
                }
                finally { type.Free(); }
                var ev = new XClientMessageEvent
                {
                    type = ClientMessage,
                    window = xw,
                    message_type = netWmState,
                    format = 32,
                    data0 = NetWmStateAdd,
                    data1 = skipTaskbar,
                    data3 = 1L
                };
                XSendEvent(display, XDefaultRootWindow(display), false,
                    SubstructureNotifyMask | SubstructureRedirectMask, ref ev);
            }
        });
    }

    private static void DressWindows(nint display, List<nint> windows)
    {
        // WM_CLASS holds two NUL-terminated strings, the instance name and then the class name.
        var wmClass = System.Text.Encoding.ASCII.GetBytes("tortefen\0TorteFen\0");
        // Decoded once per call and shared by all windows; null means the icon property is
        // skipped.
        var icon = LoadIconProperty();
        var netWmIcon = XInternAtom(display, "_NET_WM_ICON", false);
        // X11GameDetector tells our own windows by their PID.
        var netWmPid = XInternAtom(display, "_NET_WM_PID", false);
        // Xlib reads format-32 data as C longs, 8 bytes on 64-bit Linux, so the PID is written as
        // a long.
        var pid = BitConverter.GetBytes((long)Environment.ProcessId); // format 32 is read as C longs
        SafeX(display, () =>
        {
            foreach (var xw in windows)
            {
                XChangeProperty(display, xw, XA_WM_CLASS, XA_STRING, 8, PropModeReplace,
                    wmClass, wmClass.Length);
                XChangeProperty(display, xw, netWmPid, XA_CARDINAL, 32, PropModeReplace, pid, 1);
                if (icon != null)
                {
                    var handle = GCHandle.Alloc(icon, GCHandleType.Pinned);
                    try
                    {
                        XChangeProperty(display, xw, netWmIcon, XA_CARDINAL, 32, PropModeReplace,
                            handle.AddrOfPinnedObject(), icon.Length);
                    }
                    finally { handle.Free(); }
                }
            }
        });
    }

    /// <summary>
    /// Builds _NET_WM_ICON data: width, height, then the pixels row by row, each packed as ARGB in
    /// the low 32 bits of a long. A 128×128 image gives 2 + 16384 = 16386 entries. A missing file,
    /// a failed decode or any exception yields null.
    /// </summary>
    private static long[]? LoadIconProperty()
    {
        try
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", "integration", "tortefen-128.png");
            if (!File.Exists(path)) return null;
            using var bitmap = SkiaSharp.SKBitmap.Decode(path);
            if (bitmap == null) return null;

            var data = new long[2 + bitmap.Width * bitmap.Height];
            data[0] = bitmap.Width;
            data[1] = bitmap.Height;
            var i = 2;
            for (var row = 0; row < bitmap.Height; row++)
            {
                for (var col = 0; col < bitmap.Width; col++)
                {
                    var p = bitmap.GetPixel(col, row);
                    // Alpha in bits 24–31, then red, green and blue; the uint stays non-negative
                    // when widened to long.
                    data[i++] = ((uint)p.Alpha << 24) | ((uint)p.Red << 16) | ((uint)p.Green << 8) | p.Blue;
                }
            }
            return data;
        }
        catch { return null; }
    }

    private static List<nint> ClientList(nint display)
    {
        var windows = new List<nint>();
        // onlyIfExists is true, so when no window manager has created the atom the list stays
        // empty, and candidate and title matching then find nothing.
        var list = XInternAtom(display, "_NET_CLIENT_LIST", true);
        if (list == 0) return windows;
        // Length 4096 is in 32-bit units, so at most 4096 window ids are read.
        if (XGetWindowProperty(display, XDefaultRootWindow(display), list, 0, 4096, false, XA_WINDOW,
            out _, out var format, out var count, out _, out var data) != 0 || data == 0) return windows;
        try
        {
            if (format != 32 || count <= 0) return windows;
            var n = count.ToInt64();
            for (long i = 0; i < n; i++)
                windows.Add(Marshal.ReadIntPtr(data, (int)(i * nint.Size)));
        }
        finally { XFree(data); }
        return windows;
    }

    /// <summary>
    /// Prefers the UTF-8 _NET_WM_NAME and falls back to WM_NAME. Matches by ordinal, case-sensitive
    /// prefix, so "TorteFen Settings" matches and "tortefen" does not.
    /// </summary>
    private static List<nint> FindWindowsByTitle(nint display, List<nint> clientList, string prefix)
    {
        var windows = new List<nint>();
        var netWmName = XInternAtom(display, "_NET_WM_NAME", true);
        var utf8 = XInternAtom(display, "UTF8_STRING", true);
        foreach (var w in clientList)
        {
            var title = netWmName != 0 && utf8 != 0 ? ReadStringProperty(display, w, netWmName, utf8) : null;
            title ??= ReadStringProperty(display, w, XA_WM_NAME, XA_STRING);
            if (title != null && title.StartsWith(prefix, StringComparison.Ordinal)) windows.Add(w);
        }
        return windows;
    }

    private static string? ReadStringProperty(nint display, nint window, nint property, nint type)
    {
        // Returns null when the property is missing, the read fails, or it is not 8-bit data. A
        // length of 256 units of 32 bits caps the read at 1024 bytes, the same limit as the copy.
        if (XGetWindowProperty(display, window, property, 0, 256, false, type, out _, out var format,
            out var count, out _, out var data) != 0 || data == 0) return null;
        try
        {
            if (format != 8) return null;
            var n = (int)Math.Min(count.ToInt64(), 1024);
            var bytes = new byte[n];
            Marshal.Copy(data, bytes, 0, n);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
        finally { XFree(data); }
    }

    /// <summary>
    /// Breadth-first walk of the whole window tree from the root that visits at most 4096 windows
    /// and collects each one whose _NET_WM_PID equals pid. This also finds windows absent from the
    /// client list.
    /// </summary>
    private static List<nint> FindWindowsByPid(nint display, uint pid)
    {
        var windows = new List<nint>();
        var netWmPid = XInternAtom(display, "_NET_WM_PID", false);
        var queue = new Queue<nint>();
        queue.Enqueue(XDefaultRootWindow(display));
        var visited = 0;
        while (queue.Count > 0 && visited++ < 4096)
        {
            var w = queue.Dequeue();
            if (WindowPid(display, w, netWmPid) == pid) windows.Add(w);
            if (XQueryTree(display, w, out _, out _, out var children, out var count) != 0 && children != 0)
            {
                for (uint i = 0; i < count; i++)
                    queue.Enqueue(Marshal.ReadIntPtr(children, (int)i * nint.Size));
                // XQueryTree allocates the child array, which is freed once its ids are queued.
                XFree(children);
            }
        }
        return windows;
    }

    private static uint WindowPid(nint display, nint window, nint netWmPid)
    {
        // Returns 0 when the property is missing or not format 32; otherwise the value is read as
        // a 64-bit C long and truncated to uint.
        if (XGetWindowProperty(display, window, netWmPid, 0, 1, false, XA_CARDINAL, out _, out var format,
            out var count, out _, out var data) != 0 || data == 0) return 0;
        try
        {
            if (format != 32 || count == 0) return 0;
            return (uint)Marshal.ReadInt64(data);
        }
        finally { XFree(data); }
    }

    /// <summary>
    /// Predefined X atoms, usable without XInternAtom.
    /// </summary>
    private const int XA_ATOM = 4;
    private const int XA_CARDINAL = 6;
    private const int XA_STRING = 31;
    private const int XA_WINDOW = 33;
    private const int XA_WM_NAME = 39;
    private const int XA_WM_CLASS = 67;
    private const int PropModeReplace = 0;
    /// <summary>
    /// ClientMessage event type code; the two masks are bits 19 and 20 of the X event mask.
    /// </summary>
    private const long ClientMessage = 33;
    private const long NetWmStateAdd = 1;
    private const long SubstructureNotifyMask = 1 << 19;
    private const long SubstructureRedirectMask = 1 << 20;

    /// <summary>
    /// Laid out for 64-bit Xlib: type covers the C int plus its padding, and the pad fields extend
    /// the struct to 24 longs, the size of the XEvent union that XSendEvent reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct XClientMessageEvent
    {
        public long type;
        public ulong serial;
        public int send_event;
        public nint display;
        public nint window;
        public nint message_type;
        public int format;
        /// <summary>
        /// data0–data4 are the five long slots of a format-32 client message.
        /// </summary>
        public long data0, data1, data2, data3, data4, pad0, pad1, pad2, pad3, pad4, pad5, pad6, pad7, pad8, pad9, pad10, pad11;
    }

    [DllImport("libX11.so.6")]
    private static extern int XQueryPointer(nint display, nint window, out nint root, out nint child, out int rootX, out int rootY, out int winX, out int winY, out uint mask);

    [DllImport("libX11.so.6")]
    private static extern int XGetGeometry(nint display, nint drawable, out nint root, out int x, out int y, out uint width, out uint height, out uint border, out uint depth);

    [DllImport("libX11.so.6")]
    private static extern int XTranslateCoordinates(nint display, nint src, nint dest, int srcX, int srcY, out int destX, out int destY, out nint child);

    [DllImport("libX11.so.6")]
    private static extern int XMoveWindow(nint display, nint window, int x, int y);

    [DllImport("libX11.so.6")]
    private static extern int XMoveResizeWindow(nint display, nint window, int x, int y, uint width, uint height);

    /// <summary>
    /// The Shape extension lives in libXext; the rectangle array is marshalled as one contiguous
    /// block.
    /// </summary>
    [DllImport("libXext.so.6")]
    private static extern void XShapeCombineRectangles(nint display, nint window, int destKind, int xOff, int yOff, XRectangle[] rectangles, int count, int op, int ordering);

    [DllImport("libXext.so.6")]
    private static extern void XShapeCombineMask(nint display, nint window, int destKind, int xOff, int yOff, nint source, int op);

    [DllImport("libX11.so.6")]
    private static extern nint XOpenDisplay(string? display);

    [DllImport("libX11.so.6")]
    private static extern int XCloseDisplay(nint display);

    [DllImport("libX11.so.6")]
    private static extern nint XDefaultRootWindow(nint display);

    [DllImport("libX11.so.6")]
    private static extern nint XInternAtom(nint display, string name, bool onlyIfExists);

    [DllImport("libX11.so.6")]
    private static extern int XQueryTree(nint display, nint window, out nint root, out nint parent, out nint children, out uint nChildren);

    [DllImport("libX11.so.6")]
    private static extern int XFree(nint data);

    [DllImport("libX11.so.6")]
    private static extern int XFlush(nint display);

    [DllImport("libX11.so.6")]
    private static extern int XDefaultScreen(nint display);

    [DllImport("libX11.so.6")]
    private static extern int XWithdrawWindow(nint display, nint window, int screen);

    [DllImport("libX11.so.6")]
    private static extern int XMapRaised(nint display, nint window);

    [DllImport("libX11.so.6")]
    private static extern int XSetTransientForHint(nint display, nint window, nint propWindow);

    [DllImport("libX11.so.6")]
    private static extern int XIconifyWindow(nint display, nint window, int screen);

    [DllImport("libX11.so.6")]
    private static extern int XSendEvent(nint display, nint window, bool propagate, long eventMask, ref XClientMessageEvent ev);

    /// <summary>
    /// Offset and length are counted in 32-bit units, and the returned buffer must be released with
    /// XFree.
    /// </summary>
    [DllImport("libX11.so.6")]
    private static extern int XGetWindowProperty(nint display, nint window, nint property, nint offset,
        nint length, bool delete, nint reqType, out nint actualType, out int actualFormat,
        out nint nItems, out nint bytesAfter, out nint prop);

    /// <summary>
    /// Overload for properties built as managed byte arrays; the other overload takes a pointer
    /// that is already pinned.
    /// </summary>
    [DllImport("libX11.so.6")]
    private static extern int XChangeProperty(nint display, nint window, nint property, nint type,
        int format, int mode, byte[] data, int nElements);

    [DllImport("libX11.so.6")]
    private static extern int XChangeProperty(nint display, nint window, nint property, nint type,
        int format, int mode, nint data, int nElements);

    [DllImport("libX11.so.6")]
    private static extern nint XSetErrorHandler(nint handler);

    /// <summary>
    /// Held in a static field so the delegate stays alive while native code holds its function
    /// pointer.
    /// </summary>
    private static readonly XErrorHandler _swallow = (_, _) =>
    {
        // A burst can carry a window that has since been closed;
        // its request error is swallowed instead of reaching the default handler.
        return 0;
    };

    private static readonly nint _swallowPtr = Marshal.GetFunctionPointerForDelegate(_swallow);

    [DllImport("libX11.so.6")]
    private static extern int XGetWMNormalHints(nint display, nint window, ref XSizeHints hints, out nint suppliedReturn);

    [DllImport("libX11.so.6")]
    private static extern void XSetWMNormalHints(nint display, nint window, ref XSizeHints hints);

    [DllImport("libX11.so.6")]
    private static extern int XSync(nint display, bool discard);

    /// <summary>
    /// Mirrors Xlib's XSizeHints with the aspect pairs flattened into ints; flags is a C long.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct XSizeHints
    {
        public nint flags;
        public int x, y, width, height;
        public int min_width, min_height, max_width, max_height;
        public int width_inc, height_inc;
        public int min_aspect_x, min_aspect_y, max_aspect_x, max_aspect_y;
        public int base_width, base_height, win_gravity;
    }

    /// <summary>
    /// Matches Xlib's XRectangle: a 16-bit signed position and a 16-bit unsigned size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct XRectangle
    {
        public short x;
        public short y;
        public ushort width;
        public ushort height;
    }
}
