namespace TorteFen.Theming;

/// <summary>
/// Colours one chrome colour family applies to the window — the equivalent of
/// Windows Settings → Colors → Accent color. <see cref="ThemeCatalog.Chrome"/> returns these.
/// </summary>
public readonly record struct ChromeColors(
    bool Tinted,
    Windows.UI.Color Band,
    Windows.UI.Color BandRaised,
    Windows.UI.Color BandHover,
    Windows.UI.Color BandPressed,
    Windows.UI.Color OnBand);
