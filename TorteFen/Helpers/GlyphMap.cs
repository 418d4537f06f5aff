namespace TorteFen.Helpers;

/// <summary>
/// Maps a Segoe MDL2 glyph string to its Font Awesome equivalent for the embedded
/// icon font: the render seam behind every glyph binding and element. Unmapped
/// characters pass through.
/// </summary>
public static class GlyphMap
{
    /// <summary>
    /// Delegates to SegoeGlyphs so every caller uses the same table.
    /// </summary>
    public static string Map(string glyph) => SegoeGlyphs.FromSegoe(glyph);
}
