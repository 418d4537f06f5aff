/*
 * Downloads a single FTP or FTPS file. It connects with credentials parsed from the URL and picks
 * a destination if the item has none. It then appends to "<dest>.part" from that file's current
 * length, in 64 KiB chunks, throttled by both the shared bucket and a per-item bucket, and finally
 * moves the part file over the destination. FluentFTP and network errors become
 * DownloadFailedException: a 550 or an authentication failure needs a person, while other errors
 * stay retryable for the queue.
 */
using System.Net;
using FluentFTP;
using FluentFTP.Exceptions;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// FTP and FTPS downloads through FluentFTP: one stream into "&lt;file&gt;.part", resumed from its
/// length (REST) after a pause or a restart, under the same limits and progress as HTTP.
/// "ftps://" uses explicit TLS, or implicit TLS on port 990. Credentials come from the URL, else anonymous.
/// </summary>
public sealed class FtpDownloadService(AppSettings settings, TokenBucket bucket, IUiDispatcher ui) : IDownloadService
{
    public bool CanHandle(DownloadItem item) =>
        !item.IsTorrent && Uri.TryCreate(item.Url, UriKind.Absolute, out var uri) && uri.Scheme is "ftp" or "ftps";

    public async Task DownloadAsync(DownloadItem item, CancellationToken ct)
    {
        var url = new Uri(item.Url);
        var remote = Uri.UnescapeDataString(url.AbsolutePath);
        var user = url.UserInfo.Length > 0 ? Uri.UnescapeDataString(url.UserInfo.Split(':')[0]) : "anonymous";
        // The user is the text before the first colon and the password is everything after it, so
        // "bob:a:b" gives "bob" and "a:b". A user given without a colon gets the password
        // "anonymous@".
        var password = url.UserInfo.Contains(':') ? Uri.UnescapeDataString(url.UserInfo[(url.UserInfo.IndexOf(':') + 1)..]) : "anonymous@";
        using var client = new AsyncFtpClient(url.Host, new NetworkCredential(user, password), url.IsDefaultPort ? 21 : url.Port);
        if (url.Scheme == "ftps")
            client.Config.EncryptionMode = url.Port == 990 ? FtpEncryptionMode.Implicit : FtpEncryptionMode.Explicit;
        client.Config.ConnectTimeout = 20000;
        client.Config.ReadTimeout = 60000;
        client.Config.DataConnectionReadTimeout = 60000;

        var dest = item.DestinationPath;
        if (string.IsNullOrEmpty(dest))
        {
            var name = SaveLocations.SafeName(string.IsNullOrEmpty(item.FileName) ? Path.GetFileName(remote) : item.FileName);
            dest = SaveLocations.UniquePath(SaveLocations.FolderFor(settings, name, item.Url), name);
            var chosen = dest;
            ui.Run(() => { item.FileName = Path.GetFileName(chosen); item.DestinationPath = chosen; });
        }
        Directory.CreateDirectory(Path.GetDirectoryName(dest)!);
        var partPath = dest + ".part";
        // The per-item rate is the item's SpeedLimitKB when positive, else PerDownloadLimitKBps
        // with negatives clamped to 0. The value is in KB, so 200 becomes 204800 bytes.
        var own = new TokenBucket(() => item.SpeedLimitKB > 0 ? item.SpeedLimitKB * 1024L : Math.Max(0, settings.PerDownloadLimitKBps) * 1024L);
        try
        {
            await client.Connect(ct);
            long total = await client.GetFileSize(remote, -1, ct);
            // A size of -1 means the server gave no size. The existence check separates a missing
            // file from one with an unknown size, and the latter downloads with total -1.
            if (total < 0 && !await client.FileExists(remote, ct))
                throw new DownloadFailedException(Loc.Get("Fail_NotFound", 550), Loc.Get("Advice_NotFound"), needsHuman: true);
            ui.Run(() => item.TotalBytes = total);
            long have = File.Exists(partPath) ? new FileInfo(partPath).Length : 0;
            // A part file longer than the remote file cannot be its prefix, so the download
            // restarts at 0 and FileMode.Create truncates it.
            if (total >= 0 && have > total)
                have = 0;
            var segment = new Segment(0, total, have);
            await using (var progress = new TransferProgress(item, ui, [segment]))
            await using (var file = new FileStream(partPath, have > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read))
            await using (var stream = await client.OpenRead(remote, FtpDataType.Binary, have, total, ct))
            {
                Interlocked.Increment(ref progress.Connections);
                var buffer = new byte[64 * 1024];
                int n;
                while ((n = await stream.ReadAsync(buffer, ct)) > 0)
                {
                    await file.WriteAsync(buffer.AsMemory(0, n), ct);
                    Interlocked.Add(ref segment.Done, n);
                    await bucket.WaitAsync(n, ct);
                    await own.WaitAsync(n, ct);
                }
                Interlocked.Decrement(ref progress.Connections);
            }
            // A short file with a known total is not marked needsHuman, so the queue's retry
            // resumes from the remaining part file.
            if (total >= 0 && new FileInfo(partPath).Length < total)
                throw new DownloadFailedException(Loc.Get("Fail_Truncated"), Loc.Get("Advice_Network"));
        }
        catch (FtpCommandException e) when (e.CompletionCode is "550")
        {
            // This filter comes before the general FtpException catch, so a 550 reply is reported
            // as not found rather than as a network error.
            throw new DownloadFailedException(Loc.Get("Fail_NotFound", 550), Loc.Get("Advice_NotFound"), needsHuman: true, inner: e);
        }
        catch (FtpAuthenticationException e)
        {
            throw new DownloadFailedException(Loc.Get("Fail_Denied", e.CompletionCode ?? "530"), Loc.Get("Advice_Denied"), needsHuman: true, inner: e);
        }
        catch (Exception e) when (e is FtpException or IOException or System.Net.Sockets.SocketException or TimeoutException)
        {
            throw new DownloadFailedException(Loc.Get("Fail_Network", e.Message), Loc.Get("Advice_Network"), inner: e);
        }
        finally
        {
            var partial = File.Exists(partPath) && new FileInfo(partPath).Length > 0;
            ui.Run(() => item.ResumesFromPartial = partial);
        }
        File.Move(partPath, dest, overwrite: true);
        var size = new FileInfo(dest).Length;
        ui.Run(() => { item.TotalBytes = size; item.BytesReceived = size; item.ResumesFromPartial = false; });
    }
}
