using System.Text.RegularExpressions;
using Windows.Storage.Pickers;

namespace TorteFen.Helpers;

/// <summary>Reads a list file (one link per line, or any text holding links) for the Add dialog.</summary>
public static partial class ImportHelper
{
    /// <summary>Picks a text/list file and returns its links joined by newlines; null when cancelled or none.</summary>
    public static async Task<string?> ReadLinkListFileAsync()
    {
        try
        {
            var picker = new FileOpenPicker { SuggestedStartLocation = PickerLocationId.Downloads };
            foreach (var ext in new[] { ".txt", ".lst", ".list", ".csv", ".html", ".htm" })
            {
                picker.FileTypeFilter.Add(ext);
            }
            picker.FileTypeFilter.Add("*");
            var file = await picker.PickSingleFileAsync();
            if (file is null)
            {
                return null;
            }
            var links = LinksIn(await File.ReadAllTextAsync(file.Path));
            return links.Count == 0 ? null : string.Join("\n", links);
        }
        catch (Exception ex)
        {
            DiagnosticLog.Append("import", ex.Message);
            return null;
        }
    }

    /// <summary>The distinct http(s)/ftp(s)/magnet links in the text, in order.</summary>
    internal static List<string> LinksIn(string text) =>
        LinkPattern().Matches(text).Select(m => m.Value.TrimEnd('.', ',', ';', ')', '"', '\'')).Distinct().ToList();

    [GeneratedRegex(@"(?:https?|ftps?)://[^\s<>""']+|magnet:\?[^\s<>""']+", RegexOptions.IgnoreCase)]
    private static partial Regex LinkPattern();
}
