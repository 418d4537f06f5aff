using MicrosoftUI = Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using WindowsUI = Windows.UI;
using TorteFen.Helpers;

namespace TorteFen.Controls;

/// <summary>
/// Shared read-only visuals for a download row.
/// </summary>
internal static class DownloadItemVisuals
{
    /// <summary>
    /// These converters are shared by every row built here, so they must hold no per-item state.
    /// </summary>
    internal static readonly BoolToVisibilityConverter Vis = new();
    internal static readonly ThumbnailSourceConverter Thumb = new();
    internal static readonly FlashKindToBrushConverter Flash = new();
    internal static readonly GlyphMapConverter Glyph = new();

    /// <summary>The high/low priority marker. An optional fixed width keeps the slot the same size whether or not a row carries a priority.</summary>
    public static StackPanel PriorityMarker(double fontSize = 13, double? reserveWidth = null)
    {
        var host = new StackPanel { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center };
        // Without a reserved width the panel collapses to nothing when both markers are hidden,
        // shifting the rest of the row.
        if (reserveWidth is { } w) host.Width = w;
        var high = new FontIcon
        {
            FontFamily = IconFont.Family,
            Glyph = Map("\uE74A"),
            FontSize = fontSize,
            FontWeight = FontWeights.Bold,
            Foreground = new SolidColorBrush(WindowsUI.Color.FromArgb(255, 0xe0, 0x4b, 0x4b)),
        };
        high.SetBinding(UIElement.VisibilityProperty, Bind("ShowHighPriority", Vis, mode: BindingMode.OneWay));
        ToolTipService.SetToolTip(high, Loc.Get("Priority_High"));
        AutomationProperties.SetName(high, Loc.Get("Priority_High"));
        var low = new FontIcon
        {
            FontFamily = IconFont.Family,
            Glyph = Map("\uE74B"),
            FontSize = fontSize,
            FontWeight = FontWeights.Bold,
            Foreground = new SolidColorBrush(WindowsUI.Color.FromArgb(255, 0x4c, 0x8d, 0xf6)),
        };
        low.SetBinding(UIElement.VisibilityProperty, Bind("ShowLowPriority", Vis, mode: BindingMode.OneWay));
        ToolTipService.SetToolTip(low, Loc.Get("Priority_Low"));
        AutomationProperties.SetName(low, Loc.Get("Priority_Low"));
        host.Children.Add(high);
        host.Children.Add(low);
        return host;
    }

    internal static Brush Brush(string key) => (Brush)Application.Current.Resources[key];

    /// <summary>
    /// Resolves a brush key in the element's actual theme by searching the application's
    /// ThemeDictionaries, including those of merged dictionaries. Falls back to
    /// <see cref="Brush"/> when no themed value is found.
    /// </summary>
    internal static Brush ThemeBrush(FrameworkElement el, string key)
    {
        // Any theme other than Dark, including Default, is treated as Light here.
        var theme = el.ActualTheme == ElementTheme.Dark ? "Dark" : "Light";
        // When no themed brush exists the plain app resource is used; the cast there throws if the
        // key is missing or is not a Brush.
        return FindThemed(Application.Current.Resources, key, theme, out var b) ? b! : Brush(key);
    }

    private static bool FindThemed(ResourceDictionary dict, string key, string theme, out Brush? brush)
    {
        brush = null;
        // The dictionary's own ThemeDictionaries are checked before its merged dictionaries, so an
        // app-level entry wins over one in a merged dictionary.
        if (ThemeValue(dict, theme, key, out brush)) return true;
        // Fluent keys its dark ThemeDictionary "Default", so in dark mode that counts as a match.
        if (theme == "Dark" && ThemeValue(dict, "Default", key, out brush))
            return true;
        // Merged dictionaries are searched depth-first in list order and the first brush found is
        // used.
        foreach (var merged in dict.MergedDictionaries)
            if (FindThemed(merged, key, theme, out brush))
                return true;
        return false;
    }

    private static bool ThemeValue(ResourceDictionary dict, string theme, string key, out Brush? brush)
    {
        brush = null;
        // A theme entry that is not a ResourceDictionary, or a key whose value is not a Brush,
        // counts as not found so the search continues.
        if (dict.ThemeDictionaries.TryGetValue(theme, out var value)
            && value is ResourceDictionary td
            && td.TryGetValue(key, out var raw)
            && raw is Brush b)
        {
            brush = b;
            return true;
        }
        return false;
    }

    internal static string Map(string glyph) => GlyphMap.Map(glyph);

    internal static Binding Bind(string? path, IValueConverter? converter = null, object? param = null, BindingMode mode = BindingMode.OneWay)
        => new() { Path = path is null ? null : new PropertyPath(path), Mode = mode, Converter = converter, ConverterParameter = param };

    internal static FontIcon Fa(string glyph, double size, Brush fg)
        => new() { FontFamily = IconFont.Family, Glyph = Map(glyph), FontSize = size, Foreground = fg };

