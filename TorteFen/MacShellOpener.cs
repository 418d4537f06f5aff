using TorteFen.Helpers;

namespace TorteFen;

/// <summary><c>open</c> + Finder reveal for macOS rows.</summary>
internal sealed class MacShellOpener : IShellOpener
{
    public void Open(string path) => DesktopCli.Run("open", path);
    public void Reveal(string path) => DesktopCli.Run("open", "-R", path);
}
