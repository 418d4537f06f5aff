namespace TorteFen.Theming;

/// <summary>
/// Dashboard chrome colour families. The Accent Color picker is taskbar-style: a neutral swatch
/// plus a grid of hue families, each carrying its own saturated accent (drives commands, focus
/// and progress) and a deep band colour that chrome bands are tinted with (matching the native
/// app's per-colour chrome — see <see cref="ThemeCatalog.Chrome"/>).
/// </summary>
public sealed record ThemeColorOption(string Id, string Name, Windows.UI.Color Seed, Windows.UI.Color Band)
{
    /// <summary>The "no colour" swatch: chrome stays neutral Mica, accent is grey.</summary>
    public bool IsNeutral => string.Equals(Id, "Neutral", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Matches the Branded swatch by Id, case-insensitively. Its Band is non-default, so Chrome
    /// tints it like any hue family; only Neutral stays untinted.
    /// </summary>
    public bool IsBranded => string.Equals(Id, "Branded", StringComparison.OrdinalIgnoreCase);
}
