/*
 * Computes a readable fill and content color from the theme accent and keeps accent buttons
 * painted with them. ApplyToAccentButton gives a button local SolidColorBrush resources for the
 * accent-button keys, paints them, and records the button by weak reference. The static
 * constructor subscribes Refresh to ThemeAccent.Changed, so each later accent change repaints
 * every recorded button that is still alive and drops the collected ones. The list is locked
 * during both registration and refresh.
 */
using System;
using System.Collections.Generic;
using Windows.UI;

namespace TorteFen.Theming;

public static class OnAccent
{
    private static readonly Color White = Color.FromArgb(255, 255, 255, 255);
    private static readonly Color Black = Color.FromArgb(255, 0, 0, 0);

    private static readonly string[] Keys =
    [
        "AccentButtonBackground",
        "AccentButtonBackgroundPointerOver",
        "AccentButtonBackgroundPressed",
        "AccentButtonForeground",
        "AccentButtonForegroundPointerOver",
        "AccentButtonForegroundPressed",
        "AccentButtonBorderBrush",
        "AccentButtonBorderBrushPointerOver",
        "AccentButtonBorderBrushPressed",
    ];

    private static readonly List<WeakReference<Microsoft.UI.Xaml.Controls.Button>> Styled = [];

    /// <summary>
    /// Darkens the accent 15% toward black; for the default accent (139, 92, 246), Blend yields
    /// (118, 78, 209) after truncation.
    /// </summary>
    public static Color Fill(Color accent) => Blend(accent, Black, 0.15);

    public static Color ContentOn(Color fill)
    {
        // White is kept when its contrast ratio against the fill reaches 4.5; otherwise black is
        // chosen.
        return Contrast(White, fill) >= 4.5 ? White : Black;
    }

    public static (Color Fill, Color Content) Current
    {
        get
        {
            // Reads ThemeAccent.Current on every access, so the result reflects the latest Apply
            // without any caching.
            var fill = Fill(ThemeAccent.Current);
            return (fill, ContentOn(fill));
        }
    }

    static OnAccent()
    {
        ThemeAccent.Changed += Refresh;
    }

    public static void ApplyToAccentButton(Microsoft.UI.Xaml.Controls.Button button)
    {
        foreach (var key in Keys)
        {
            // Existing entries are left as they are; Paint then recolors only the entries that are
            // SolidColorBrush, so a preset brush of another type keeps its own color.
            if (!button.Resources.ContainsKey(key))
            {
                button.Resources[key] = new Microsoft.UI.Xaml.Media.SolidColorBrush();
            }
        }

        Paint(button);

        lock (Styled)
        {
            Styled.Add(new WeakReference<Microsoft.UI.Xaml.Controls.Button>(button));
        }
    }

    private static void Paint(Microsoft.UI.Xaml.Controls.Button button)
    {
        var (fill, content) = Current;
        foreach (var key in Keys)
        {
            if (button.Resources[key] is not Microsoft.UI.Xaml.Media.SolidColorBrush brush) continue;
            // Case order matters: the Foreground and BorderBrush checks come first, so their
            // PointerOver and Pressed variants get the content color or transparent instead of a
            // hover or pressed fill.
            brush.Color = key switch
            {
                _ when key.Contains("Foreground", StringComparison.Ordinal) => content,
                _ when key.Contains("BorderBrush", StringComparison.Ordinal) => Color.FromArgb(0, 0, 0, 0),
                _ when key.EndsWith("PointerOver", StringComparison.Ordinal) => Blend(fill, White, 0.08),
                _ when key.EndsWith("Pressed", StringComparison.Ordinal) => Blend(fill, Black, 0.12),
                _ => fill,
            };
        }
    }

    private static void Refresh()
    {
        lock (Styled)
        {
            // Dead references are pruned first so the list does not keep growing with collected
            // buttons.
            Styled.RemoveAll(r => !r.TryGetTarget(out _));
            foreach (var reference in Styled)
            {
                if (reference.TryGetTarget(out var button)) Paint(button);
            }
        }
    }

    public static double Contrast(Color a, Color b)
    {
        var la = Luminance(a);
        var lb = Luminance(b);
        // The ratio runs from 1 for equal luminance to 21 for white on black, with 0.05 added to
        // both terms.
        return (Math.Max(la, lb) + 0.05) / (Math.Min(la, lb) + 0.05);
    }

    private static double Luminance(Color c)
    {
        static double Channel(byte v)
        {
            var x = v / 255.0;
            // Converts an sRGB byte to linear light: low values scale linearly and the rest follow
            // the 2.4 power curve.
            return x <= 0.03928 ? x / 12.92 : Math.Pow((x + 0.055) / 1.055, 2.4);
        }
        return 0.2126 * Channel(c.R) + 0.7152 * Channel(c.G) + 0.0722 * Channel(c.B);
    }

    private static Color Blend(Color from, Color to, double amount)
    {
        // Interpolates each channel linearly and truncates through the byte cast; alpha is always
        // set to 255.
        byte Mix(byte a, byte b) => (byte)(a + (b - a) * amount);
        return Color.FromArgb(255, Mix(from.R, to.R), Mix(from.G, to.G), Mix(from.B, to.B));
    }
}
