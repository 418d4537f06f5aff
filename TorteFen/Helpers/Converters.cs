/*
 * XAML value converters that turn bound values into visibility, colour brushes, image sources and
 * icon glyphs. Each is stateless, and only BoolToVisibilityConverter converts back.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace TorteFen.Helpers;

/// <summary>true → Visible, anything else → Collapsed.</summary>
public sealed class BoolToVisibilityConverter : IValueConverter
{
    /// <summary>
    /// Only a boxed true shows the element, so null, false or a non-bool value collapses it.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, string language) =>
        value is true ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// Collapsed and any non-Visibility value give false.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        value is Visibility.Visible;
}

/// <summary>An RGB colour (0xRRGGBB number or "#RRGGBB" text) → an opaque SolidColorBrush; null otherwise.</summary>
public sealed class RgbColorToBrushConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, string language)
    {
        // An int is reinterpreted as uint, and a string may start with '#'; anything unparseable
        // leaves rgb null.
        uint? rgb = value switch
        {
            uint u => u,
            int i => (uint)i,
            string s when uint.TryParse(s.TrimStart('#'), System.Globalization.NumberStyles.HexNumber, null, out var parsed) => parsed,
            _ => null,
        };
        // Only the low 24 bits are used, and alpha is forced to 0xFF. For example, "#FF8000" gives
        // 0xFF8000, which is R 0xFF, G 0x80, B 0x00; an eight-digit value loses its top byte.
        return rgb is { } c
            ? new SolidColorBrush(Windows.UI.Color.FromArgb(0xFF, (byte)(c >> 16), (byte)(c >> 8), (byte)c))
            : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();
}

/// <summary>A download's thumbnail → an ImageSource: an image as is, a file path or URI loaded as a bitmap.</summary>
public sealed class ThumbnailSourceConverter : IValueConverter
{
    /// <summary>
    /// A rooted Windows path parses as an absolute file URI, but a relative path does not and gives
    /// null.
    /// </summary>
    public object? Convert(object value, Type targetType, object parameter, string language) => value switch
    {
        ImageSource image => image,
        string path when Uri.TryCreate(path, UriKind.Absolute, out var uri) => new BitmapImage(uri),
        _ => null,
    };

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();
}

/// <summary>A Segoe glyph → its icon-font glyph (<see cref="GlyphMap.Map"/>).</summary>
public sealed class GlyphMapConverter : IValueConverter
{
    /// <summary>
    /// A non-string value gives an empty glyph.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, string language) =>
        value is string glyph ? GlyphMap.Map(glyph) : string.Empty;

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();
}
