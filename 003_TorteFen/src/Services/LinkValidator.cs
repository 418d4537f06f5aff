using TorteFen.Models;

namespace TorteFen.Services;

// SKELETON (issue 5 replaces it)
public sealed class LinkValidator(AppSettings settings, Llm.LlmService llm, Func<HttpClient> http)
{
}
