using System.Text.Json;
using TorteFen.Models;
using TorteFen.Services;

namespace TorteFen;

/// <summary>
/// The native-messaging host that the browser manifests point at: a browser starts this binary
/// (Chromium passes the extension origin, Firefox the manifest path and the extension id), writes
/// length-prefixed JSON messages with the <see cref="IpcMessage"/> fields on stdin, and reads one
/// answer per message on stdout. Each URL is handed to the running instance, which is started if need be;
/// for a download the answer is the instance's reply, whether it was added.
/// </summary>
internal static class NativeMessagingHost
{
    private const int MaxMessageBytes = 1024 * 1024;

    public static bool IsBrowserLaunch(string[] args) => Array.Exists(args, a =>
        a.StartsWith("chrome-extension://", StringComparison.OrdinalIgnoreCase) || a == BrowserExtensionIds.Firefox);

    public static async Task RunAsync(Stream input, Stream output)
    {
        while (await LengthPrefixedFrame.ReadAsync(input, MaxMessageBytes, CancellationToken.None) is { } json)
        {
            var ok = Forward(json);
            await LengthPrefixedFrame.WriteAsync(output, ok ? "{\"ok\":true}" : "{\"ok\":false}", CancellationToken.None);
        }
    }

    private static bool Forward(string json)
    {
        IpcMessage? message;
        try { message = JsonSerializer.Deserialize(json, IpcJson.Default.IpcMessage); }
        catch (JsonException) { return false; }
        if (string.IsNullOrWhiteSpace(message?.Url) && string.IsNullOrWhiteSpace(message?.AddUrl)) return false;
        var browser = !string.IsNullOrWhiteSpace(message.Url);
        var forward = JsonSerializer.Serialize(new IpcMessage { Url = message.Url, AddUrl = message.AddUrl, Browser = browser }, IpcJson.Default.IpcMessage);
        return browser ? Ipc.EnsureRunningAndSendForReply(forward) == "{\"ok\":true}" : Ipc.EnsureRunningAndSend(forward);
    }
}
