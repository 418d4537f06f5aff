using Microsoft.Extensions.Logging;
using TorteFen.Helpers;

namespace TorteFen.Services.Llm;

/// <summary>Proposes a clear file name for a download ("smart rename").</summary>
public sealed class NameSuggester
{
    private static readonly string Schema = LlmService.Schema(("name", "The new file name, with the file's extension"));
    private readonly LlmService _llm;

    public NameSuggester(LlmService llm) => _llm = llm;

    /// <summary>
    /// A cleaned-up name that keeps the file's extension, or null when the model offers nothing
    /// new or cannot be reached.
    /// </summary>
    public async Task<string?> SuggestAsync(string file, string? url)
    {
        try
        {
            var answer = await _llm.AskAsync(new LlmRequest(
                "You rename downloaded files. Suggest a short, human-readable file name that says what the file is: " +
                "words separated by spaces or hyphens, no tracking codes, hashes or site names, same language as the original, same extension.",
                $"File name: {file}\nDownload URL: {url}", Schema), default);
            if (LlmService.Text(answer, "name") is not { } name)
                return null;
            name = Sanitize(Path.GetFileName(name.Replace('\\', '/')));
            var extension = Path.GetExtension(file);
            if (extension.Length > 0 && !name.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                name += extension;
            return name.Length == 0 || name == extension || name == file ? null : name;
        }
        catch (Exception ex)
        {
            Log.For("llm").LogWarning("name suggestion failed: {Error}", ex.Message);
            return null;
        }
    }

    /// <summary>Drops characters no file system takes in a name, and leading or trailing dots and spaces.</summary>
    internal static string Sanitize(string name)
    {
        var invalid = Path.GetInvalidFileNameChars().Concat("<>:\"/\\|?*").ToHashSet();
        return new string(name.Where(c => !invalid.Contains(c) && !char.IsControl(c)).ToArray()).Trim().Trim('.').Trim();
    }
}
