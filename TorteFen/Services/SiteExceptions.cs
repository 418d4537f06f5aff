using TorteFen.Models;

namespace TorteFen.Services;

/// <summary>
/// A site with an exception: downloads from it stay with the browser (<see cref="Blocked"/>),
/// or the privacy protections are off there (<see cref="PrivacyOff"/>).
/// </summary>
public sealed record SiteException(string Site, bool Blocked, bool PrivacyOff)
{
    /// <summary>Privacy-off on a blocked site changes nothing: nothing is downloaded from it.</summary>
    public bool PrivacyRedundant => Blocked && PrivacyOff;
}

/// <summary>The site exceptions of the settings, one entry per site.</summary>
public static class SiteExceptions
{
    /// <summary>Every site in DeniedSites or PrivacyExemptSites, sorted by name.</summary>
    public static IReadOnlyList<SiteException> From(AppSettings settings) =>
        settings.DeniedSites.Concat(settings.PrivacyExemptSites)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Order(StringComparer.OrdinalIgnoreCase)
            .Select(site => new SiteException(site,
                settings.DeniedSites.Contains(site, StringComparer.OrdinalIgnoreCase),
                settings.PrivacyExemptSites.Contains(site, StringComparer.OrdinalIgnoreCase)))
            .ToList();
}
