using System;
using System.IO;
using TorteFen.Helpers;

namespace TorteFen;

// IShellOpener via xdg-open; Reveal goes through the FileManager1 DBus call so
// the file manager selects the item, with xdg-open on the folder as fallback.
internal sealed class LinuxShellOpener : IShellOpener
{
    public void Open(string path) => System.Threading.Tasks.Task.Run(
        () => DesktopCli.Run("xdg-open", path));

    public void Reveal(string path) => System.Threading.Tasks.Task.Run(() =>
    {
        var uri = new Uri(path).AbsoluteUri.Replace("'", "%27");
        var revealed = DesktopCli.Run("gdbus", "call", "--session",
            "--dest", "org.freedesktop.FileManager1",
            "--object-path", "/org/freedesktop/FileManager1",
            "--method", "org.freedesktop.FileManager1.ShowItems",
            "['" + uri + "']", "");
        if (!revealed)
        {
            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder)) DesktopCli.Run("xdg-open", folder);
        }
    });
}
