using TorteFen.Helpers;

namespace TorteFen;

using System.Threading.Tasks;

/// <summary>
/// Move a file/folder to the Trash through Finder (so it shows a "put back" history);
/// fall back to permanent delete when Finder rejects (for example a network path).
/// </summary>
internal sealed class MacFileRecycler : IFileRecycler
{
    public Task DeleteAsync(string path, bool permanent) => Task.Run(() =>
    {
        try
        {
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                DesktopCli.Diag("trash: not on disk: " + path);
                return;
            }
            if (!permanent)
            {
                var quoted = (path ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
                if (DesktopCli.Run("osascript", "-e", $"tell application \"Finder\" to delete POSIX file \"{quoted}\""))
                {
                    DesktopCli.Diag("trash via Finder: " + path);
                    return;
                }
                DesktopCli.Diag("trash unavailable, permanent delete: " + path);
            }
            if (File.Exists(path)) File.Delete(path);
            else if (Directory.Exists(path)) Directory.Delete(path, true);
        }
        catch { }
    });
}
