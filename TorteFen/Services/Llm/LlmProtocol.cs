/*
 * Builds the HTTP requests that ask each supported provider for one JSON answer shaped by a
 * schema, and the requests that list its models. LlmEndpoint turns the settings into a provider
 * name, URL, plain key and model and judges whether enough is set to send. CompleteAsync and
 * ListModelsAsync both run the endpoint through BaseUrl, which validates and normalizes it, then
 * pick the provider's auth header helper and go through SendAsync, which returns the parsed body
 * or throws with the service's own error text. ExtractJson is a separate helper that digs the JSON
 * out of a model's reply text.
 */
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Services.Llm;

/// <summary>One configured provider: its name (an <see cref="AppSettings.LlmProvider"/> value),
/// the base URL of its API, the plain key and the model.</summary>
internal sealed record LlmEndpoint(string Provider, string Url, string? Key, string Model)
{
    /// <summary>The provider chosen in the settings with its own endpoint, key and model; null for "Off" or an unknown name.</summary>
    public static LlmEndpoint? FromSettings(AppSettings s) => s.LlmProvider switch
    {
        "Claude" => new("Claude", s.ClaudeEndpoint, SecureStore.UnprotectString(s.ClaudeApiKey), s.ClaudeModel),
        "OpenAiCompatible" => new("OpenAiCompatible", s.OpenAiEndpoint, SecureStore.UnprotectString(s.OpenAiApiKey), s.OpenAiModel),
        "Ollama" => new("Ollama", s.OllamaEndpoint, null, s.OllamaModel),
        "LmStudio" => new("LmStudio", s.LmStudioEndpoint, null, s.LmStudioModel),
        "Gemini" => new("Gemini", s.GeminiEndpoint, SecureStore.UnprotectString(s.GeminiApiKey), s.GeminiModel),
        "OperatingSystem" => new("OperatingSystem", string.Empty, null, string.Empty),
        _ => null,
    };

    /// <summary>Enough is set to send a request: endpoint and model, and a key where the service needs one.</summary>
    public bool IsComplete => Provider == "OperatingSystem"
        ? OnDeviceModel.State == OnDeviceModelState.Ready
        : Url.Trim().Length > 0 && Model.Trim().Length > 0
          && (Provider is not ("Claude" or "Gemini") || !string.IsNullOrEmpty(Key));
}

/// <summary>
/// The HTTP shapes of the providers: OpenAI-compatible chat completions (also LM Studio),
/// Ollama's chat API, Anthropic's messages API and Gemini's generateContent, plus each one's
/// model list.
/// </summary>
internal static class LlmProtocol
{
    /// <summary>Providers whose models can be listed over HTTP.</summary>
    public static bool CanList(string provider) =>
        provider is "Claude" or "OpenAiCompatible" or "Ollama" or "LmStudio" or "Gemini";

