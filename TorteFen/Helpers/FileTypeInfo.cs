/*
 * Classifies a file name by its extension. ForFileName takes the lower-cased extension and looks
 * it up in a table built once from space-separated lists, falling back to Other. Glyph maps the
 * resulting category to a fixed icon-font string.
 */
namespace TorteFen.Helpers;

/// <summary>What kind of content a file holds, judged by its extension.</summary>
public enum FileCategory
{
    Image,
    ImageAnimated,
    Video,
    Audio,
    Document,
    Spreadsheet,
    Presentation,
    Archive,
    Other,
}

/// <summary>
/// File type of a download: its category and the icon-font glyph (FileTypeFont) that
/// stands for it.
/// </summary>
public sealed class FileTypeInfo
{
    /// <summary>
    /// Each list is split on single spaces. The table is built once, when the type is first used.
    /// </summary>
    private static readonly Dictionary<string, FileCategory> ByExtension = Build(
        (FileCategory.Image, "jpg jpeg png bmp webp tif tiff svg ico heic heif avif"),
        (FileCategory.ImageAnimated, "gif apng"),
        (FileCategory.Video, "mp4 m4v mkv avi mov wmv flv webm mpg mpeg ts m2ts 3gp ogv"),
        (FileCategory.Audio, "mp3 flac wav aac ogg oga m4a wma opus aiff"),
        (FileCategory.Document, "pdf doc docx odt rtf txt md epub"),
        (FileCategory.Spreadsheet, "xls xlsx ods csv"),
        (FileCategory.Presentation, "ppt pptx odp"),
        (FileCategory.Archive, "zip rar 7z tar gz tgz bz2 xz zst iso"));

    private FileTypeInfo(string extension, FileCategory category)
    {
        Extension = extension;
        Category = category;
    }

    /// <summary>Lower-case extension without the dot; empty when the name has none.</summary>
    public string Extension { get; }

    public FileCategory Category { get; }

    public string Glyph => CategoryGlyph(Category);

    public static FileTypeInfo ForFileName(string? fileName)
    {
        // Only the last extension counts: "backup.tar.gz" gives "gz", which is Archive. A null
        // name or a name without a dot gives an empty extension and Other.
        var extension = Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLowerInvariant();
        return new FileTypeInfo(extension, ByExtension.GetValueOrDefault(extension, FileCategory.Other));
    }

    /// <summary>Font Awesome file glyph for a category.</summary>
    public static string CategoryGlyph(FileCategory category) => category switch
    {
        FileCategory.Image or FileCategory.ImageAnimated => "\uF1C5",
        FileCategory.Video => "\uF1C8",
        FileCategory.Audio => "\uF1C7",
        FileCategory.Document => "\uF15C",
        FileCategory.Spreadsheet => "\uF1C3",
        FileCategory.Presentation => "\uF1C4",
        FileCategory.Archive => "\uF1C6",
        _ => "\uF15B",
    };

    private static Dictionary<string, FileCategory> Build(params (FileCategory Category, string Extensions)[] groups)
    {
        // The table ignores case, although ForFileName already lower-cases its lookups.
        var map = new Dictionary<string, FileCategory>(StringComparer.OrdinalIgnoreCase);
        foreach (var (category, extensions) in groups)
            foreach (var extension in extensions.Split(' '))
                map[extension] = category;
        return map;
    }
}
