/*
 * Lays out a fixed glyph list as rows of seven tappable cells and keeps the tapped glyph as the
 * selection. The constructor builds each cell, stores it in a glyph-keyed map and hooks its tap
 * handler. A tap sets SelectedIcon, then Highlight repaints every cell; the constructor also calls
 * Highlight once so the initial choice shows.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI;

namespace TorteFen.Controls;

/// <summary>
/// A compact icon chooser for saved views: a fixed grid of icon-font glyphs
/// (styled like file-type icons), with the selection marked in the app accent.
/// </summary>
public sealed class ViewIconPicker : UserControl
{
    // The selectable glyphs, seven per row.
    private static readonly IReadOnlyList<string> Glyphs =
    [
        "\uF0B0", "\uF005", "\uF004", "\uF024", "\uF02B", "\uF076", "\uF008", "\uF001", "\uF03E", "\uF15C", "\uF187", "\uF0AC", "\uF017", "\uF07B",
    ];

    public const string DefaultGlyph = "\uF0B0";

    private readonly Dictionary<string, Border> _cells = [];

    /// <summary>Current selection — the chosen glyph.</summary>
    public string SelectedIcon { get; private set; }

    public ViewIconPicker(string? initial = null)
    {
        // A null or empty value falls back to DefaultGlyph; any other value is kept as given, so a
        // glyph not in the list leaves no cell highlighted.
        SelectedIcon = string.IsNullOrEmpty(initial) ? DefaultGlyph : initial;

        var iconFont = (FontFamily)Application.Current.Resources["FileTypeFont"];

        var grid = new StackPanel { Spacing = 6 };
        StackPanel? row = null;
        for (var i = 0; i < Glyphs.Count; i++)
        {
            // Indexes 0 and 7 start new rows, so the fourteen glyphs form two rows of seven; index
            // 0 always lands here, which keeps row non-null below.
            if (i % 7 == 0)
            {
                row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
                grid.Children.Add(row);
            }

            var glyph = Glyphs[i];
            var cell = new Border
            {
                Width = 36,
                Height = 32,
                CornerRadius = new CornerRadius(4),
                BorderThickness = new Thickness(1),
                Child = new TextBlock
                {
                    Text = glyph,
                    FontFamily = iconFont,
                    FontSize = 14,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Foreground = (Brush)Application.Current.Resources["AppIconBrush"],
                },
            };
            // The lambda captures this iteration's glyph, so each cell selects its own glyph.
            cell.Tapped += (_, _) =>
            {
                SelectedIcon = glyph;
                Highlight();
            };
            // Highlight walks this map to reach every cell.
            _cells[glyph] = cell;
            row!.Children.Add(cell);
        }

        Content = grid;
        Highlight();
    }

    /// <summary>Marks the selected cell; the rest stay transparent.</summary>
    private void Highlight()
    {
        // A fixed color is used when the resource is missing or is not a Color.
        var accent = Application.Current.Resources.TryGetValue("SystemAccentColor", out var o) && o is Color c
            ? c
            : Color.FromArgb(0xFF, 0x8B, 0x5C, 0xF6);

        foreach (var (glyph, cell) in _cells)
        {
            var selected = glyph == SelectedIcon;
            // Selected cells get the accent at alpha 46 for fill and 102 for border; the others
            // get fully transparent brushes, which clears any earlier highlight.
            cell.Background = new SolidColorBrush(selected
                ? Color.FromArgb(46, accent.R, accent.G, accent.B)
                : Color.FromArgb(0, 0, 0, 0));
            cell.BorderBrush = new SolidColorBrush(selected
                ? Color.FromArgb(102, accent.R, accent.G, accent.B)
                : Color.FromArgb(0, 0, 0, 0));
        }
    }
}