    /// <summary>
    /// Marker shown for a download an agent queued: a small, slightly dimmed icon,
    /// visible only when the item was added by an agent.
    /// </summary>
    public static FontIcon AgentMarker(double fontSize = 12)
    {
        var marker = new FontIcon
        {
            FontFamily = IconFont.Family,
            Glyph = Map("\uE99A"),
            FontSize = fontSize,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(0, 0, 6, 0),
            Opacity = 0.75,
        };
        marker.SetBinding(UIElement.VisibilityProperty, Bind("AddedByAgent", Vis));
        ToolTipService.SetToolTip(marker, Loc.Get("Agent_AddedBy"));
        AutomationProperties.SetName(marker, Loc.Get("Agent_AddedBy"));
        return marker;
    }

    /// <summary>
    /// The thumbnail's corner status badges: discs with a 2px ring. The action badge's
    /// glyph is bound to the item's <c>ActiveBadgeGlyph</c>; success and failure badges
    /// show according to the item's state.
    /// </summary>
    internal static Grid BadgeStack(ThemeBinder theme, Thickness margin, double diameter = 22)
    {
        var stack = new Grid
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom,
            Margin = margin,
        };
        // The glyph is half the disc, e.g. an 11px glyph in the default 22px badge.
        var fontSize = diameter * 0.5;
        // The action badge gets no fixed glyph because its glyph comes from the binding on the
        // next line.
        var (action, actionGlyph) = Badge(theme, diameter, fontSize, "AccentFillColorDefaultBrush", glyph: null, fgKey: "TextOnAccentFillColorPrimaryBrush");
        actionGlyph.SetBinding(FontIcon.GlyphProperty, Bind("ActiveBadgeGlyph", Glyph));
        action.SetBinding(UIElement.VisibilityProperty, Bind("ShowActionButton", Vis));
        // All badges share one grid cell, so when several are visible the later children draw over
        // the earlier ones.
        stack.Children.Add(action);
        var (success, _) = Badge(theme, diameter, fontSize, "SystemFillColorSuccessBrush", glyph: "\uE73E", fgKey: null);
        success.SetBinding(UIElement.VisibilityProperty, Bind("IsCompleted", Vis));
        stack.Children.Add(success);
        var (failure, _) = Badge(theme, diameter, fontSize, "SystemFillColorCriticalBrush", glyph: "\uE711", fgKey: null);
        failure.SetBinding(UIElement.VisibilityProperty, Bind("IsFailed", Vis));
        stack.Children.Add(failure);
        return stack;
    }

    private static (Border Outer, FontIcon Icon) Badge(ThemeBinder theme, double diameter, double fontSize, string fillKey, string? glyph, string? fgKey)
    {
        var icon = new FontIcon { FontFamily = IconFont.Family, FontSize = fontSize };
        // Without a foreground key the glyph is solid white; otherwise it follows the themed brush.
        if (fgKey is null) icon.Foreground = new SolidColorBrush(MicrosoftUI.Colors.White);
        else theme.Set(icon, FontIcon.ForegroundProperty, fgKey);
        if (glyph is not null) icon.Glyph = Map(glyph);
        var outer = new Border
        {
            Width = diameter,
            Height = diameter,
            CornerRadius = new CornerRadius(diameter / 2),
            BorderThickness = new Thickness(2),
            Child = icon,
        };
        // The ring uses the card background brush so it separates the disc from the thumbnail
        // beneath it in either theme.
        theme.Set(outer, Border.BorderBrushProperty, "CardBackgroundFillColorDefaultBrush");
        theme.Set(outer, Border.BackgroundProperty, fillKey);
        return (outer, icon);
    }
}

/// <summary>
/// Applies themed brushes to elements created in code and re-applies them
/// whenever the root element's actual theme changes.
/// </summary>
internal sealed class ThemeBinder
{
    private readonly FrameworkElement _root;
    private readonly List<Action> _appliers = [];
    public ThemeBinder(FrameworkElement root)
    {
        _root = root;
        // The handler captures this binder, so the root keeps every registered element and applier
        // alive for as long as the root lives; re-applying is the only way code-set brushes follow
        // a light/dark switch, since values assigned with SetValue do not track theme resources.
        _root.ActualThemeChanged += (_, _) => Refresh();
    }

    public void Set(DependencyObject el, DependencyProperty prop, string key)
    {
        // The brush is looked up again on each call rather than cached, so a later Refresh picks
        // up the value for the root's new theme.
        void Apply() => el.SetValue(prop, DownloadItemVisuals.ThemeBrush(_root, key));
        Apply();
        // Appliers are never removed, so calling Set twice for the same element and property keeps
        // both and applies them in registration order on each refresh.
        _appliers.Add(Apply);
    }

    public void Refresh()
    {
        foreach (var applier in _appliers) applier();
    }
}
