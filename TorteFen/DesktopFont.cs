using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using SkiaSharp;

namespace TorteFen;

/// <summary>
/// The system's installed font families, for the in-settings app-font picker, read from Skia's
/// font manager.
/// </summary>
internal static class DesktopFont
{
    /// <summary>Common GUI-workload families, promoted to the top of <see cref="Choices"/> when
    /// installed. Names only (never paths); membership is re-checked against the live family
    /// list, so a missing one simply doesn't appear.</summary>
    private static readonly string[] Curated =
    {
        // Humanist / grotesque sans — system-UI defaults and their common substitutes.
        "Inter", "Roboto", "Open Sans", "Noto Sans", "Source Sans 3", "Source Sans Pro",
        "Lato", "Work Sans", "IBM Plex Sans", "Public Sans", "Fira Sans", "Ubuntu", "Cantarell",
        "DejaVu Sans", "Liberation Sans", "FreeSans",
        // Monospace — logs and URLs read better fixed-width.
        "JetBrains Mono", "Fira Code", "Cascadia Code", "DejaVu Sans Mono", "Liberation Mono"
    };

    private static readonly Lazy<IReadOnlyList<string>> _installed = new(() => {
        try {
            var manager = SKFontManager.Default;
            var all = new HashSet<string>(manager.FontFamilies, StringComparer.OrdinalIgnoreCase);
            // Curated picks, listed first when installed.
            var curated = Curated.Where(all.Contains).ToList();
            var known = new HashSet<string>(curated, StringComparer.OrdinalIgnoreCase);
            var rest = manager.FontFamilies
                .Where(f => !known.Contains(f) && known.Add(f) && IsUiSuitable(manager, f))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
            curated.AddRange(rest);
            return curated;
        } catch {
            return new List<string>();
        }
    });

    /// <summary>Installed families suited to UI text, curated picks first then alphabetical.
    /// Empty only if Skia can't enumerate fonts (no fontconfig, CI) — the picker treats that as
    /// "font choice unavailable here" and keeps its existing hint.</summary>
    public static IReadOnlyList<string> Choices => _installed.Value;

    /// <summary>Whether a family is an upright text face that maps basic Latin lowercase and,
    /// unless fixed-pitch, is classified in OS/2 as sans serif or unclassified.</summary>
    private static bool IsUiSuitable(SKFontManager manager, string family)
    {
        try
        {
            using var tf = manager.MatchFamily(family, SKFontStyle.Normal);
            if (tf is null) return false;
            // MatchFamily may return a substitute for the requested name; reject a mismatch
            // rather than preview the fallback.
            if (!string.Equals(tf.FamilyName, family, StringComparison.Ordinal)) return false;
            // Italic/oblique twins ("Open Sans Italic" etc.) aren't standalone UI choices.
            if (tf.FontSlant != SKFontStyleSlant.Upright) return false;
            // Icon and symbol fonts don't map the basic Latin lowercase letters.
            var g = tf.GetGlyphs("agkm");
            if (g.Length == 0 || g.Any(static x => x == 0))
                return false;
            if (tf.IsFixedPitch) return true; // Monospace text faces are allowed.
            var os2 = tf.GetTableData(0x4F532F32u); // 'OS/2'
            if (os2 is null || os2.Length < 42) return true; // no classification — trust the repertoire probe
            int proportion = os2[30], familyType = os2[32];
            if (proportion is 9 or 10 or 12) return false; // sFamilyClass: Ornamentals / Scripts / Symbolic
            if (familyType is 3 or 4 or 5) return false;   // PANOSE family: Hand written / Decorative / Symbol
            if (familyType == 2)                           // PANOSE family: Latin Text
            {
                byte serifStyle = os2[33];
                if (serifStyle is >= 2 and <= 10) return false;    // serif style: a serif face
                return true;
            }
            return proportion is 0 or 8;                   // sFamilyClass: No classification / Sans serif
        }
        catch { return false; }
    }

    /// <summary>Point the whole UI at a family via ContentControlThemeFontFamily, which the
    /// WinUI control themes inherit. Must run on the UI thread; blank means "default" and
    /// leaves the resources untouched.</summary>
    public static void Apply(string family)
    {
        if (string.IsNullOrWhiteSpace(family)) return;
        try
        {
            Microsoft.UI.Xaml.Application.Current.Resources["ContentControlThemeFontFamily"] = new FontFamily(family);
        }
        catch { }
    }

}
