using Microsoft.UI.Xaml.Controls;

namespace TorteFen.Helpers;

public static class ButtonExtensions
{
    /// <summary>Adds a click action and returns the button, for building rows inline.</summary>
    public static Button WithClick(this Button button, Action action)
    {
        button.Click += (_, _) => action();
        return button;
    }
}
