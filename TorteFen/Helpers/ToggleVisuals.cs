using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Helpers;

/// <summary>
/// The toolbar's sticky-toggle styling: accent background with a black glyph when
/// on, transparent background with an accent glyph when off.
/// </summary>
public static class ToggleVisuals
{
    public static void Apply(Button button, FontIcon icon, bool isOn)
    {
        // The AppIconBrush resource must be a SolidColorBrush or the cast throws.
        var iconBrush = (SolidColorBrush)Application.Current.Resources["AppIconBrush"];
        if (isOn)
        {
            button.Background = iconBrush;
            // New brushes are created on every call; the button and icon do not share them.
            icon.Foreground = new SolidColorBrush(Colors.Black);
        }
        else
        {
            button.Background = new SolidColorBrush(Colors.Transparent);
            icon.Foreground = iconBrush;
        }
    }
}
