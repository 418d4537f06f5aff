/*
 * Carries messages between a client process and a running instance of the app over a per-user
 * named pipe, framing each one as a 4-byte length prefix followed by UTF-8 JSON. The
 * fire-and-forget senders write one frame and close the connection, while TrySendForReply also
 * reads one reply frame back. The agent and widget helpers compose an IpcMessage, send it that way
 * and deserialize the reply. The EnsureRunning variants try once, start the app through LaunchApp
 * if that fails, then poll until the new instance answers. LengthPrefixedFrame gives the async
 * read and write of the same framing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

public static class Ipc
{
    private static string ResolvePipeName()
    {
        // Windows and macOS use the bare pipe name; elsewhere the socket is placed under the
        // per-user cache directory rather than the shared /tmp.
        if (OperatingSystem.IsWindows() || OperatingSystem.IsMacOS())
        {
            return BareName;
        }
        try
        {
            // If the directory is missing it is created with owner-only permissions (0700), and
            // .NET uses the rooted path returned here as the Unix domain socket path.
            var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cache", "TorteFen");
            Directory.CreateDirectory(directory, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            return Path.Combine(directory, "tortefen.ipc");
        }
        catch
        {
            // Any failure, such as a missing home folder or a directory that cannot be created,
            // falls back to the bare name.
            return BareName;
        }
    }

    private const string BareName = "TorteFen.ipc";
    /// <summary>
    /// Resolved once, when the class is first used, so every sender and IsRunning use the same
    /// endpoint for the life of the process.
    /// </summary>
    public static string PipeName { get; } = ResolvePipeName();

    public const string ActivateMessage = "{\"activate\":true}";
    public const string AddMessage = "{\"add\":true}";
    public const string QuitMessage = "{\"quit\":true}";
    public const string PasteMessage = "{\"paste\":true}";

    // Set by the host to locate the app executable to launch; the current process path is used when it is unset or yields null.
    public static Func<string?>? AppExecutableLocator;

    /// <summary>
    /// Writes the payload's UTF-8 byte count as a 4-byte unsigned integer in BitConverter's native
    /// byte order, then the bytes, and returns true once they are flushed. It reads no answer, so
    /// true means only that the write went through; a refused or timed-out connection or a broken
    /// write gives false.
    /// </summary>
    public static bool TrySend(string json, int timeoutMs = 1500)
    {
        try
        {
            using var client = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut, PipeOptions.CurrentUserOnly);
            Connect(client, timeoutMs);
            var payload = Encoding.UTF8.GetBytes(json);
            var lengthBytes = BitConverter.GetBytes((uint)payload.Length);
            client.Write(lengthBytes, 0, 4);
            client.Write(payload, 0, payload.Length);
            client.Flush();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>Connects only: true when a running instance answers; nothing is sent.</summary>
    public static bool IsRunning(int timeoutMs = 1500)
    {
        try
        {
            using var client = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut, PipeOptions.CurrentUserOnly);
            Connect(client, timeoutMs);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// With launchIfNeeded the app may be started and polled; without it, only one connect window
    /// is tried. Null means there was no reply, the reply was empty or oversized, or its JSON did
    /// not parse.
    /// </summary>
    public static AgentReply? TrySendAgent(AgentRequest request, bool launchIfNeeded = true)
    {
        var message = Compose(new IpcMessage { Agent = request });
        var raw = launchIfNeeded ? EnsureRunningAndSendForReply(message) : TrySendForReply(message);
        if (raw is null)
        {
            return null;
        }
        try
        {
            return JsonSerializer.Deserialize(raw, IpcJson.Default.AgentReply);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// This never launches the app, so a query to an instance that is not running returns null
    /// after the 1500 ms connect window.
    /// </summary>
    public static WidgetSnapshot? TrySendWidget(WidgetRequest request)
    {
        var raw = TrySendForReply(Compose(new IpcMessage { Widget = request }));
        if (raw is null)
        {
            return null;
        }
        try
        {
            return JsonSerializer.Deserialize(raw, IpcJson.Default.WidgetSnapshot);
        }
        catch
        {
            return null;
        }
    }

    private static string Compose(IpcMessage message) => JsonSerializer.Serialize(message, IpcJson.Default.IpcMessage);

    public static void TrySendActivate() => TrySend(ActivateMessage);
    public static void TrySendAdd() => TrySend(AddMessage);

    public static void TrySendAddUrl(string url) => TrySend(Compose(new IpcMessage { AddUrl = url }));

    public static bool TrySendJob(string urlOrPath) => TrySend(Compose(new IpcMessage { Url = urlOrPath }));
    public static void TrySendQuit() => TrySend(QuitMessage);

    // Reports, rather than swallowing like the callers above.
    public static bool TrySendPaste() => TrySend(PasteMessage);
    /// <summary>
    /// A null path or url becomes an empty string, and an empty feed becomes null, before
    /// serialization.
    /// </summary>
    public static void TrySendNotification(string action, string path, string url, string? feed = null)
        => TrySend(Compose(new IpcMessage { NotifAction = action, NotifPath = path ?? "", NotifUrl = url ?? "", NotifFeed = string.IsNullOrEmpty(feed) ? null : feed }));

    /// <summary>
    /// After a failed first attempt it retries 60 times at 250 ms intervals. Because each failed
    /// attempt can also spend up to 1.5 s connecting, the worst case is about 60 × (0.25 + 1.5) =
    /// 105 s.
    /// </summary>
    public static bool EnsureRunningAndSend(string json)
    {
        if (TrySend(json))
        {
            return true;
        }

        LaunchApp();

        for (var i = 0; i < 60; i++)
        {
            Thread.Sleep(250);
            if (TrySend(json))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each connect attempt lasts at most 100 ms, with a 10 ms pause between attempts, so the
    /// default 1500 ms allows about a dozen attempts. Once the deadline passes, the exception
    /// filter stops matching and the last failure reaches the caller's catch.
    /// </summary>
    private static void Connect(NamedPipeClientStream client, int timeoutMs)
    {
        var deadline = Environment.TickCount64 + timeoutMs;
        while (true)
        {
            try
            {
                client.Connect(Math.Min(100, timeoutMs));
                return;
            }
            catch when (Environment.TickCount64 < deadline)
            {
                Thread.Sleep(10);
            }
        }
    }

    public static string? TrySendForReply(string json, int timeoutMs = 1500)
    {
        try
        {
            using var client = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut, PipeOptions.CurrentUserOnly);
            Connect(client, timeoutMs);
            var payload = Encoding.UTF8.GetBytes(json);
            client.Write(BitConverter.GetBytes((uint)payload.Length), 0, 4);
            client.Write(payload, 0, payload.Length);
            client.Flush();

            // The instance has to answer on this same connection with the same framing.
            var header = new byte[4];
            if (!ReadExact(client, header, 4))
            {
                return null;
            }
            var length = BitConverter.ToUInt32(header, 0);
            // A zero length, or one above 64 MiB (67,108,864 bytes), is rejected before anything
            // is allocated.
            if (length == 0 || length > 64 * 1024 * 1024)
            {
                return null;
            }
            var body = new byte[(int)length];
            if (!ReadExact(client, body, (int)length))
            {
                return null;
            }
            return Encoding.UTF8.GetString(body);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Success here means a non-null reply rather than a completed write, so a request that the
    /// instance receives but leaves unanswered is sent again on each retry.
    /// </summary>
    public static string? EnsureRunningAndSendForReply(string json)
    {
        var reply = TrySendForReply(json);
        if (reply is not null)
        {
            return reply;
        }

        LaunchApp();

        for (var i = 0; i < 60; i++)
        {
            Thread.Sleep(250);
            var retried = TrySendForReply(json);
            if (retried is not null)
            {
                return retried;
            }
        }
        return null;
    }

    /// <summary>
    /// Loops because a read can return fewer bytes than asked; a zero-byte read means the peer
    /// closed early.
    /// </summary>
    private static bool ReadExact(Stream stream, byte[] buffer, int count)
    {
        var read = 0;
        while (read < count)
        {
            var n = stream.Read(buffer, read, count - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    private static void LaunchApp()
    {
        try
        {
            // A path from the locator wins; a null from it, or no locator at all, falls back to
            // the current executable.
            var path = AppExecutableLocator?.Invoke() ?? Environment.ProcessPath;
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            // Prefer the detached launcher; fall back to a shell-executed start when it is not initialized or fails.
            if (!(ProcessLauncher.IsInitialized && ProcessLauncher.LaunchDetached(path)))
            {
                // Dispose only releases the Process handle, and the started app keeps running.
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true })?.Dispose();
            }
        }
        catch
        {
            // best effort
        }
    }
}

public static class LengthPrefixedFrame
{
    // Chunked for a peer that declares a large valid length and then never produces the bytes; a single allocation of
    // that size, done before any body byte arrives, is a fatal OutOfMemoryException on the shared UI-thread pipe.
    // Copies only what was read, since the pooled buffer can be longer than the count asked for.
    private const int ChunkBytes = 64 * 1024;

    /// <summary>
    /// For example, a header of 200,000 with maxBytes 1,048,576 passes the check, rents an array of
    /// at least 65,536 bytes and reads in chunks. Null means a short header, a zero or over-cap
    /// length, or a stream that ends early.
    /// </summary>
    public static async Task<string?> ReadAsync(Stream stream, int maxBytes, CancellationToken token)
    {
        var header = new byte[4];
        if (!await ReadExactAsync(stream, header, 4, token).ConfigureAwait(false))
        {
            return null;
        }
        var length = BitConverter.ToUInt32(header, 0);
        if (length == 0 || length > (uint)maxBytes)
        {
            return null;
        }
        var remaining = (int)length;

        var chunkSize = Math.Min(remaining, ChunkBytes);
        var chunk = System.Buffers.ArrayPool<byte>.Shared.Rent(chunkSize);
        using var body = new MemoryStream(Math.Min(remaining, ChunkBytes));
        try
        {
            while (remaining > 0)
            {
                var wanted = Math.Min(remaining, chunk.Length);
                var got = await stream.ReadAsync(chunk.AsMemory(0, wanted), token).ConfigureAwait(false);
                if (got <= 0)
                {
                    return null;
                }
                body.Write(chunk, 0, got);
                remaining -= got;
            }

            // GetBuffer returns the whole backing array, which can be longer than the data, so the
            // decode stops at Length.
            return Encoding.UTF8.GetString(body.GetBuffer(), 0, (int)body.Length);
        }
        finally
        {
            // Runs in finally, so the rented array goes back to the pool even when a read fails or
            // is cancelled.
            System.Buffers.ArrayPool<byte>.Shared.Return(chunk);
        }
    }

    /// <summary>
    /// Writes the same frame as TrySend and applies no size cap, so the reader's maxBytes decides
    /// what is accepted.
    /// </summary>
    public static async Task WriteAsync(Stream stream, string json, CancellationToken token)
    {
        var payload = Encoding.UTF8.GetBytes(json);
        var lengthBytes = BitConverter.GetBytes((uint)payload.Length);
        await stream.WriteAsync(lengthBytes.AsMemory(0, 4), token).ConfigureAwait(false);
        await stream.WriteAsync(payload.AsMemory(0, payload.Length), token).ConfigureAwait(false);
        await stream.FlushAsync(token).ConfigureAwait(false);
    }

    private static async Task<bool> ReadExactAsync(Stream stream, byte[] buffer, int count, CancellationToken token)
    {
        var read = 0;
        while (read < count)
        {
            var n = await stream.ReadAsync(buffer.AsMemory(read, count - read), token).ConfigureAwait(false);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }
}
