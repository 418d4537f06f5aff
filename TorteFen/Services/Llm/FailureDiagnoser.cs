/*
 * Builds a plain-text list of facts about one download and sends it to the language model with a
 * two-field schema, cause and suggestion. The answer is used only when both fields come back as
 * text; otherwise the result is null. Errors from the model call are not caught here and reach the
 * caller.
 */
using System.Globalization;
using System.Text;
using TorteFen.Models;

namespace TorteFen.Services.Llm;

/// <summary>Explains why a download failed or stalls, and what to try.</summary>
public sealed class FailureDiagnoser
{
    /// <summary>
    /// Both fields are read back by name in DiagnoseAsync, so these keys must match those lookups.
    /// </summary>
    private static readonly string Schema = LlmService.Schema(
        ("cause", "Why the download failed or is stalling, in one or two plain sentences"),
        ("suggestion", "What the user should try next, in one or two plain sentences"));
    private readonly LlmService _llm;

    public FailureDiagnoser(LlmService llm) => _llm = llm;

    /// <summary>The cause and a suggestion, or null when the model gives no usable answer; failures to reach it throw.</summary>
    public async Task<(string Cause, string Suggestion)?> DiagnoseAsync(DownloadItem item)
    {
        var answer = await _llm.AskAsync(new LlmRequest(
            "You are a download troubleshooter. From the facts about one download, say what most likely went wrong " +
            "and the most useful thing to try, for a non-technical user. Do not invent facts.",
            Facts(item), Schema), default);
        // A missing field in either position gives null, never half an answer.
        return LlmService.Text(answer, "cause") is { } cause && LlmService.Text(answer, "suggestion") is { } suggestion
            ? (cause, suggestion)
            : null;
    }

    /// <summary>What is known about the transfer; the URL goes without its query, which may hold tokens.</summary>
    internal static string Facts(DownloadItem item)
    {
        var text = new StringBuilder();
        void Line(string name, object? value)
        {
            // Null values and values whose text is empty are skipped, so the facts list only what
            // is actually known.
            if (value is not null && value.ToString() is { Length: > 0 } s)
                text.Append(name).Append(": ").Append(s).Append('\n');
        }
        Line("File name", item.FileName);
        // GetLeftPart(UriPartial.Path) keeps the scheme, host and path and drops the query and
        // fragment; a string that does not parse is passed through unchanged.
        Line("URL", Uri.TryCreate(item.Url, UriKind.Absolute, out var uri) ? uri.GetLeftPart(UriPartial.Path) : item.Url);
        Line("Status", item.Status);
        Line("Failure reason", item.FailReason);
        Line("Advice already shown", item.FailAdvice);
        // Example: 5 MB received of a 20 MB total reads "5 MB of 20 MB", in the format FormatBytes
        // produces; an unknown total adds "(size unknown)".
        Line("Received", DownloadItem.FormatBytes(item.BytesReceived) + (item.HasKnownSize ? " of " + DownloadItem.FormatBytes(item.TotalBytes) : " (size unknown)"));
        Line("Time spent", item.ElapsedSeconds > 0 ? DownloadItem.FormatDuration(item.ElapsedSeconds) : null);
        if (item.SpeedHistory.Length > 0)
            Line("Recent speeds (bytes/s, oldest first)", string.Join(", ", item.SpeedHistory.TakeLast(12).Select(s => ((long)s).ToString(CultureInfo.InvariantCulture))));
        Line("Connections", item.Connections > 0 ? item.Connections : null);
        Line("Speed limit", item.SpeedLimitKB > 0 ? item.SpeedLimitKB + " KB/s" : null);
        Line("Mirrors", item.Mirrors.Count > 0 ? item.Mirrors.Count : null);
        Line("Can resume from partial data", item.ResumesFromPartial ? "yes" : "no");
        return text.ToString();
    }
}
