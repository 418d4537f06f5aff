/*
 * Registers and removes a per-user native messaging host manifest for each browser data folder
 * listed in Browsers. Register resolves the running executable, skips folders missing under
 * Support, and has WriteManifest create NativeMessagingHosts and write the JSON there. Unregister
 * deletes that same file name from every listed folder, installed or not. Both read the shared
 * Browsers table and Support path, so an entry added to the table is covered by both.
 */
using System.Text.Json;

namespace TorteFen;

/// <summary>
/// macOS browser connector. For every installed browser under
/// $HOME/Library/Application Support, writes a NativeMessagingHosts manifest
/// (com.tortefen.host) that points at this executable.
/// </summary>
internal static class MacBrowserIntegration
{
    /// <summary>
    /// Each entry is a folder relative to Support, plus whether it takes the extension-ID manifest
    /// form instead of the origin list.
    /// </summary>
    private static readonly (string Dir, bool Firefox)[] Browsers =
    [
        ("Mozilla", true),
        ("Google/Chrome", false), ("Chromium", false), ("Microsoft Edge", false),
        ("BraveSoftware/Brave-Browser", false), ("Vivaldi", false),
        ("com.operasoftware.Opera", false), ("Arc/User Data", false),
    ];

    private static string Support => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Application Support");

    public static void Register()
    {
        var exe = Environment.ProcessPath;
        // With no resolvable executable the manifest would have no path to launch, so nothing is
        // written.
        if (string.IsNullOrEmpty(exe)) return;

        foreach (var (browser, firefox) in Browsers)
        {
            var root = Path.Combine(Support, browser);
            if (!Directory.Exists(root)) continue;     // an app that isn't installed
            var dir = Path.Combine(root, "NativeMessagingHosts");
            if (WriteManifest(dir, exe, firefox))
                DesktopCli.Diag("mac manifest -> " + dir);
        }
    }

    public static void Unregister()
    {
        foreach (var (browser, _) in Browsers)
        {
            var f = Path.Combine(Support, browser, "NativeMessagingHosts", "com.tortefen.host.json");
            // Errors from a missing or locked file are swallowed, so one folder can't stop the
            // rest from being cleaned.
            try
            {
                if (File.Exists(f)) File.Delete(f);
            }
            catch { /* browser not present */ }
        }
    }

    private static bool WriteManifest(string dir, string exe, bool firefox)
    {
        try
        {
            Directory.CreateDirectory(dir);
            object manifest = firefox
                ? new
                {
                    name = "com.tortefen.host",
                    description = "TorteFen Download Manager",
                    path = exe,
                    type = "stdio",
                    allowed_extensions = new[] { "tortefen@tortefen.app" },
                }
                : new
                {
                    name = "com.tortefen.host",
                    description = "TorteFen Download Manager",
                    path = exe,
                    type = "stdio",
                    allowed_origins = Array.ConvertAll(BrowserExtensionIds.Chromium, id => $"chrome-extension://{id}/"),
                };
            var json = JsonSerializer.Serialize(manifest, new JsonSerializerOptions { WriteIndented = true });
            File.WriteAllText(Path.Combine(dir, "com.tortefen.host.json"), json);
            return true;
        }
        catch { return false; }
    }
}
