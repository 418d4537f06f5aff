/*
 * Checks that TorrentCreator turns a file or folder into a .torrent that TorrentMetainfo reads
 * back with the expected name, files, size, trackers, flags and piece hashes. Each test writes
 * random data under its own temp directory, which Dispose removes with everything in it.
 */
using System.Security.Cryptography;
using MonoTorrent;
using TorteFen.Services.Torrent;
using Xunit;

namespace TorteFen.Tests;

public sealed class TorrentCreatorTests : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory("tc-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// Random bytes make each call write new content, so writing the same path again changes its
    /// hashes.
    /// </summary>
    string Write(string relative, int size)
    {
        var path = Path.Combine(_dir, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(size));
        return path;
    }

    [Fact]
    public void Folder_gives_sorted_files_verifying_pieces_tiers_private_flag_and_comment()
    {
        var b = Write("src/b/z.bin", 40_000);
        // a.bin is written second but is expected first in the torrent; the two files total 30_001
        // + 40_000 = 70_001 bytes.
        var a = Write("src/a.bin", 30_001);
        // The comment is passed with spaces around it, and the test expects it back trimmed as
        // "note".
        var path = TorrentCreator.Create(Path.Combine(_dir, "src"), [["udp://one.example/announce", "http://two.example/a"], ["http://three.example/a"]], 16384, true, " note ");

        Assert.Equal(Path.Combine(_dir, "src.torrent"), path);
        var t = TorrentMetainfo.Load(path);
        Assert.Equal("src", t.Name);
        Assert.Equal(new[] { "a.bin", Path.Combine("b", "z.bin") }, t.Files.Select(f => f.Path));
        Assert.Equal(70_001, t.Size);
        Assert.True(t.IsPrivate);
        Assert.Equal("note", t.Comment);
        Assert.Equal("TorteFen", t.CreatedBy);
        Assert.Equal(["udp://one.example/announce", "http://two.example/a"], t.AnnounceTiers[0]);
        Assert.Equal(["http://three.example/a"], t.AnnounceTiers[1]);

        var data = File.ReadAllBytes(a).Concat(File.ReadAllBytes(b)).ToArray();
        // 70_001 bytes in 16384-byte pieces rounds up to 5, and the last piece holds 70_001 - 4 *
        // 16384 = 4_465 bytes.
        Assert.Equal(5, t.PieceCount);
        // Each hash covers a slice of the joined file bytes, so a piece can span the boundary
        // between a.bin and z.bin.
        for (int i = 0; i < t.PieceCount; i++)
            Assert.True(SHA1.HashData(data.AsSpan(i * 16384, Math.Min(16384, data.Length - i * 16384))).AsSpan().SequenceEqual(t.GetPieceHash(i)));
    }

    [Fact]
    public void Info_hash_is_stable_for_same_data_and_changes_with_it()
    {
        var file = Write("one.iso", 100_000);
        // A piece length of 0 leaves the choice to the creator, and the test expects a power of
        // two.
        var first = TorrentMetainfo.Load(TorrentCreator.Create(file, null, 0, false, null));
        var second = TorrentMetainfo.Load(TorrentCreator.Create(file, null, 0, false, null));
        Assert.Equal(first.InfoHash, second.InfoHash);
        Assert.True(first.IsSingleFile);
        Assert.False(first.IsPrivate);
        Assert.Null(first.Comment);
        Assert.Empty(first.AnnounceTiers);
        Assert.True(first.PieceLength > 0 && (first.PieceLength & (first.PieceLength - 1)) == 0);

        // Same path and size but new random bytes, so the info hash must differ.
        Write("one.iso", 100_000);
        Assert.NotEqual(first.InfoHash, TorrentMetainfo.Load(TorrentCreator.Create(file, null, 0, false, null)).InfoHash);
    }
}
