using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Controls;

namespace TorteFen.Controls;

/// <summary>
/// Grid that shows the standard hand cursor when hovered.
/// </summary>
public sealed class LinkItemGrid : Grid
{
    public LinkItemGrid()
    {
        // ProtectedCursor is protected on UIElement, so the hand cursor can only be set from
        // inside a subclass like this one.
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Hand);
    }
}
