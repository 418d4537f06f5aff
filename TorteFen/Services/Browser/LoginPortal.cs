using TorteFen.Helpers;

namespace TorteFen.Services.Browser;

/// <summary>
/// The login portal: the sign-in page of a site the user keeps a login for (Settings → site
/// logins), opened in the browser so a download that needs a session can be retried signed in.
/// </summary>
public static class LoginPortal
{
    /// <summary>
    /// Opens the portal of <paramref name="url"/>'s site when it is one of the user's saved
    /// logins; a generic download opens nothing. Returns whether the portal was opened.
    /// </summary>
    public static Task<bool> OfferIfKnownSiteAsync(string url, string kind)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || uri.Scheme is not ("http" or "https"))
        {
            return Task.FromResult(false);
        }
        var site = new SiteLoginStore().Items.FirstOrDefault(l => IsSameSite(uri.Host, l.Site));
        if (site is null)
        {
            return Task.FromResult(false);
        }
        DiagnosticLog.Append("login portal", $"{kind}: {uri.Host}");
        ShellOpener.Open($"{uri.Scheme}://{uri.Host}/");
        return Task.FromResult(true);
    }

    /// <summary>True for the saved site itself and for its subdomains.</summary>
    internal static bool IsSameSite(string host, string site)
    {
        site = site.Trim().TrimEnd('.');
        if (site.Length == 0)
        {
            return false;
        }
        return host.Equals(site, StringComparison.OrdinalIgnoreCase)
            || host.EndsWith("." + site, StringComparison.OrdinalIgnoreCase);
    }
}
