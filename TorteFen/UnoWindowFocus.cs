using TorteFen.Helpers;

namespace TorteFen;

/// <summary>
/// App-global window focus for the desktop apps, backed by Uno's forwarded
/// window Activated event (<see cref="App.HasForeground"/>).
/// </summary>
internal sealed class UnoWindowFocus : IWindowFocus
{
    public bool AppHasForeground() => App.HasForeground;
}
