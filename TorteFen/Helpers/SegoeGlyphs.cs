namespace TorteFen.Helpers;

/// <summary>
/// Render mapping from Segoe MDL2 Assets codepoints to their Font Awesome
/// codepoints in the bundled icon font. Unmapped codepoints pass through unchanged.
/// </summary>
public static class SegoeGlyphs
{
    /// <summary>
    /// Several Segoe keys map to the same target; for example E121 and E823 both give F017. Keys
    /// must be unique, since a repeated key throws when the type is first used.
    /// </summary>
    private static readonly Dictionary<char, char> Map = new()
    {
        ['\uE121'] = '\uF017',
        ['\uE70D'] = '\uF078',
        ['\uE70E'] = '\uF077',
        ['\uE710'] = '\uF067',
        ['\uE711'] = '\uF00D',
        ['\uE712'] = '\uF141',
        ['\uE713'] = '\uF013',
        ['\uE71B'] = '\uF0C1',
        ['\uE71C'] = '\uF0B0',
        ['\uE721'] = '\uF002',
        ['\uE72C'] = '\uF01E',
        ['\uE73E'] = '\uF00C',
        ['\uE74D'] = '\uF1F8',
        ['\uE74E'] = '\uF0C7',
        ['\uE768'] = '\uF04B',
        ['\uE769'] = '\uF04C',
        ['\uE76C'] = '\uF054',
        ['\uE76F'] = '\uF58E',
        ['\uE774'] = '\uF0AC',
        ['\uE8F3'] = '\uF09E',
        ['\uE77B'] = '\uF007',
        ['\uE787'] = '\uF073',
        ['\uE7E8'] = '\uF011',
        ['\uE823'] = '\uF017',
        ['\uE838'] = '\uF07C',
        ['\uE896'] = '\uF019',
        ['\uE898'] = '\uF093',
        ['\uE890'] = '\uF06E',
        ['\uE8A5'] = '\uF15B',
        ['\uE8A9'] = '\uF00A',
        ['\uE8AC'] = '\uF304',
        ['\uE8B3'] = '\uF14A',
        ['\uE8B7'] = '\uF07B',
        ['\uE8C8'] = '\uF0C5',
        ['\uE8CB'] = '\uF0DC',
        ['\uE8DE'] = '\uF56E',
        ['\uE8E5'] = '\uF08E',
        ['\uE930'] = '\uF058',
        ['\uE946'] = '\uF05A',
        ['\uEA99'] = '\uF51A',
        ['\uE70F'] = '\uF304',
        ['\uE72E'] = '\uF023',
        ['\uE74A'] = '\uF062',
        ['\uE74B'] = '\uF063',
        ['\uE785'] = '\uF09C',
        ['\uE790'] = '\uF53F',
        ['\uE7BA'] = '\uF071',
        ['\uE839'] = '\uF6FF',
        ['\uE895'] = '\uF021',
        ['\uE8EC'] = '\uF02B',
        ['\uE99A'] = '\uF544',
        ['\uEA18'] = '\uF132',
        ['\uEC7A'] = '\uF7D9',
    };

    /// <summary>
    /// Maps a Segoe MDL2 glyph string to its Font Awesome equivalent, character by
    /// character. Returns the original string when no character is mapped.
    /// </summary>
    public static string FromSegoe(string glyph)
    {
        // Null or empty input is returned unchanged.
        if (string.IsNullOrEmpty(glyph))
        {
            return glyph;
        }

        // Replace each mapped character, leave the others as they are.
        char[]? buffer = null;
        for (var i = 0; i < glyph.Length; i++)
        {
            if (Map.TryGetValue(glyph[i], out var replacement))
            {
                // The copy is made only on the first mapped character, so a string with no mapped
                // characters returns the same instance with no allocation.
                buffer ??= glyph.ToCharArray();
                buffer[i] = replacement;
            }
        }

        // For example, E710 followed by an unmapped character gives F067 followed by that same
        // character.
        return buffer is null ? glyph : new string(buffer);
    }
}
