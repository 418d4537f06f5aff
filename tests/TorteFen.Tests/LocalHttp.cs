/*
 * Runs a loopback HTTP server for tests. The constructor picks a port, starts the listener and
 * spins a background accept loop. That loop hands each request to the handler on its own task and
 * closes the response afterwards, even when the handler throws. Dispose closes the listener, which
 * ends the loop.
 */
using System.Net;
using System.Net.Sockets;

namespace TorteFen.Tests;

/// <summary>An HttpListener on a free 127.0.0.1 port that answers with the given handler.</summary>
public sealed class LocalHttp : IDisposable
{
    private readonly HttpListener _listener = new();

    public LocalHttp(Func<HttpListenerContext, Task> handle)
    {
        // Binding to port 0 lets the operating system choose a free port. The probe is stopped at
        // once so the HttpListener can take the same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
        _listener.Start();
        _ = Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once the listener is closed, and returning here is how
                // Dispose stops the accept loop.
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(async () =>
                {
                    try { await handle(context); }
                    finally { try { context.Response.Close(); } catch (Exception) { } }
                });
            }
        });
    }

    public int Port { get; }

    public string Url => $"http://127.0.0.1:{Port}";

    public static async Task WriteAsync(HttpListenerResponse response, string json, int status = 200)
    {
        var bytes = System.Text.Encoding.UTF8.GetBytes(json);
        response.StatusCode = status;
        response.ContentType = "application/json";
        await response.OutputStream.WriteAsync(bytes);
    }

    public void Dispose() => _listener.Close();
}
