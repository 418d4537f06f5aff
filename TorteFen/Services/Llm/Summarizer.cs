namespace TorteFen.Services.Llm;

/// <summary>Summarizes the text of a finished download.</summary>
public sealed class Summarizer
{
    private const int MaxChars = 12000;
    private static readonly string Schema = LlmService.Schema(("summary", "A summary of the document in two to four sentences"));
    private readonly LlmService _llm;

    public Summarizer(LlmService llm) => _llm = llm;

    /// <summary>The summary, or null when the model gives none; failures to reach it throw.</summary>
    public async Task<string?> SummarizeAsync(string file, string text)
    {
        var body = text.Length > MaxChars ? text[..MaxChars] : text;
        var answer = await _llm.AskAsync(new LlmRequest(
            "You summarize documents for the person who downloaded them: what the document is and its main points, " +
            "in the document's language, in two to four sentences.",
            $"File name: {file}\n\n{body}", Schema), default);
        return LlmService.Text(answer, "summary");
    }
}
