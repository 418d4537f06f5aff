using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// The folder a download goes to, by the save-location rules in the settings: "Default" (the
/// download folder), "ByType" (images, videos, music, documents to their folders) or "Custom"
/// (CustomRoutes lines "who=where", where who is "type:&lt;name&gt;", ".ext" or a domain; the first
/// rule that matches wins, else the download folder).
/// </summary>
public static class SaveLocations
{
    public static string FolderFor(AppSettings settings, string fileName, string? url)
    {
        var info = FileTypeInfo.ForFileName(fileName);
        if (settings.SaveLocationMode == "ByType")
            return ByType(settings, info.Category);
        if (settings.SaveLocationMode == "Custom")
        {
            var host = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host.ToLowerInvariant() : string.Empty;
            foreach (var line in (settings.CustomRoutes ?? string.Empty).Split('\n'))
            {
                var eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                var who = line[..eq].Trim().ToLowerInvariant();
                var where = line[(eq + 1)..].Trim();
                if (where.Length == 0)
                    continue;
                bool match = who.StartsWith("type:", StringComparison.Ordinal) ? TypeName(info.Category) == who[5..].Trim()
                    : who.StartsWith('.') ? info.Extension == who[1..]
                    : host.Length > 0 && (host == who || host.EndsWith("." + who, StringComparison.Ordinal));
                if (match)
                    return where;
            }
        }
        return settings.DownloadFolder;
    }

    private static string ByType(AppSettings s, FileCategory category) => category switch
    {
        FileCategory.Image or FileCategory.ImageAnimated => s.ImageFolder,
        FileCategory.Video => s.VideoFolder,
        FileCategory.Audio => s.MusicFolder,
        FileCategory.Document or FileCategory.Spreadsheet or FileCategory.Presentation => s.DocumentFolder,
        _ => s.DownloadFolder,
    };

    private static string TypeName(FileCategory category) => category switch
    {
        FileCategory.ImageAnimated => AppSettings.Type.Image,
        _ => category.ToString().ToLowerInvariant(),
    };

    /// <summary>A path in the folder that no file takes yet: "name (1).ext", "name (2).ext", …</summary>
    public static string UniquePath(string folder, string fileName)
    {
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, fileName);
        var stem = Path.GetFileNameWithoutExtension(fileName);
        var ext = Path.GetExtension(fileName);
        for (int i = 1; File.Exists(path) || File.Exists(path + ".part") || Directory.Exists(path); i++)
            path = Path.Combine(folder, $"{stem} ({i}){ext}");
        return path;
    }

    /// <summary>A file name safe on disk; "download" when nothing usable is left.</summary>
    public static string SafeName(string? name)
    {
        var text = Path.GetFileName((name ?? string.Empty).Replace('\\', '/').Trim().Trim('"'));
        foreach (var c in Path.GetInvalidFileNameChars())
            text = text.Replace(c, '_');
        return text.Trim('.', ' ').Length == 0 ? "download" : text;
    }
}
