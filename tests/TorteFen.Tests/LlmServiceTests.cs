/*
 * Tests the LLM layer against a LocalHttp server standing in for each provider. Configure points
 * every provider at that server with model "m1", and with key "k1" where a key is stored,
 * protected through SecureStore, so only LlmProvider decides the route. The tests cover each
 * provider's request and answer shape, model listing, errors and timeouts, availability rules, and
 * LinkTriage falling back to plain matching when no model answers.
 */
using System.Net;
using System.Text.Json;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services.Llm;
using Xunit;

namespace TorteFen.Tests;

public class LlmServiceTests
{
    /// <summary>
    /// The schema sets additionalProperties to false, and the Gemini case checks that this key is
    /// removed.
    /// </summary>
    private const string Schema = "{\"type\":\"object\",\"properties\":{\"ok\":{\"type\":\"boolean\"}},\"required\":[\"ok\"],\"additionalProperties\":false}";

    /// <summary>
    /// Holds what the fake server saw: path, Authorization, whichever API-key header was sent, and
    /// the body.
    /// </summary>
    private sealed record Seen(string Path, string? Auth, string? ApiKey, JsonElement Body);

    // Each provider's request shape, and its answer shape holding {"ok":true}.
    [Theory]
    [InlineData("OpenAiCompatible", "/v1/chat/completions", "{\"choices\":[{\"message\":{\"role\":\"assistant\",\"content\":\"```json\\n{\\\"ok\\\":true}\\n```\"}}]}")]
    [InlineData("LmStudio", "/v1/chat/completions", "{\"choices\":[{\"message\":{\"content\":\"{\\\"ok\\\":true}\"}}]}")]
    [InlineData("Ollama", "/api/chat", "{\"message\":{\"role\":\"assistant\",\"content\":\"{\\\"ok\\\":true}\"},\"done\":true}")]
    [InlineData("Claude", "/v1/messages", "{\"content\":[{\"type\":\"tool_use\",\"name\":\"reply\",\"input\":{\"ok\":true}}]}")]
    [InlineData("Gemini", "/v1beta/models/m1:generateContent", "{\"candidates\":[{\"content\":{\"parts\":[{\"text\":\"{\\\"ok\\\":true}\"}]}}]}")]
    public async Task Each_provider_sends_its_own_request_shape_and_reads_its_answer(string provider, string path, string answer)
    {
        Seen? seen = null;
        using var server = new LocalHttp(async c =>
        {
            using var body = await JsonDocument.ParseAsync(c.Request.InputStream);
            // Clone keeps the body readable after the JsonDocument is disposed when the callback
            // returns. Claude's x-api-key and Gemini's x-goog-api-key share one field.
            seen = new Seen(c.Request.Url!.AbsolutePath, c.Request.Headers["Authorization"],
                c.Request.Headers["x-api-key"] ?? c.Request.Headers["x-goog-api-key"], body.RootElement.Clone());
            await LocalHttp.WriteAsync(c.Response, answer);
        });
        var llm = new LlmService(Configure(provider, server.Url), () => new HttpClient());

        var reply = await llm.CompleteJsonAsync(new LlmRequest("sys", "Reply with ok.", Schema), CancellationToken.None);

        // Every provider must yield the bare object. That means the OpenAiCompatible answer loses
        // its ```json fence, and Claude's answer is read from the tool_use input. Spaces are
        // stripped so formatting does not matter.
        Assert.Equal("{\"ok\":true}", reply.Replace(" ", ""));
        Assert.Equal(path, seen!.Path);
        var body = seen.Body;
        switch (provider)
        {
            case "OpenAiCompatible" or "LmStudio":
                Assert.Equal("m1", body.GetProperty("model").GetString());
                Assert.Equal("json_schema", body.GetProperty("response_format").GetProperty("type").GetString());
                Assert.True(body.GetProperty("response_format").GetProperty("json_schema").GetProperty("schema").TryGetProperty("properties", out _));
                // The user prompt is expected as the second message.
                Assert.Equal("user", body.GetProperty("messages")[1].GetProperty("role").GetString());
                // Only OpenAiCompatible sends a bearer key, because LmStudio is configured with no
                // key.
                Assert.Equal(provider == "OpenAiCompatible" ? "Bearer k1" : null, seen.Auth);
                break;
            case "Ollama":
                Assert.False(body.GetProperty("stream").GetBoolean());
                Assert.Equal("object", body.GetProperty("format").GetProperty("type").GetString());
                break;
            case "Claude":
                Assert.Equal("k1", seen.ApiKey);
                // Claude is forced to call the "reply" tool, the same name its answer's tool_use
                // block carries.
                Assert.Equal("reply", body.GetProperty("tool_choice").GetProperty("name").GetString());
                // StartsWith leaves room for text added after the system prompt.
                Assert.StartsWith("sys", body.GetProperty("system").GetString());
                break;
            case "Gemini":
                Assert.Equal("k1", seen.ApiKey);
                var schema = body.GetProperty("generationConfig").GetProperty("responseSchema");
                // Gemini gets the schema without additionalProperties.
                Assert.False(schema.TryGetProperty("additionalProperties", out _));
                break;
        }
    }

