/*
 * Three WinUI controls for showing tags and actions. HalfWidthPanel lays its children out in
 * wrapping rows, and it limits each child to half the available width when measuring it. TagChip
 * is a rounded button that holds a trimmed label and can show a remove icon. AppButton is a
 * transparent button that shows an icon glyph followed by a label.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;
using TorteFen.Theming;
using Windows.Foundation;

namespace TorteFen;

/// <summary>
/// Lays its children out left to right and wraps them, each at most half the panel's width,
/// so long tags never take a whole line.
/// </summary>
public sealed class HalfWidthPanel : Panel
{
    public double Spacing { get; set; }

    protected override Size MeasureOverride(Size availableSize)
    {
        // Each child is measured against half the width with unlimited height. For example, a
        // width of 300 with Spacing 10 gives (300-10)/2 = 145, so two full-size children fit on
        // one line exactly: 145+10+145 = 300.
        var limit = new Size(HalfOf(availableSize.Width), double.PositiveInfinity);
        double x = 0, y = 0, line = 0, widest = 0;
        foreach (var child in Children)
        {
            child.Measure(limit);
            var d = child.DesiredSize;
            // The x > 0 check keeps the first child of a line on that line even when it is wider
            // than the panel, so wrapping can never produce an empty line.
            if (x > 0 && x + d.Width > availableSize.Width)
            {
                y += line + Spacing;
                x = line = 0;
            }
            x += d.Width + Spacing;
            line = Math.Max(line, d.Height);
            // Subtracting Spacing removes the gap added after the last child, so it doesn't count
            // toward the width.
            widest = Math.Max(widest, x - Spacing);
        }
        // An unbounded width reports the widest line as the desired width; otherwise the width is
        // capped at what was offered.
        return new Size(double.IsInfinity(availableSize.Width) ? widest : Math.Min(widest, availableSize.Width), y + line);
    }

    /// <summary>
    /// This repeats the measure pass's wrapping walk using each child's DesiredSize, so the line
    /// breaks match as long as the widths agree.
    /// </summary>
    protected override Size ArrangeOverride(Size finalSize)
    {
        double x = 0, y = 0, line = 0;
        foreach (var child in Children)
        {
            var d = child.DesiredSize;
            if (x > 0 && x + d.Width > finalSize.Width)
            {
                y += line + Spacing;
                x = line = 0;
            }
            child.Arrange(new Rect(x, y, d.Width, d.Height));
            x += d.Width + Spacing;
            line = Math.Max(line, d.Height);
        }
        return finalSize;
    }

    private double HalfOf(double width) =>
        double.IsInfinity(width) ? width : Math.Max(0, (width - Spacing) / 2);
}

/// <summary>A rounded tag pill; a chip made for removal shows an ✕ after its label.</summary>
public sealed class TagChip : Button
{
    private readonly TextBlock _label = new() { VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis };

    public TagChip(bool forRemove = false)
    {
        CornerRadius = new CornerRadius(12);
        Padding = DensityMetrics.TagPadding;
        MinWidth = 0;
        BorderThickness = new Thickness(0);
        _label.FontSize = DensityMetrics.TagFontSize;
        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
        row.Children.Add(_label);
        if (forRemove)
        {
            row.Children.Add(IconFont.Fa("\uF00D", DensityMetrics.TagFontSize - 2));
        }
        Content = row;
    }

    public string Label
    {
        get => _label.Text;
        set
        {
            _label.Text = value;
            // The tooltip shows the full label, because the text block trims long labels with an
            // ellipsis.
            ToolTipService.SetToolTip(this, value);
        }
    }
}

/// <summary>A flat button with a Font Awesome icon before its label.</summary>
public sealed class AppButton : Button
{
    /// <summary>
    /// The glyph stays empty until IconGlyph is set, so the icon takes up no visible mark until
    /// then.
    /// </summary>
    private readonly FontIcon _icon = IconFont.Fa(string.Empty, 12);
    private readonly TextBlock _label = new() { VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis };

    public AppButton()
    {
        Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        BorderThickness = new Thickness(0);
        HorizontalContentAlignment = HorizontalAlignment.Left;
        _icon.Foreground = (Brush)Application.Current.Resources["AppIconBrush"];
        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        row.Children.Add(_icon);
        row.Children.Add(_label);
        Content = row;
    }

    public string Label
    {
        get => _label.Text;
        set => _label.Text = value;
    }

    public string IconGlyph
    {
        get => _icon.Glyph;
        set => _icon.Glyph = value;
    }
}
