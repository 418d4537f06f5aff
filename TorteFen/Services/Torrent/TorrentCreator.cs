using System.IO;
using System.Security.Cryptography;

namespace TorteFen.Services.Torrent;

/// <summary>
/// Writes a v1 .torrent (bencoded, SHA-1 piece hashes) for a file or a folder.
/// </summary>
public static class TorrentCreator
{
    /// <summary>
    /// Hashes <paramref name="source"/> and writes "&lt;source&gt;.torrent" beside it; returns that path.
    /// A folder becomes a multi-file torrent (files sorted by relative path). The first tracker is the
    /// announce URL; announce-list carries all tiers. <paramref name="pieceLength"/> ≤ 0 picks a size.
    /// </summary>
    public static string Create(string source, IEnumerable<IEnumerable<string>>? tiers, int pieceLength, bool isPrivate, string? comment)
    {
        source = Path.TrimEndingDirectorySeparator(Path.GetFullPath(source));
        bool folder = Directory.Exists(source);
        var files = folder
            ? Directory.EnumerateFiles(source, "*", SearchOption.AllDirectories)
                .Select(f => (Full: f, Parts: Path.GetRelativePath(source, f).Split(Path.DirectorySeparatorChar)))
                .OrderBy(f => string.Join('/', f.Parts), StringComparer.Ordinal).ToList()
            : [(Full: source, Parts: [Path.GetFileName(source)])];
        if (files.Count == 0) throw new InvalidOperationException($"{source} holds no files.");
        var lengths = files.Select(f => new FileInfo(f.Full).Length).ToList();
        if (pieceLength <= 0) pieceLength = AutoPieceLength(lengths.Sum());

        var info = new Dictionary<string, object>
        {
            ["name"] = Path.GetFileName(source),
            ["piece length"] = pieceLength,
            ["pieces"] = HashPieces(files.Select(f => f.Full), pieceLength),
        };
        if (folder)
            info["files"] = files.Select((f, i) => new Dictionary<string, object> { ["length"] = lengths[i], ["path"] = f.Parts }).ToList();
        else
            info["length"] = lengths[0];
        if (isPrivate) info["private"] = 1;

        var tierList = tiers?.Select(t => t.Where(u => !string.IsNullOrWhiteSpace(u)).Select(u => u.Trim()).ToList())
            .Where(t => t.Count > 0).ToList() ?? [];
        var root = new Dictionary<string, object>
        {
            ["info"] = info,
            ["created by"] = "TorteFen",
            ["creation date"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
        };
        if (tierList.Count > 0)
        {
            root["announce"] = tierList[0][0];
            root["announce-list"] = tierList;
        }
        if (!string.IsNullOrWhiteSpace(comment)) root["comment"] = comment.Trim();

        var path = source + ".torrent";
        File.WriteAllBytes(path, Bencode.Encode(root));
        return path;
    }

    /// <summary>Power of two from 16 KiB to 16 MiB, aiming at no more than about 1500 pieces.</summary>
    static int AutoPieceLength(long total)
    {
        int length = 16 * 1024;
        while (length < 16 * 1024 * 1024 && total / length > 1500) length *= 2;
        return length;
    }

    /// <summary>SHA-1 of each piece of the files read back to back as one stream.</summary>
    static byte[] HashPieces(IEnumerable<string> files, int pieceLength)
    {
        var hashes = new MemoryStream();
        var buffer = new byte[pieceLength];
        int filled = 0;
        foreach (var file in files)
        {
            using var fs = File.OpenRead(file);
            int n;
            while ((n = fs.Read(buffer, filled, pieceLength - filled)) > 0)
            {
                filled += n;
                if (filled < pieceLength) continue;
                hashes.Write(SHA1.HashData(buffer));
                filled = 0;
            }
        }
        if (filled > 0) hashes.Write(SHA1.HashData(buffer.AsSpan(0, filled)));
        return hashes.ToArray();
    }
}
