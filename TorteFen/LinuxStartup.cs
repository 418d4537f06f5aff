/*
 * Turns launch at login on or off by writing or deleting a desktop entry under
 * ~/.config/autostart; Enabled only checks that the file exists.
 */
using System;
using System.IO;

namespace TorteFen;

// Freedesktop autostart: a generated ~/.config/autostart entry.
internal static class LinuxStartup
{
    private static string EntryPath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
        ".config", "autostart", "tortefen.desktop");

    public static bool Enabled => File.Exists(EntryPath);

    public static void Apply(bool enabled)
    {
        try
        {
            if (!enabled)
            {
                if (File.Exists(EntryPath)) File.Delete(EntryPath);
                return;
            }
            var exe = Environment.ProcessPath;
            // Without a known executable path nothing is written, and any existing entry stays as
            // it is.
            if (string.IsNullOrEmpty(exe)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(EntryPath)!);
            // The file is rewritten on each enable. The quoted Exec path keeps spaces intact, and
            // the final empty item gives the file a trailing newline.
            File.WriteAllText(EntryPath, string.Join('\n', new[]
            {
                "[Desktop Entry]",
                "Type=Application",
                "Name=TorteFen",
                "Exec=\"" + exe + "\" --startup",
                "Terminal=false",
                "Icon=tortefen",
                "X-GNOME-Autostart-enabled=true",
                "",
            }));
        }
        catch
        {
            // best effort
        }
    }
}
