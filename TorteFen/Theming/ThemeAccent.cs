/*
 * Holds the app-wide accent color and pushes it into the application resources. Apply resolves a
 * theme color id to a base color and stores it as Current. It then writes seven accent Color
 * resources derived from that base and recolors three accent fill brushes wherever they exist.
 * Finally it raises Changed so listeners such as OnAccent repaint with the new Current.
 */
using System;
using Windows.UI;

namespace TorteFen.Theming;

public static class ThemeAccent
{
    public static Color DefaultBase { get; set; } = Color.FromArgb(255, 139, 92, 246);

    private static Color? _current;
    /// <summary>
    /// Falls back to DefaultBase until Apply has run, so changing DefaultBase before then changes
    /// Current too.
    /// </summary>
    public static Color Current => _current ?? DefaultBase;

    public static event Action? Changed;

    public static Color BaseFor(string themeColorId)
    {
        var option = ThemeCatalog.Get(themeColorId);
        // Neutral options ignore their Seed and use DefaultBase.
        return option.IsNeutral ? DefaultBase : option.Seed;
    }

    public static void Apply(string themeColorId)
    {
        var b = BaseFor(themeColorId);
        // Stored before resources are written and before Changed fires, so handlers that read
        // Current see the new base.
        _current = b;
        var resources = Microsoft.UI.Xaml.Application.Current.Resources;

        // Indexes match ColorKeys: the base, then three steps toward white at 15, 30 and 45
        // percent, then the same three steps toward black.
        var colors = new[]
        {
            b,
            Blend(b, White, 0.15),
            Blend(b, White, 0.30),
            Blend(b, White, 0.45),
            Blend(b, Black, 0.15),
            Blend(b, Black, 0.30),
            Blend(b, Black, 0.45),
        };
        for (int i = 0; i < ColorKeys.Length; i++)
        {
            resources[ColorKeys[i]] = colors[i];
        }

        // Order matches BrushKeys; for example, Darken of (139, 92, 246) by 0.10 gives (125, 82,
        // 221).
        var brushes = new[] { b, Darken(b, 0.10), Darken(b, 0.20) };
        for (int i = 0; i < BrushKeys.Length; i++)
        {
            RecolorAllThemes(BrushKeys[i], brushes[i]);
        }

        Changed?.Invoke();
    }

    private static void RecolorAllThemes(string key, Color color)
    {
        var resources = Microsoft.UI.Xaml.Application.Current.Resources;
        Set(resources, key, color);

        // A brush key can exist in the app resources and in each merged dictionary's theme
        // dictionaries, so every copy is updated.
        foreach (var merged in resources.MergedDictionaries)
        {
            foreach (var theme in merged.ThemeDictionaries.Values)
            {
                if (theme is Microsoft.UI.Xaml.ResourceDictionary dictionary)
                {
                    Set(dictionary, key, color);
                }
            }
        }
    }

    internal static void Set(Microsoft.UI.Xaml.ResourceDictionary dict, string key, Color color)
    {
        // Recolors an existing SolidColorBrush in place; a missing key or another brush type is
        // left untouched, and nothing is added.
        if (dict.TryGetValue(key, out var value) && value is Microsoft.UI.Xaml.Media.SolidColorBrush brush)
        {
            brush.Color = color;
        }
    }

    /// <summary>
    /// Scales each channel toward zero and keeps the original alpha, unlike Blend, which forces
    /// alpha to 255.
    /// </summary>
    private static Color Darken(Color c, double amount)
        => Color.FromArgb(c.A, (byte)(c.R * (1 - amount)), (byte)(c.G * (1 - amount)), (byte)(c.B * (1 - amount)));

    private static Color Blend(Color from, Color to, double amount)
    {
        byte Mix(byte a, byte b) => (byte)(a + (b - a) * amount);
        return Color.FromArgb(255, Mix(from.R, to.R), Mix(from.G, to.G), Mix(from.B, to.B));
    }

    private static readonly string[] ColorKeys =
    {
        "SystemAccentColor",
        "SystemAccentColorLight1",
        "SystemAccentColorLight2",
        "SystemAccentColorLight3",
        "SystemAccentColorDark1",
        "SystemAccentColorDark2",
        "SystemAccentColorDark3",
    };

    private static readonly string[] BrushKeys =
    {
        "AccentFillColorDefaultBrush",
        "AccentFillColorSecondaryBrush",
        "AccentFillColorTertiaryBrush",
    };

    private static readonly Color White = Color.FromArgb(255, 255, 255, 255);
    private static readonly Color Black = Color.FromArgb(255, 0, 0, 0);
}