    [Theory]
    [InlineData("OpenAiCompatible", "/v1/models", "{\"data\":[{\"id\":\"b\"},{\"id\":\"a\"}]}")]
    [InlineData("Ollama", "/api/tags", "{\"models\":[{\"name\":\"b\"},{\"name\":\"a\"}]}")]
    [InlineData("Claude", "/v1/models", "{\"data\":[{\"id\":\"b\"},{\"id\":\"a\"}]}")]
    [InlineData("Gemini", "/v1beta/models", "{\"models\":[{\"name\":\"models/b\",\"supportedGenerationMethods\":[\"generateContent\"]},{\"name\":\"models/a\",\"supportedGenerationMethods\":[\"generateContent\"]},{\"name\":\"models/e\",\"supportedGenerationMethods\":[\"embedContent\"]}]}")]
    public async Task Model_lists_are_read_from_each_providers_list(string provider, string path, string answer)
    {
        string? seenPath = null;
        using var server = new LocalHttp(async c =>
        {
            seenPath = c.Request.Url!.AbsolutePath;
            await LocalHttp.WriteAsync(c.Response, answer);
        });

        var models = await ModelCatalog.ListAsync(provider, server.Url, "k1", incognito: true);

        Assert.Equal(path, seenPath);
        // Names come back sorted from the server's b-then-a order. For Gemini the "models/" prefix
        // is stripped, and model "e", which only supports embedContent, is dropped.
        Assert.Equal(["a", "b"], models);
    }

    [Fact]
    public async Task A_refusal_carries_the_services_message_and_a_silent_server_times_out()
    {
        // The 401 keeps its status code, and the error message from the JSON body goes into the
        // exception message.
        using var refusing = new LocalHttp(c => LocalHttp.WriteAsync(c.Response, "{\"error\":{\"message\":\"bad key\"}}", 401));
        var refused = await Assert.ThrowsAsync<HttpRequestException>(() =>
            new LlmService(Configure("OpenAiCompatible", refusing.Url), () => new HttpClient())
                .CompleteJsonAsync(new LlmRequest("s", "u", Schema), CancellationToken.None));
        Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        Assert.Contains("bad key", refused.Message);

        using var silent = new LocalHttp(_ => Task.Delay(5000));
        var old = LlmService.RequestTimeout;
        // RequestTimeout is static and shared by every LlmService. It is restored in finally so
        // other tests keep the normal value.
        LlmService.RequestTimeout = TimeSpan.FromMilliseconds(300);
        try
        {
            // The server stays silent for 5 seconds, so the 300 ms limit fires first and surfaces
            // as TimeoutException.
            await Assert.ThrowsAsync<TimeoutException>(() =>
                new LlmService(Configure("Ollama", silent.Url), () => new HttpClient())
                    .CompleteJsonAsync(new LlmRequest("s", "u", Schema), CancellationToken.None));
        }
        finally
        {
            LlmService.RequestTimeout = old;
        }
    }

    [Fact]
    public async Task Ai_off_or_unset_is_not_available_and_refuses()
    {
        var settings = Configure("OpenAiCompatible", "http://127.0.0.1:9");
        // Nothing listens on port 9, yet IsAvailable is true, so availability is judged from
        // settings alone.
        Assert.True(new LlmService(settings, () => new HttpClient()).IsAvailable);
        settings.OpenAiModel = "";
        Assert.False(new LlmService(settings, () => new HttpClient()).IsAvailable);
        // With AI switched off, a completion call throws InvalidOperationException instead of
        // sending anything.
        settings.AiEnabled = false;
        await Assert.ThrowsAsync<InvalidOperationException>(() =>
            new LlmService(settings, () => new HttpClient()).CompleteJsonAsync(new LlmRequest("s", "u", Schema), CancellationToken.None));
        // The "OperatingSystem" provider reports not available with these settings.
        Assert.False(new LlmService(new AppSettings { AiEnabled = true, LlmProvider = "OperatingSystem" }, () => new HttpClient()).IsAvailable);
    }

    [Fact]
    public async Task Grabbing_links_reads_the_models_list_and_falls_back_to_matching()
    {
        using var server = new LocalHttp(c => LocalHttp.WriteAsync(c.Response,
            "{\"choices\":[{\"message\":{\"content\":\"{\\\"links\\\":[\\\"https://a.example/x.zip\\\",\\\"not a link\\\"]}\"}}]}"));
        // The text holds a defanged URL and a plain https URL that ends with a sentence period.
        var text = "see hxxps://a.example[.]com/x.zip or https://b.example/y.iso.";

        // The model's list is filtered, so "not a link" is dropped and only the real URL is kept.
        var withAi = await new LinkTriage(new LlmService(Configure("OpenAiCompatible", server.Url), () => new HttpClient())).ExtractAsync(text);
        // Nothing answers on port 9, so LinkTriage falls back to pattern matching. It finds the
        // plain URL without its trailing period and skips the defanged one.
        var down = await new LinkTriage(new LlmService(Configure("OpenAiCompatible", "http://127.0.0.1:9"), () => new HttpClient())).ExtractAsync(text);

        Assert.Equal(["https://a.example/x.zip"], withAi);
        Assert.Equal(["https://b.example/y.iso"], down);
    }

    private static AppSettings Configure(string provider, string url) => new()
    {
        AiEnabled = true,
        LlmProvider = provider,
        OpenAiEndpoint = url, OpenAiModel = "m1", OpenAiApiKey = SecureStore.ProtectString("k1"),
        LmStudioEndpoint = url, LmStudioModel = "m1",
        OllamaEndpoint = url, OllamaModel = "m1",
        ClaudeEndpoint = url, ClaudeModel = "m1", ClaudeApiKey = SecureStore.ProtectString("k1"),
        GeminiEndpoint = url, GeminiModel = "m1", GeminiApiKey = SecureStore.ProtectString("k1"),
    };
}
