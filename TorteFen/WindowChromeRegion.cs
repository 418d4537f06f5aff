namespace TorteFen;

// Transparent drag surface for the undecorated window. With Edge == None the region moves the
// window (double-tap toggles maximize); with an Edge set it resizes the window along that edge
// and shows the matching resize cursor.
public sealed class WindowChromeRegion : Microsoft.UI.Xaml.Controls.Grid
{
    X11WindowDress.WindowDrag? _drag;
    WindowEdge _edge = WindowEdge.None;

    public WindowChromeRegion()
    {
        Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Transparent);
        PointerPressed += OnPressed;
        PointerMoved += OnMoved;
        PointerReleased += OnReleased;
        PointerCaptureLost += (_, _) => EndDrag();
        DoubleTapped += OnDoubleTappedRegion;
    }

    // Setting the edge also picks the cursor shape.
    public WindowEdge Edge
    {
        get => _edge;
        set
        {
            _edge = value;
            ProtectedCursor = value == WindowEdge.None
                ? null
                : Microsoft.UI.Input.InputSystemCursor.Create(value switch
                {
                    WindowEdge.Left or WindowEdge.Right => Microsoft.UI.Input.InputSystemCursorShape.SizeWestEast,
                    WindowEdge.Top or WindowEdge.Bottom => Microsoft.UI.Input.InputSystemCursorShape.SizeNorthSouth,
                    WindowEdge.TopLeft or WindowEdge.BottomRight => Microsoft.UI.Input.InputSystemCursorShape.SizeNorthwestSoutheast,
                    _ => Microsoft.UI.Input.InputSystemCursorShape.SizeNortheastSouthwest,
                });
        }
    }

    void OnPressed(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        if (!e.GetCurrentPoint(this).Properties.IsLeftButtonPressed) return;
        _drag?.Dispose();
        _drag = X11WindowDress.BeginDrag(_edge);
        // Capture keeps the gesture alive through fast pointer moves.
        if (_drag is not null) CapturePointer(e.Pointer);
    }

    void OnMoved(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        if (_drag is null) return;
        _drag.Update();
        e.Handled = true;
    }

    void OnReleased(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        EndDrag();
        ReleasePointerCapture(e.Pointer);
    }

    void OnDoubleTappedRegion(object sender, Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
    {
        if (_edge != WindowEdge.None) return;
        X11WindowDress.ToggleMaximize();
        e.Handled = true;
    }

    void EndDrag()
    {
        _drag?.Dispose();
        _drag = null;
    }
}
