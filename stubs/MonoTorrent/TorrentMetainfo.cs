// Stand-in for MonoTorrent's engine, with no swarm networking: the metainfo of a .torrent file.
using System.Security.Cryptography;
using TorteFen.Services.Torrent;

namespace MonoTorrent;

/// <summary>One file of a torrent: its path inside the torrent, its size and its start in the piece stream.</summary>
public sealed record TorrentFile(string Path, long Length, long Offset);

/// <summary>The parsed contents of a v1 .torrent file.</summary>
public sealed class TorrentMetainfo
{
    readonly byte[] _raw, _pieces;

    public string Name { get; }
    public long Size { get; }
    public int PieceLength { get; }
    public int PieceCount => _pieces.Length / 20;
    public IReadOnlyList<TorrentFile> Files { get; }
    /// <summary>True for a single-file torrent, whose data is the file "Name" itself.</summary>
    public bool IsSingleFile { get; }
    /// <summary>Tracker tiers: announce-list, or the announce URL as the only tier.</summary>
    public IReadOnlyList<IReadOnlyList<string>> AnnounceTiers { get; }
    public IReadOnlyList<string> WebSeeds { get; }
    /// <summary>SHA-1 of the bencoded info dictionary, lowercase hex.</summary>
    public string InfoHash { get; }
    public bool IsPrivate { get; }
    public string? Comment { get; }
    public string? CreatedBy { get; }
    public DateTime? CreationDate { get; }

    public static TorrentMetainfo Load(string path) => Load(File.ReadAllBytes(path));

    public static TorrentMetainfo Load(byte[] data)
    {
        try { return new TorrentMetainfo(data); }
        catch (Exception e) when (e is not FormatException) { throw new FormatException("Not a valid .torrent file.", e); }
    }

    TorrentMetainfo(byte[] data)
    {
        _raw = data;
        var root = (Dictionary<string, object>)Bencode.Decode(data);
        var info = (Dictionary<string, object>)root["info"];
        InfoHash = Convert.ToHexStringLower(SHA1.HashData(Bencode.RawEntry(data, "info")!));
        Name = Bencode.Text(info["name"]);
        PieceLength = checked((int)(long)info["piece length"]);
        _pieces = (byte[])info["pieces"];
        IsPrivate = info.TryGetValue("private", out var p) && p is long and 1;

        var files = new List<TorrentFile>();
        if (info.TryGetValue("files", out var list))
        {
            long offset = 0;
            foreach (Dictionary<string, object> f in (List<object>)list)
            {
                var length = (long)f["length"];
                var parts = ((List<object>)f["path"]).Select(Bencode.Text).Where(s => s is not ("" or "." or ".."));
                files.Add(new TorrentFile(System.IO.Path.Combine(parts.ToArray()), length, offset));
                offset += length;
            }
        }
        else
        {
            files.Add(new TorrentFile(Name, (long)info["length"], 0));
            IsSingleFile = true;
        }
        Files = files;
        Size = files.Sum(f => f.Length);
        if (PieceCount != (Size + PieceLength - 1) / PieceLength)
            throw new FormatException("The piece hashes do not match the torrent size.");

        AnnounceTiers = root.TryGetValue("announce-list", out var al)
            ? ((List<object>)al).Select(t => (IReadOnlyList<string>)((List<object>)t).Select(Bencode.Text).ToList())
                .Where(t => t.Count > 0).ToList()
            : root.TryGetValue("announce", out var a) ? [[Bencode.Text(a)]] : [];
        WebSeeds = root.TryGetValue("url-list", out var ws)
            ? ws is List<object> l ? l.Select(Bencode.Text).ToList() : [Bencode.Text(ws)]
            : [];
        Comment = root.TryGetValue("comment", out var c) ? Bencode.Text(c) : null;
        CreatedBy = root.TryGetValue("created by", out var cb) ? Bencode.Text(cb) : null;
        CreationDate = root.TryGetValue("creation date", out var cd) && cd is long secs
            ? DateTimeOffset.FromUnixTimeSeconds(secs).LocalDateTime : null;
    }

    /// <summary>The 20-byte SHA-1 of piece <paramref name="index"/>.</summary>
    public ReadOnlySpan<byte> GetPieceHash(int index) => _pieces.AsSpan(index * 20, 20);

    /// <summary>Writes the metainfo, exactly as it was read, to <paramref name="path"/> as a .torrent file.</summary>
    public void Save(string path) => File.WriteAllBytes(path, _raw);
}