    /// <summary>The model's answer text for the request (expected to be JSON).</summary>
    public static async Task<string> CompleteAsync(HttpClient client, LlmEndpoint endpoint, LlmRequest request, CancellationToken ct)
    {
        // Parsed once and attached to at most one request body, since a JsonNode can belong to
        // only one parent; a schema text of the JSON literal null gives an empty object, and
        // invalid schema text throws here before anything is sent.
        var schema = JsonNode.Parse(request.JsonSchema) ?? new JsonObject();
        // The schema also goes into the instructions, for servers that ignore the structured-output field.
        var system = request.System + "\nAnswer with one JSON object that matches this JSON schema: " + request.JsonSchema;
        // BaseUrl runs first, so a missing or non-http endpoint throws before any body is built.
        var baseUrl = BaseUrl(endpoint.Provider, endpoint.Url);
        JsonObject body;
        HttpRequestMessage message;
        // A provider with no HTTP shape here, such as "OperatingSystem", falls to the default case
        // and throws.
        switch (endpoint.Provider)
        {
            case "Claude":
                // Unlike the other providers, max_tokens is always sent here, falling back to 1024
                // when the request sets no limit.
                body = new JsonObject
                {
                    ["model"] = endpoint.Model,
                    ["max_tokens"] = request.MaxTokens ?? 1024,
                    ["system"] = system,
                    ["messages"] = new JsonArray(Message("user", request.User)),
                    // A forced tool call makes the answer the tool's input, shaped by the schema.
                    ["tools"] = new JsonArray(new JsonObject { ["name"] = "reply", ["description"] = "The answer.", ["input_schema"] = schema }),
                    ["tool_choice"] = new JsonObject { ["type"] = "tool", ["name"] = "reply" },
                };
                message = Post(baseUrl + "/v1/messages", body);
                AddAnthropicHeaders(message, endpoint.Key);
                // ClaudeText prefers the forced tool call's input, so the answer is the
                // schema-shaped object itself.
                return ClaudeText(await SendAsync(client, message, ct));
            case "Gemini":
                // The schema goes through GeminiSchema, which removes the keys Gemini's dialect
                // does not accept.
                var config = new JsonObject { ["responseMimeType"] = "application/json", ["responseSchema"] = GeminiSchema(schema) };
                if (request.MaxTokens is { } max)
                    config["maxOutputTokens"] = max;
                body = new JsonObject
                {
                    ["systemInstruction"] = new JsonObject { ["parts"] = new JsonArray(new JsonObject { ["text"] = system }) },
                    ["contents"] = new JsonArray(new JsonObject
                    {
                        ["role"] = "user",
                        ["parts"] = new JsonArray(new JsonObject { ["text"] = request.User }),
                    }),
                    ["generationConfig"] = config,
                };
                // The model name is escaped because it sits in the URL path rather than in the
                // body.
                message = Post($"{baseUrl}/v1beta/models/{Uri.EscapeDataString(endpoint.Model)}:generateContent", body);
                AddGeminiKey(message, endpoint.Key);
                // Only the first candidate is read; a reply without candidates, content or parts
                // throws from these lookups rather than with a localized message.
                var parts = (await SendAsync(client, message, ct)).GetProperty("candidates")[0].GetProperty("content").GetProperty("parts");
                // The text of every part is joined; parts without text add nothing.
                return string.Concat(parts.EnumerateArray().Select(p => p.TryGetProperty("text", out var t) ? t.GetString() : null));
            case "Ollama":
                // stream false makes the whole answer arrive as one JSON object, and format
                // carries the schema.
                body = new JsonObject
                {
                    ["model"] = endpoint.Model,
                    ["stream"] = false,
                    ["format"] = schema,
                    ["messages"] = new JsonArray(Message("system", system), Message("user", request.User)),
                };
                // The token limit goes under options as num_predict, and only when the request
                // sets one.
                if (request.MaxTokens is { } limit)
                    body["options"] = new JsonObject { ["num_predict"] = limit };
                message = Post(baseUrl + "/api/chat", body);
                // A null content becomes an empty string instead of throwing.
                return (await SendAsync(client, message, ct)).GetProperty("message").GetProperty("content").GetString() ?? string.Empty;
            // LM Studio speaks the same chat-completions shape as any OpenAI-compatible server.
            case "OpenAiCompatible" or "LmStudio":
                body = new JsonObject
                {
                    ["model"] = endpoint.Model,
                    ["messages"] = new JsonArray(Message("system", system), Message("user", request.User)),
                    ["response_format"] = new JsonObject
                    {
                        ["type"] = "json_schema",
                        ["json_schema"] = new JsonObject { ["name"] = "reply", ["strict"] = true, ["schema"] = schema },
                    },
                };
                if (request.MaxTokens is { } tokens)
                    body["max_tokens"] = tokens;
                message = Post(baseUrl + "/chat/completions", body);
                AddBearer(message, endpoint.Key);
                // Only the first choice is read; a missing or non-string content throws
                // Ai_BadReply.
                var reply = (await SendAsync(client, message, ct)).GetProperty("choices")[0].GetProperty("message");
                return reply.TryGetProperty("content", out var content) && content.ValueKind == JsonValueKind.String
                    ? content.GetString()!
                    : throw new InvalidOperationException(Loc.Get("Ai_BadReply"));
            default:
                throw new InvalidOperationException(Loc.Get("Diag_NeedAi"));
        }
    }

