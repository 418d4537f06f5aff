namespace TorteFen;

/// <summary>
/// The window edge a chrome region resizes from. <see cref="Move"/> is the same
/// value as <see cref="None"/>: a region with no edge moves the window.
/// </summary>
public enum WindowEdge
{
    None,
    Move = None,
    Left,
    Right,
    Top,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
}
