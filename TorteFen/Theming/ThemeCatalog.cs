namespace TorteFen.Theming;

/// <summary>
/// The Accent Color picker's catalog and the per-colour chrome derivation. Equivalent of
/// Windows Settings → Colors: a neutral swatch plus a grid of hue families. Choosing one is a
/// single decision — chrome, commands, focus, progress and materials all follow it.
///
/// Each family carries a deep <b>band</b> colour that chrome bands (title bar, tab strip,
/// toolbars) are tinted with, matching the Tauri app's per-colour chrome — opaque, not
/// translucent. Mica backgrounds are a subtle wash of the seed over neutral ground.
///
/// Families mirror the Windows 11 taskbar palette plus warm swatches that separate Rose from
/// Fuchsia from Cocoa (the taskbar has no warm position — its "Warm" is amber, which is our
/// Amber family).
/// </summary>
public static class ThemeCatalog
{
    /// <summary>
    /// Builds an opaque colour (alpha 0xFF) from red, green and blue bytes.
    /// </summary>
    private static Windows.UI.Color C(byte r, byte g, byte b) => Windows.UI.Color.FromArgb(0xFF, r, g, b);

    /// <summary>
    /// Order matters: Get falls back to Colors[0] for unknown ids, so Neutral must stay first. Ids
    /// are matched case-insensitively, so they must stay unique ignoring case.
    /// </summary>
    public static readonly IReadOnlyList<ThemeColorOption> Colors =
    [
        // Neutral also reads as the off state: no band, Mica chrome, grey accent.
        new("Neutral", "Default", C(0x9C, 0xA3, 0xAF), default),

        // The native app's colour: TorteFen's signature purple band (#4C1D95).
        new("Branded", "TorteFen", C(0x8B, 0x5C, 0xF6), C(0x4C, 0x1D, 0x95)),

        // Hue families. Band colours are taskbar-family deep stops.
        new("Sapphire", "Sapphire", C(0x3B, 0x82, 0xF6), C(0x1E, 0x3A, 0x8A)),
        new("Indigo", "Indigo", C(0x63, 0x66, 0xF1), C(0x31, 0x2E, 0x81)),
        new("Teal", "Teal", C(0x14, 0xB8, 0xA6), C(0x11, 0x5E, 0x59)),
        new("Emerald", "Emerald", C(0x10, 0xB9, 0x81), C(0x06, 0x5F, 0x46)),
        new("Lime", "Lime", C(0x84, 0xCC, 0x16), C(0x3F, 0x62, 0x12)),
        new("Amber", "Amber", C(0xF5, 0x9E, 0x0B), C(0x92, 0x40, 0x0E)),
        new("Rose", "Rose", C(0xF4, 0x3F, 0x5E), C(0x9F, 0x12, 0x39)),   // red/hot pink
        new("Fuchsia", "Fuchsia", C(0xD9, 0x46, 0xEF), C(0x86, 0x19, 0x8F)),
        new("Slate", "Slate", C(0x64, 0x74, 0x8B), C(0x33, 0x41, 0x55)),
        new("Cocoa", "Cocoa", C(0xA8, 0x77, 0x5A), C(0x5C, 0x3A, 0x21)),
    ];

    /// <summary>
    /// Unknown, renamed or null ids resolve to the Neutral swatch rather than throwing, so a stale
    /// saved setting degrades to untinted chrome.
    /// </summary>
    public static ThemeColorOption Get(string id) =>
        Colors.FirstOrDefault(o => string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase)) ?? Colors[0];

    /// <summary>
    /// Chrome colours for a colour family. Neutral = stock Mica (no override). Hue families
    /// get their opaque deep band colour, plus the lighter hierarchy steps (raised, hover,
    /// pressed) and the white label.
    /// </summary>
    public static ChromeColors Chrome(string id)
    {
        var option = Get(id);
        // Neutral returns Tinted false with all-default colours, and callers must check Tinted
        // before using any of them.
        if (option.IsNeutral)
            return new ChromeColors(Tinted: false, default, default, default, default, default);

        var band = option.Band;
        return new ChromeColors(
            Tinted: true,
            Band: band,
            BandRaised: Lighten(band, 0.07),
            BandHover: Lighten(band, 0.14),
            BandPressed: Lighten(band, 0.26),
            OnBand: Windows.UI.Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
    }

    /// <summary>
    /// Moves each channel a fraction of the way toward 255 and keeps alpha. For band R=0x4C (76) at
    /// 0.14: 76 + 179*0.14 = 101.06, truncated to 101. Amounts stay within 0 to 1, so the result
    /// stays within the byte range.
    /// </summary>
    private static Windows.UI.Color Lighten(Windows.UI.Color c, double amount) =>
        Windows.UI.Color.FromArgb(
            c.A,
            (byte)(c.R + (255 - c.R) * amount),
            (byte)(c.G + (255 - c.G) * amount),
            (byte)(c.B + (255 - c.B) * amount));

    /// <summary>
    /// Mica stops (Base/BaseAlt/Accent): mix the option's seed into the system ground per tone,
    /// a faint wash that breathes the accent through the whole surface.
    /// </summary>
    public static (Windows.UI.Color Base, Windows.UI.Color BaseAlt, Windows.UI.Color Accent) MicaStops(string id, bool dark)
    {
        var o = Get(id);

        // The dark ground is a near-black (28,28,32) and the light ground is white. The seed is
        // mixed into whichever applies.
        var ground = dark ? C(28, 28, 32) : C(255, 255, 255);

        // Linear interpolation from ground to seed per channel. For Sapphire on light ground, R at
        // t=0.10: 255 + (59-255)*0.10 = 235.4, truncated to 235. With t between 0 and 1 the result
        // stays between the two inputs.
        Windows.UI.Color Mix(double t) => Windows.UI.Color.FromArgb(0xFF,
            (byte)(ground.R + (o.Seed.R - ground.R) * t),
            (byte)(ground.G + (o.Seed.G - ground.G) * t),
            (byte)(ground.B + (o.Seed.B - ground.B) * t));

        // Dark mode uses stronger mixes (0.15 to 0.26) than light mode (0.10 to 0.17), so the wash
        // stays visible against the dark ground. Base, BaseAlt and Accent get stronger in that
        // order.
        return dark
            ? (Mix(0.15), Mix(0.20), Mix(0.26))
            : (Mix(0.10), Mix(0.13), Mix(0.17));
    }
}