    /// <summary>The model names the provider offers, sorted.</summary>
    public static async Task<IReadOnlyList<string>> ListModelsAsync(HttpClient client, string provider, string endpoint, string? key, CancellationToken ct)
    {
        var baseUrl = BaseUrl(provider, endpoint);
        // The page-size and limit parameters ask for up to 1000 models in one response; no further
        // pages are requested.
        var message = new HttpRequestMessage(HttpMethod.Get, provider switch
        {
            "Claude" => baseUrl + "/v1/models?limit=1000",
            "Gemini" => baseUrl + "/v1beta/models?pageSize=1000",
            "Ollama" => baseUrl + "/api/tags",
            _ => baseUrl + "/models",
        });
        // The same header helpers as CompleteAsync; for Ollama and LM Studio AddBearer adds
        // nothing when no key is set.
        if (provider == "Claude")
            AddAnthropicHeaders(message, key);
        else if (provider == "Gemini")
            AddGeminiKey(message, key);
        else
            AddBearer(message, key);
        var root = await SendAsync(client, message, ct);
        // Ollama lists under models[].name, Gemini under models[].name with a prefix, and the rest
        // under data[].id.
        IEnumerable<string?> names = provider switch
        {
            "Ollama" => root.GetProperty("models").EnumerateArray().Select(m => m.GetProperty("name").GetString()),
            // Only models that can answer a generateContent call; names come as "models/<id>".
            "Gemini" => root.GetProperty("models").EnumerateArray()
                .Where(m => m.TryGetProperty("supportedGenerationMethods", out var methods)
                    && methods.EnumerateArray().Any(x => x.GetString() == "generateContent"))
                .Select(m => m.GetProperty("name").GetString()?.Replace("models/", string.Empty, StringComparison.Ordinal)),
            _ => root.GetProperty("data").EnumerateArray().Select(m => m.GetProperty("id").GetString()),
        };
        // Blank names are dropped, duplicates removed, and the rest sorted ignoring case: ["b",
        // "A", "b"] gives ["A", "b"].
        return names.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n!).Distinct().Order(StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>
    /// The API root without a trailing slash. OpenAI-compatible servers get "/v1" when the URL
    /// has no path; Anthropic and Gemini roots drop a version segment typed into the URL.
    /// </summary>
    internal static string BaseUrl(string provider, string endpoint)
    {
        var url = (endpoint ?? string.Empty).Trim().TrimEnd('/');
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || uri.Scheme is not ("http" or "https"))
            throw new InvalidOperationException(Loc.Get("Ai_BadEndpoint"));
        return provider switch
        {
            "OpenAiCompatible" or "LmStudio" => url.EndsWith("/chat/completions", StringComparison.OrdinalIgnoreCase) ? url[..^"/chat/completions".Length]
                : uri.AbsolutePath == "/" ? url + "/v1" : url,
            "Claude" when url.EndsWith("/v1", StringComparison.OrdinalIgnoreCase) => url[..^3],
            "Gemini" when url.EndsWith("/v1beta", StringComparison.OrdinalIgnoreCase) => url[..^7],
            _ => url,
        };
    }

    /// <summary>The JSON object in a reply, without code fences or text around it.</summary>
    internal static string ExtractJson(string text)
    {
        var trimmed = (text ?? string.Empty).Trim();
        // Tried in order: the whole text, then the span from the first "{" to the last "}", then
        // the same for brackets; for "```json {\"a\":1} ```" the whole text fails and the brace
        // span {"a":1} is returned.
        foreach (var candidate in new[] { trimmed, Between(trimmed, '{', '}'), Between(trimmed, '[', ']') })
        {
            // A span is empty when its characters are missing or out of order, and is skipped.
            if (candidate.Length == 0)
                continue;
            try
            {
                // Parsed only to check it; the first candidate that parses as any JSON value wins.
                using var _ = JsonDocument.Parse(candidate);
                return candidate;
            }
            catch (JsonException)
            {
            }
        }
        // Reached only when no candidate parses.
        throw new InvalidOperationException(Loc.Get("Ai_BadReply"));
    }

    private static string Between(string text, char open, char close)
    {
        int start = text.IndexOf(open), end = text.LastIndexOf(close);
        // Needs the opening character before the closing one: "x } y {" gives an empty string.
        return start >= 0 && end > start ? text[start..(end + 1)] : string.Empty;
    }

    private static JsonObject Message(string role, string content) => new() { ["role"] = role, ["content"] = content };

