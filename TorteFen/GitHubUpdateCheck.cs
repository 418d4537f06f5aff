using System.Net.Http.Headers;
using TorteFen.Helpers;
using TorteFen.Services;
using TorteFen.UI;

namespace TorteFen;

/// <summary>
/// Update check against GitHub releases. Every non-draft release's tag, name and body is
/// scanned for version tokens; the newest build number, compared as an integer, wins.
/// </summary>
internal static class GitHubUpdateCheck
{
    private const string Repo = "lorrelor/TorteFen";
    private const string ApiPath = $"/repos/{Repo}/releases?per_page=15";

    private static readonly System.Text.RegularExpressions.Regex VersionToken =
        new(@"\b1\.\d+\.(\d{4,5})\.\d+\b", System.Text.RegularExpressions.RegexOptions.Compiled);

    /// <summary>Newest release's page; the releases list until a check finds one.</summary>
    public static string DownloadPageUrl { get; private set; } =
        $"https://github.com/{Repo}/releases";

    /// <param name="serverUrl">The release server (AppSettings.UpdateServerUrl), e.g. https://api.github.com.</param>
    public static async Task<UpdateAvailability> CheckAsync(HttpClient routed, string serverUrl)
    {
        try
        {
            var bytes = await RoutedFetch.GetBytesAsync(
                routed, serverUrl.TrimEnd('/') + ApiPath, TimeSpan.FromSeconds(10), 4L * 1024 * 1024,
                req => {
                    req.Headers.UserAgent.Add(new ProductInfoHeaderValue("TorteFen", "1.0"));
                    req.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/vnd.github+json"));
                });
            using var doc = System.Text.Json.JsonDocument.Parse(System.Text.Encoding.UTF8.GetString(bytes));
            int newest = -1;
            string newestUrl = null;
            foreach (var release in doc.RootElement.EnumerateArray()) {
                // Drafts are skipped; build numbers are collected from every spelling in the
                // tag, name and body, and the newest wins.
                if (release.TryGetProperty("draft", out var d) && d.GetBoolean()) continue;
                foreach (var prop in new[] { "tag_name", "name", "body" }) {
                    if (release.TryGetProperty(prop, out var v) && v.ValueKind == System.Text.Json.JsonValueKind.String)
                        foreach (System.Text.RegularExpressions.Match m in VersionToken.Matches(v.GetString())) {
                            int b = int.Parse(m.Groups[1].Value);
                            if (b > newest) {
                                newest = b;
                                newestUrl = release.TryGetProperty("html_url", out var u) ? u.GetString() : null;
                            }
                        }
                }
            }
            if (newest < 0) return UpdateAvailability.Error;
            if (newestUrl != null) DownloadPageUrl = newestUrl;
            return newest > AppInfo.Version.Build
                ? UpdateAvailability.Available
                : UpdateAvailability.UpToDate;
        } catch (Exception ex) {
            DesktopCli.Diag("update check failed: " + ex.Message);
            return UpdateAvailability.Error;
        }
    }
}
