using TorteFen.Models;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Helpers;

/// <summary>
/// Code-behind helpers beside the XAML views: visibility conversions, the image
/// source cast and the flash tint brush.
/// </summary>
public static class XamlHelpers
{
    public static Visibility ToVisibility(bool value) => value
        ? Visibility.Visible
        : Visibility.Collapsed;

    public static Visibility ToVisibilityInverse(bool value) => value
        ? Visibility.Collapsed
        : Visibility.Visible;

    public static ImageSource? AsImageSource(object? value) => value as ImageSource;

    /// <summary>
    /// Same mapping as FlashKindToBrushConverter; change both together.
    /// </summary>
    public static Brush? FlashBrush(FlashKind kind) => kind switch
    {
        FlashKind.Arrival => (Brush?)Application.Current.Resources["SystemFillColorSuccessBrush"],
        FlashKind.Departure => (Brush?)Application.Current.Resources["SystemFillColorCriticalBrush"],
        _ => null,
    };
}
