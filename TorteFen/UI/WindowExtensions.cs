using System.ComponentModel;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace TorteFen.UI;

/// <summary>
/// Window helpers.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class WindowExtensions
{
    /// <summary>
    /// Replaces the default AppWindow title if the window has not set one of its own.
    /// </summary>
    public static void SetWindowIcon(this Window window)
    {
        // The title check runs against whatever the AppWindow currently reports, so a title set
        // earlier by the window is kept.
        var appWindow = AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(WindowNative.GetWindowHandle(window)));
        // Only this exact default string is replaced; any other title is left alone.
        if (appWindow.Title == "WinUI Desktop")
            appWindow.Title = "TorteFen.UI";
    }
}
