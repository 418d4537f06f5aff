using System.Formats.Tar;
using System.IO.Compression;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Compressors.BZip2;
using SharpCompress.Compressors.Xz;
using SharpCompress.Readers;

namespace TorteFen.Helpers;

/// A top-level entry of an archive: a file with its size, or a folder with its direct child count.
public sealed record ArchiveMember(string Name, bool IsFolder, long Size, int ChildCount);

/// An archive's top level; Encrypted when any entry (or the header itself) needs a password.
public sealed record ArchiveListing(bool Encrypted, IReadOnlyList<ArchiveMember> Members);

/// Lists the top level of zip, 7z, rar and (compressed) tar archives for the preview.
public static class ArchiveContents
{
    private static readonly string[] Indexed = { ".zip", ".7z", ".rar" };
    private static readonly string[] Tars = { ".tar", ".tgz", ".tar.gz", ".tbz2", ".tar.bz2", ".txz", ".tar.xz" };

    public static bool CanList(string path) => Indexed.Concat(Tars).Any(e => path.EndsWith(e, StringComparison.OrdinalIgnoreCase));

    /// Folders first, then files, each by name. Null for a format CanList rejects.
    public static ArchiveListing? List(string path)
    {
        if (!CanList(path)) return null;
        var entries = new List<(string Key, bool Dir, long Size)>();
        bool encrypted = false;
        try
        {
            if (Indexed.Any(e => path.EndsWith(e, StringComparison.OrdinalIgnoreCase)))
            {
                using var archive = ArchiveFactory.Open(path, new ReaderOptions());
                foreach (var e in archive.Entries)
                {
                    entries.Add((e.Key ?? string.Empty, e.IsDirectory, e.Size));
                    encrypted |= e.IsEncrypted;
                }
            }
            else
            {
                // System.Formats.Tar reads PAX and GNU headers (long names, sizes) that SharpCompress's tar reader lists as files.
                using var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                var name = path.ToLowerInvariant();
                using Stream data = name.EndsWith(".tar") ? fs
                    : name.EndsWith("bz2") ? new BZip2Stream(fs, SharpCompress.Compressors.CompressionMode.Decompress, true)
                    : name.EndsWith("xz") ? new XZStream(fs)
                    : new GZipStream(fs, CompressionMode.Decompress);
                using var tar = new TarReader(data);
                while (tar.GetNextEntry() is { } e)
                    if (e.EntryType != TarEntryType.GlobalExtendedAttributes)
                        entries.Add((e.Name, e.EntryType == TarEntryType.Directory, e.Length));
            }
        }
        catch (CryptographicException)
        {
            // Encrypted headers: no member names can be read without the password.
            return new ArchiveListing(true, []);
        }

        var files = new Dictionary<string, long>(StringComparer.Ordinal);
        var folders = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
        foreach (var (key, dir, size) in entries)
        {
            var parts = key.Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries)
                .Where(p => p != ".").ToArray();
            if (parts.Length == 0) continue;
            if (parts.Length == 1 && !dir)
            {
                files[parts[0]] = size;
                continue;
            }
            if (!folders.TryGetValue(parts[0], out var children)) folders[parts[0]] = children = new HashSet<string>(StringComparer.Ordinal);
            if (parts.Length > 1) children.Add(parts[1]);
        }
        var members = folders.OrderBy(f => f.Key, StringComparer.OrdinalIgnoreCase)
            .Select(f => new ArchiveMember(f.Key, true, 0, f.Value.Count))
            .Concat(files.Where(f => !folders.ContainsKey(f.Key)).OrderBy(f => f.Key, StringComparer.OrdinalIgnoreCase)
                .Select(f => new ArchiveMember(f.Key, false, f.Value, 0)))
            .ToList();
        return new ArchiveListing(encrypted, members);
    }
}
