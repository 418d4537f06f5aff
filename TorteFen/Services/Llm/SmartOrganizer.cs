using Microsoft.Extensions.Logging;
using TorteFen.Helpers;

namespace TorteFen.Services.Llm;

/// <summary>Proposes the subfolder of the download folder a finished file belongs in.</summary>
public sealed class SmartOrganizer
{
    private static readonly string Schema = LlmService.Schema(
        ("folder", "The subfolder path, relative to the download folder, with / between levels"));
    private readonly LlmService _llm;

    public SmartOrganizer(LlmService llm) => _llm = llm;

    /// <summary>
    /// A relative folder path of at most three levels, preferring one of the existing folders;
    /// null when the model offers none or cannot be reached.
    /// </summary>
    public async Task<string?> SuggestFolderAsync(string file, List<string> tags, IReadOnlyList<string> existing, string? excerpt, CancellationToken ct)
    {
        var user = $"File name: {file}\n";
        if (tags.Count > 0)
            user += "Tags: " + string.Join(", ", tags) + "\n";
        if (existing.Count > 0)
            user += "Existing folders:\n" + string.Join("\n", existing.Select(f => "- " + f)) + "\n";
        if (!string.IsNullOrWhiteSpace(excerpt))
            user += "\nStart of the file:\n" + excerpt;
        try
        {
            var answer = await _llm.AskAsync(new LlmRequest(
                "You file downloads into subfolders of the download folder. Pick the existing folder the file fits best; " +
                "only when none fits, name a new one by topic or kind (one to three levels, short names).",
                user, Schema), ct);
            return CleanPath(LlmService.Text(answer, "folder"));
        }
        catch (Exception ex) when (!ct.IsCancellationRequested)
        {
            Log.For("llm").LogWarning("folder suggestion failed: {Error}", ex.Message);
            return null;
        }
    }

    /// <summary>Keeps only plain folder names: no roots, "." or "..", at most three levels.</summary>
    internal static string? CleanPath(string? path)
    {
        var parts = (path ?? string.Empty).Split('/', '\\')
            .Select(NameSuggester.Sanitize)
            .Where(p => p.Length > 0)
            .Take(3)
            .ToList();
        return parts.Count == 0 ? null : string.Join("/", parts);
    }
}
