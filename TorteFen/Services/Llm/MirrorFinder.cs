using TorteFen.Models;

namespace TorteFen.Services.Llm;

/// <summary>Asks the model where else the same file is published (official mirrors, other hosts).</summary>
public sealed class MirrorFinder
{
    private const int MaxCandidates = 8;
    private static readonly string Schema = LlmService.Schema(
        ("mirrors[]", "Other direct download URLs (mirrors) of exactly the same file"));
    private readonly LlmService _llm;

    public MirrorFinder(LlmService llm) => _llm = llm;

    /// <summary>Up to eight absolute http(s)/ftp(s) URLs other than the download's own; unverified.</summary>
    public async Task<IReadOnlyList<string>> ProposeAsync(DownloadItem item, CancellationToken ct)
    {
        var user = $"File name: {item.FileName}\nDownload URL: {item.Url}\n";
        if (item.HasKnownSize)
            user += $"Size: {item.TotalBytes} bytes\n";
        if (!string.IsNullOrWhiteSpace(item.ExpectedHash))
            user += $"Checksum: {item.ExpectedHash}\n";
        if (item.Mirrors.Count > 0)
            user += "Mirrors already known (do not repeat):\n" + string.Join("\n", item.Mirrors) + "\n";
        var answer = await _llm.AskAsync(new LlmRequest(
            "You know where software, data sets and media are published. List direct download URLs of mirrors that serve " +
            "exactly the same file (official mirror networks, the project's other hosts). Only URLs you are confident exist; " +
            "an empty list is fine.",
            user, Schema), ct);
        return LlmService.Strings(answer, "mirrors")
            .Where(u => Uri.TryCreate(u, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https" or "ftp" or "ftps")
            .Where(u => !string.Equals(u, item.Url, StringComparison.OrdinalIgnoreCase))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Take(MaxCandidates)
            .ToList();
    }
}
