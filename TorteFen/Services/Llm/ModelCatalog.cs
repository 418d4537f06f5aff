using System.Text.Json;
using Microsoft.Extensions.Logging;
using TorteFen.Helpers;

namespace TorteFen.Services.Llm;

/// <summary>The models a provider offers, asked from its API (Settings' "connect").</summary>
public static class ModelCatalog
{
    private static readonly HttpClient Client = new() { Timeout = TimeSpan.FromSeconds(15) };

    /// <summary>Whether the provider has a model list to ask for ("Off" and the system's model have none).</summary>
    public static bool CanList(string provider) => LlmProtocol.CanList(provider);

    /// <summary>
    /// The provider's model names at the endpoint. Throws HttpRequestException when the service
    /// refuses or cannot be reached, InvalidOperationException for a provider without a list, a bad
    /// endpoint or an answer of another shape, and OperationCanceledException after 15 s. In
    /// incognito nothing about the request is written to the log.
    /// </summary>
    public static async Task<IReadOnlyList<string>> ListAsync(string provider, string endpoint, string? key, bool incognito)
    {
        if (!CanList(provider))
            throw new InvalidOperationException(Loc.Get("Ai_OsUnsupported"));
        try
        {
            var models = await LlmProtocol.ListModelsAsync(Client, provider, endpoint, key, CancellationToken.None).ConfigureAwait(false);
            if (!incognito)
                Log.For("llm").LogInformation("{Provider} lists {Count} models", provider, models.Count);
            return models;
        }
        catch (Exception ex) when (ex is JsonException or KeyNotFoundException or IndexOutOfRangeException)
        {
            throw new InvalidOperationException(Loc.Get("Ai_BadReply"), ex);
        }
        catch (Exception ex) when (!incognito && ex is HttpRequestException or InvalidOperationException or OperationCanceledException)
        {
            Log.For("llm").LogWarning("{Provider} model list failed: {Error}", provider, ex.Message);
            throw;
        }
    }
}
