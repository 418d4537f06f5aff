namespace TorteFen.Services;

/// <summary>
/// Provides <c>SetWindowIcon(this Window)</c> as a no-op hook, so callers that set a window icon
/// keep compiling on backends that have no per-window icon to set.
/// </summary>
public static class WindowExtensions
{
    extension(Microsoft.UI.Xaml.Window window)
    {
        public void SetWindowIcon()
        {
        }
    }
}
