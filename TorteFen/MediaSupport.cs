/*
 * Reports whether a libvlc shared library can be loaded, trying each candidate file name in turn.
 */
using System.Runtime.InteropServices;
using TorteFen.Helpers;

namespace TorteFen;

/// <summary>libvlc probe.</summary>
internal static class MediaSupport
{
    private static bool? _libVlc;

    /// <summary>True when libvlc can be loaded — probed once, then cached.</summary>
    public static bool LibVlcAvailable
    {
        get
        {
            if (_libVlc is { } v) return v;
            var ok = false;
            foreach (var name in new[] { "libvlc.so", "libvlc.so.5", "libvlc.dylib" })
            {
                // The first successful load ends the search, and its handle is freed at once
                // because only loadability matters; the result is cached after that first probe.
                if (NativeLibrary.TryLoad(name, out var h))
                {
                    NativeLibrary.Free(h);
                    ok = true;
                    break;
                }
            }
            _libVlc = ok;
            return ok;
        }
    }
}
