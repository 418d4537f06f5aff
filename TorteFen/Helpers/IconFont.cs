using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Helpers;

/// <summary>
/// Builds icon FontIcons in code, each set to the bundled icon font, with Segoe
/// glyphs run through the <see cref="GlyphMap"/> render seam.
/// </summary>
public static class IconFont
{
    /// <summary>
    /// Cached after the first lookup; every icon shares one FontFamily.
    /// </summary>
    private static FontFamily? _family;

    /// <summary>
    /// Looked up on first use, after application resources are loaded. The resource must be a
    /// FontFamily or the cast throws.
    /// </summary>
    public static FontFamily Family => _family ??=
        (FontFamily)Application.Current.Resources["FileTypeFont"];

    /// <summary>Glyph from a Segoe MDL2 codepoint string, mapped to Font Awesome.</summary>
    public static FontIcon Segoe(string glyph, double fontSize = 0) => Make(GlyphMap.Map(glyph), fontSize);

    /// <summary>Glyph already in Font Awesome form (\uF0C4): no mapping.</summary>
    public static FontIcon Fa(string glyph, double fontSize = 0) => Make(glyph, fontSize);

    private static FontIcon Make(string glyph, double fontSize)
    {
        var icon = new FontIcon
        {
            FontFamily = Family,
            Glyph = glyph,
        };

        // Zero or a negative size keeps the control's default font size.
        if (fontSize > 0)
        {
            icon.FontSize = fontSize;
        }

        return icon;
    }
}
