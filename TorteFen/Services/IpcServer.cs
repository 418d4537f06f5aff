using System.IO.Pipes;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// The running instance's end of <see cref="Ipc"/>: listens on <see cref="Ipc.PipeName"/>, reads one
/// <see cref="LengthPrefixedFrame"/> per client and hands it to the app. An agent request is refused
/// here unless <see cref="AgentAuthorization"/> allows it; a non-null answer from the handler is the reply.
/// </summary>
public sealed class IpcServer : IDisposable
{
    private const int MaxFrameBytes = 1024 * 1024;
    private readonly Func<string, IpcMessage?, Task<string?>> _handle;
    private readonly CancellationTokenSource _cts = new();

    /// <param name="handle">Gets the raw text and, unless it is one of the bare Ipc messages, the parsed message.</param>
    public IpcServer(Func<string, IpcMessage?, Task<string?>> handle) => _handle = handle;

    public void Start() => _ = ListenAsync(_cts.Token);

    private static NamedPipeServerStream Listen() => new(Ipc.PipeName, PipeDirection.InOut,
        NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeAccess.Options);

    private async Task ListenAsync(CancellationToken token)
    {
        var listener = Listen();
        while (!token.IsCancellationRequested)
        {
            try
            {
                await listener.WaitForConnectionAsync(token).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                listener.Dispose();
                if (token.IsCancellationRequested) return;
                Log.For("ipc").LogWarning("listen failed: {Error}", ex.Message);
                listener = Listen();
                continue;
            }
            // The next listener opens before this client is handled, so a queued client is never dropped.
            var client = listener;
            listener = Listen();
            _ = ServeAsync(client, token);
        }
        listener.Dispose();
    }

    private async Task ServeAsync(NamedPipeServerStream client, CancellationToken token)
    {
        using (client)
        {
            try
            {
                var text = await LengthPrefixedFrame.ReadAsync(client, MaxFrameBytes, token).ConfigureAwait(false);
                if (text is null) return;
                var reply = await ReplyAsync(text).ConfigureAwait(false);
                if (reply is not null) await LengthPrefixedFrame.WriteAsync(client, reply, token).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.For("ipc").LogWarning("client failed: {Error}", ex.Message);
            }
        }
    }

    private Task<string?> ReplyAsync(string text)
    {
        IpcMessage? message = null;
        if (text is not (Ipc.ActivateMessage or Ipc.AddMessage or Ipc.QuitMessage or Ipc.PasteMessage))
        {
            try { message = JsonSerializer.Deserialize(text, IpcJson.Default.IpcMessage); }
            catch (JsonException) { return Task.FromResult<string?>(null); }
        }
        if (message?.Agent is not null && !AgentAuthorization.IsEnabled())
        {
            return Task.FromResult<string?>(JsonSerializer.Serialize(AgentReply.Failed("agent control disabled"), IpcJson.Default.AgentReply));
        }
        return _handle(text, message);
    }

    public void Dispose() => _cts.Cancel();
}
