using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using TorteFen.Helpers;

namespace TorteFen.Services.Llm;

/// <summary>
/// Pulls download links out of pasted text ("grab links"): with AI the model reads the text,
/// which also finds links written in pieces or defanged ("hxxp", "[.]"); without it, a pattern match.
/// </summary>
public sealed partial class LinkTriage
{
    private const int MaxChars = 16000;
    private static readonly string Schema = LlmService.Schema(
        ("links[]", "Every download link in the text as an absolute URL, in order of appearance"));
    private readonly LlmService _llm;

    public LinkTriage(LlmService llm) => _llm = llm;

    public bool AiAvailable => _llm.IsAvailable;

    /// <summary>
    /// The distinct http(s), ftp(s) and magnet links in the text. When the model cannot be
    /// reached, the pattern match answers instead.
    /// </summary>
    public async Task<IEnumerable<string>> ExtractAsync(string text)
    {
        if (!AiAvailable || string.IsNullOrWhiteSpace(text))
            return Match(text);
        try
        {
            var answer = await _llm.AskAsync(new LlmRequest(
                "You extract download links from pasted text (web pages, chat logs, e-mails). Return every link to a file " +
                "or a magnet link, repaired into an absolute URL when written in pieces or defanged. Leave out links that " +
                "are plainly not downloads, such as navigation or social pages.",
                text.Length > MaxChars ? text[..MaxChars] : text, Schema), default);
            return LlmService.Strings(answer, "links").Where(IsLink).Distinct(StringComparer.Ordinal).ToList();
        }
        catch (Exception ex)
        {
            Log.For("llm").LogWarning("link extraction fell back to matching: {Error}", ex.Message);
            return Match(text);
        }
    }

    /// <summary>The links written out in full in the text, without trailing punctuation.</summary>
    internal static List<string> Match(string? text) =>
        LinkPattern().Matches(text ?? string.Empty)
            .Select(m => m.Value.TrimEnd('.', ',', ';', ':', '!', '?', '\'', '"'))
            .Where(IsLink)
            .Distinct(StringComparer.Ordinal)
            .ToList();

    private static bool IsLink(string url) =>
        url.StartsWith("magnet:?", StringComparison.OrdinalIgnoreCase)
        || (Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https" or "ftp" or "ftps" && uri.Host.Length > 0);

    [GeneratedRegex(@"(?:(?:https?|ftps?)://|magnet:\?)[^\s""'<>(){}\[\]]+", RegexOptions.IgnoreCase)]
    private static partial Regex LinkPattern();
}
