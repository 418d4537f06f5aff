/*
 * Sends a path to the user's trash on a worker thread: first `gio trash`, then a hand-written
 * Trash-spec move, and an outright delete only when both fail or when permanent deletion is asked
 * for. TrashSpecMove first writes the `.trashinfo` record, which reserves a unique name, and then
 * moves the item under that same name. It removes the record again if the move fails. Every
 * exception is swallowed, so the returned task completes normally even when nothing was removed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using TorteFen.Helpers;

namespace TorteFen;

// IFileRecycler via the freedesktop trash: `gio trash` (GLib) first, then a
// minimal Trash-spec move when gio is missing, then permanent delete as the
// last resort. Items are moved into ~/.local/share/Trash/files
// (created if needed) so the system trash view lists them normally.
internal sealed class LinuxFileRecycler : IFileRecycler
{
    public Task DeleteAsync(string path, bool permanent)
        => Task.Run(() =>
        {
            try
            {
                // A path that is neither a file nor a directory is logged and left alone, so it
                // never reaches gio or the delete below.
                if (!File.Exists(path) && !Directory.Exists(path))
                {
                    DesktopCli.Diag("trash: not on disk: " + path);
                    return;
                }
                if (!permanent)
                {
                    // The "--" ends option parsing, so a name that begins with a dash is still
                    // taken as a path.
                    if (DesktopCli.Run("gio", "trash", "--", path))
                    {
                        DesktopCli.Diag("trash via gio: " + path);
                        return;
                    }
                    if (TrashSpecMove(path))
                    {
                        DesktopCli.Diag("trash via spec move: " + path);
                        return;
                    }
                    DesktopCli.Diag("trash unavailable, permanent delete: " + path);
                }
                if (File.Exists(path)) File.Delete(path);
                else if (Directory.Exists(path)) Directory.Delete(path, true);
            }
            catch
            {
                // best effort
            }
        });

    // Freedesktop Trash spec move into the home trash.
    private static bool TrashSpecMove(string path)
    {
        try
        {
            // Steps up from LocalApplicationData and back into share/Trash; with the usual
            // ~/.local/share this normalizes to ~/.local/share/Trash.
            var trash = Path.GetFullPath(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "..", "share", "Trash"));
            var files = Path.Combine(trash, "files");
            var info = Path.Combine(trash, "info");
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(info);

            var name = Path.GetFileName(path.TrimEnd('/'));
            var unique = name;
            FileStream? meta = null;
            // FileMode.CreateNew fails when the record already exists, so creating it both checks
            // and reserves the name. If "a.pdf" is taken, it tries "a.2.pdf", then "a.3.pdf", up
            // to "a.100.pdf", and then gives up.
            for (var n = 2; meta is null; n++)
            {
                try
                {
                    meta = new FileStream(Path.Combine(info, unique + ".trashinfo"),
                        FileMode.CreateNew, FileAccess.Write);
                }
                catch (IOException)
                {
                    if (n > 100) return false;
                    unique = Path.GetFileNameWithoutExtension(name) + "." + n
                             + Path.GetExtension(name);
                }
            }
            using (meta)
            using (var w = new StreamWriter(meta))
            {
                // The Path is percent-escaped with its slashes kept, so "/home/u/my file" is
                // stored as "/home/u/my%20file"; the date is local time in an invariant format.
                w.Write("[Trash Info]\nPath=" +
                        Uri.EscapeDataString(Path.GetFullPath(path)).Replace("%2F", "/") + "\n" +
                        "DeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss",
                            CultureInfo.InvariantCulture) + "\n");
            }
            var dest = Path.Combine(files, unique);
            try
            {
                if (Directory.Exists(path)) Directory.Move(path, dest);
                else File.Move(path, dest);
                return true;
            }
            catch
            {
                // Removes the record reserved above, so no info entry is left without a matching
                // file.
                try { File.Delete(Path.Combine(info, unique + ".trashinfo")); } catch { }
                return false;
            }
        }
        catch
        {
            return false;
        }
    }
}
