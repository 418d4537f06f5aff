/*
 * Tags a finished download with the address it came from as an extended attribute, and Unblock
 * removes that tag again. Apply skips the call when the feature is disabled, for torrents, for
 * incognito items, when the file is missing and for schemes other than the four web ones.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen;

// Origin marker via the user.xdg.origin.url extended attribute (libc P/Invoke);
// best effort — filesystems without xattr support just skip silently.
public sealed class LinuxMarkOfTheWeb : IMarkOfTheWeb
{
    private const string OriginAttr = "user.xdg.origin.url";

    [DllImport("libc", SetLastError = true)]
    private static extern int setxattr(string path, string name,
        byte[] value, nuint size, int flags);

    [DllImport("libc", SetLastError = true)]
    private static extern int removexattr(string path, string name);

    public void Apply(DownloadItem item, bool enabled)
    {
        if (!enabled
            || item.IsTorrent
            || string.IsNullOrEmpty(item.DestinationPath)
            || !File.Exists(item.DestinationPath)
            || item.Incognito)
        {
            return;
        }
        if (!Uri.TryCreate(item.Url, UriKind.Absolute, out var stored)
            || stored.Scheme is not ("http" or "https" or "ftp" or "ftps"))
        {
            return;
        }
        try
        {
            var origin = stored.GetComponents(
                UriComponents.Scheme | UriComponents.Host |
                UriComponents.Port | UriComponents.Path,
                UriFormat.UriEscaped);
            var bytes = Encoding.UTF8.GetBytes(origin);
            // The return code is not checked, so a filesystem without xattr support leaves the
            // file unmarked and raises no error; flags 0 creates or replaces the attribute.
            setxattr(item.DestinationPath, OriginAttr, bytes, (nuint)bytes.Length, 0);
        }
        catch
        {
            // filesystem without xattr support
        }
    }

    public void Unblock(string path)
    {
        if (string.IsNullOrEmpty(path)) return;
        // removexattr reports a missing attribute through its return code, which is ignored here.
        try { removexattr(path, OriginAttr); }
        catch
        {
            // wasn't marked / no xattr support
        }
    }
}