    private static HttpRequestMessage Post(string url, JsonObject body) => new(HttpMethod.Post, url)
    {
        Content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json"),
    };

    /// <summary>
    /// No header when the key is empty, so keyless local servers get a plain request.
    /// </summary>
    private static void AddBearer(HttpRequestMessage message, string? key)
    {
        if (!string.IsNullOrEmpty(key))
            message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", key);
    }

    private static void AddAnthropicHeaders(HttpRequestMessage message, string? key)
    {
        // The version header is sent on every Anthropic request, with or without a key.
        message.Headers.Add("anthropic-version", "2023-06-01");
        if (!string.IsNullOrEmpty(key))
            message.Headers.Add("x-api-key", key);
    }

    private static void AddGeminiKey(HttpRequestMessage message, string? key)
    {
        if (!string.IsNullOrEmpty(key))
            message.Headers.Add("x-goog-api-key", key);
    }

    /// <summary>The tool input of a forced tool call, or the reply's text blocks.</summary>
    private static string ClaudeText(JsonElement root)
    {
        // Materialized because the blocks are walked twice: once for a tool call and once for
        // text.
        var blocks = root.GetProperty("content").EnumerateArray().ToList();
        foreach (var block in blocks)
            if (block.GetProperty("type").GetString() == "tool_use")
                return block.GetProperty("input").GetRawText();
        // Without a tool_use block, the text of all blocks is joined; blocks without text add
        // nothing.
        return string.Concat(blocks.Select(b => b.TryGetProperty("text", out var t) ? t.GetString() : null));
    }

    /// <summary>Gemini's schema dialect has no additionalProperties or $schema.</summary>
    private static JsonNode GeminiSchema(JsonNode schema)
    {
        // Cloned so the parsed schema passed in keeps its keys.
        var copy = schema.DeepClone();
        Strip(copy);
        return copy;

        static void Strip(JsonNode? node)
        {
            if (node is JsonObject obj)
            {
                obj.Remove("additionalProperties");
                obj.Remove("$schema");
                // Walks a snapshot of the properties and strips every nested object and array, so
                // the keys go at any depth.
                foreach (var (_, child) in obj.ToList())
                    Strip(child);
            }
            else if (node is JsonArray array)
            {
                foreach (var child in array)
                    Strip(child);
            }
        }
    }

    /// <summary>
    /// Sends and parses the JSON answer. A refused request throws HttpRequestException with the
    /// status and the service's own error message; an answer that is not JSON throws
    /// InvalidOperationException.
    /// </summary>
    private static async Task<JsonElement> SendAsync(HttpClient client, HttpRequestMessage message, CancellationToken ct)
    {
        // The request is disposed together with the response once the body is read.
        using (message)
        using (var response = await client.SendAsync(message, HttpCompletionOption.ResponseContentRead, ct).ConfigureAwait(false))
        {
            // The body is read before the status check so a refused request can quote it.
            var text = await response.Content.ReadAsStringAsync(ct).ConfigureAwait(false);
            // For a 401 with body {"error":{"message":"bad key"}} the message is "401
            // Unauthorized: bad key"; an empty error text leaves "401 Unauthorized" after the
            // trailing ": " is trimmed.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {ErrorText(text)}".TrimEnd(' ', ':'), null, response.StatusCode);
            try
            {
                using var doc = JsonDocument.Parse(text);
                // Cloned because the element must outlive the document disposed at the end of this
                // block.
                return doc.RootElement.Clone();
            }
            catch (JsonException)
            {
                throw new InvalidOperationException(Loc.Get("Ai_BadReply"));
            }
        }
    }

    /// <summary>The message of an error body: {"error":{"message":…}}, {"error":"…"} or the text itself.</summary>
    private static string ErrorText(string body)
    {
        try
        {
            using var doc = JsonDocument.Parse(body);
            // Only an object root with an error property is read; any other JSON, or text that is
            // not JSON, falls through to the raw body.
            if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("error", out var error))
                return error.ValueKind == JsonValueKind.String ? error.GetString()!
                    : error.TryGetProperty("message", out var m) ? m.GetString() ?? string.Empty : error.GetRawText();
        }
        catch (JsonException)
        {
        }
        // A raw body longer than 300 characters is cut to its first 300.
        return body.Length > 300 ? body[..300] : body;
    }
}
