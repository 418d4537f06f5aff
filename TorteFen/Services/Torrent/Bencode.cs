using System.Collections;
using System.Text;

namespace TorteFen.Services.Torrent;

/// <summary>
/// Bencoding as used by .torrent files. Values: long (integer), byte[] or string (byte string),
/// IList (list) and IDictionary&lt;string, object&gt; (dictionary, keys written in byte order).
/// Decoding gives long, byte[], List&lt;object&gt; and Dictionary&lt;string, object&gt;.
/// Also compiled into the MonoTorrent stand-in, so it stays internal.
/// </summary>
internal static class Bencode
{
    public static byte[] Encode(object value)
    {
        var ms = new MemoryStream();
        Write(ms, value);
        return ms.ToArray();
    }

    public static void Write(Stream s, object value)
    {
        switch (value)
        {
            case string str: WriteBytes(s, Encoding.UTF8.GetBytes(str)); break;
            case byte[] bytes: WriteBytes(s, bytes); break;
            case int or long: WriteAscii(s, $"i{Convert.ToInt64(value)}e"); break;
            case bool b: WriteAscii(s, b ? "i1e" : "i0e"); break;
            case IDictionary<string, object> dict:
                s.WriteByte((byte)'d');
                foreach (var (key, bytes) in dict.Keys.Select(k => (k, Encoding.UTF8.GetBytes(k)))
                             .OrderBy(k => k.Item2, ByteOrder.Instance))
                {
                    WriteBytes(s, bytes);
                    Write(s, dict[key]);
                }
                s.WriteByte((byte)'e');
                break;
            case IEnumerable list:
                s.WriteByte((byte)'l');
                foreach (var item in list) Write(s, item);
                s.WriteByte((byte)'e');
                break;
            default: throw new ArgumentException($"Cannot bencode {value?.GetType().Name ?? "null"}.");
        }
    }

    public static object Decode(byte[] data)
    {
        int pos = 0;
        return Decode(data, ref pos);
    }

    /// <summary>Decodes the value at <paramref name="pos"/> and moves past it.</summary>
    public static object Decode(byte[] data, ref int pos)
    {
        switch ((char)data[pos])
        {
            case 'i':
                int end = Array.IndexOf(data, (byte)'e', pos);
                var n = long.Parse(Encoding.ASCII.GetString(data, pos + 1, end - pos - 1));
                pos = end + 1;
                return n;
            case 'l':
                var list = new List<object>();
                pos++;
                while (data[pos] != 'e') list.Add(Decode(data, ref pos));
                pos++;
                return list;
            case 'd':
                var dict = new Dictionary<string, object>();
                pos++;
                while (data[pos] != 'e')
                {
                    var key = Encoding.UTF8.GetString((byte[])Decode(data, ref pos));
                    dict[key] = Decode(data, ref pos);
                }
                pos++;
                return dict;
            case >= '0' and <= '9':
                int colon = Array.IndexOf(data, (byte)':', pos);
                int len = int.Parse(Encoding.ASCII.GetString(data, pos, colon - pos));
                var bytes = data.AsSpan(colon + 1, len).ToArray();
                pos = colon + 1 + len;
                return bytes;
            default: throw new FormatException($"Bad bencode at byte {pos}.");
        }
    }

    /// <summary>The raw bytes of one entry of the top-level dictionary (e.g. "info", for the info-hash).</summary>
    public static byte[]? RawEntry(byte[] data, string key)
    {
        if (data.Length == 0 || data[0] != 'd') throw new FormatException("Not a bencoded dictionary.");
        int pos = 1;
        while (data[pos] != 'e')
        {
            var k = Encoding.UTF8.GetString((byte[])Decode(data, ref pos));
            int start = pos;
            Decode(data, ref pos);
            if (k == key) return data[start..pos];
        }
        return null;
    }

    /// <summary>A byte string as text (UTF-8).</summary>
    public static string Text(object value) => value is byte[] b ? Encoding.UTF8.GetString(b) : value.ToString()!;

    static void WriteBytes(Stream s, byte[] bytes)
    {
        WriteAscii(s, $"{bytes.Length}:");
        s.Write(bytes);
    }

    static void WriteAscii(Stream s, string text) => s.Write(Encoding.ASCII.GetBytes(text));

    sealed class ByteOrder : IComparer<byte[]>
    {
        public static readonly ByteOrder Instance = new();
        public int Compare(byte[]? x, byte[]? y) => x.AsSpan().SequenceCompareTo(y);
    }
}
