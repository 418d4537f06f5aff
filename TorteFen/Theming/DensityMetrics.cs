/*
 * Supplies layout sizes, font sizes and margins for two UI densities, chosen by the settable
 * Current value. Each metric is a property that is computed again on every read, so changing
 * Current affects only values read afterward. Nothing here raises a notification, so elements that
 * are already built keep the sizes they were given. Double values go through Pick, and Thickness
 * values use their own conditional on the same IsCompact test.
 */
using TorteFen.Helpers;
using Microsoft.UI.Xaml;

namespace TorteFen.Theming;

public static class DensityMetrics
{
    /// <summary>
    /// Global mode read by every metric below; any value other than Compact yields the comfortable
    /// sizes, since IsCompact tests only for Compact.
    /// </summary>
    public static UiDensity Current { get; set; }

    /// <summary>
    /// Fixed window floor in logical pixels; unlike the metrics, these constants do not change with
    /// density.
    /// </summary>
    public const int MinWindowWidth = 560;
    public const int MinWindowHeight = 400;

    public const int CompactWindowWidth = 700;
    public const int CompactWindowHeight = 640;

    /// <summary>Window size floor in logical px.</summary>
    public static int WindowMinWidth => MinWindowWidth;
    public static int WindowMinHeight => MinWindowHeight;

    public static bool IsCompact => Current == UiDensity.Compact;

    /// <summary>
    /// Takes the comfortable value first and the compact value second; for example, Pick(64, 36)
    /// gives 36 when Current is Compact and 64 otherwise.
    /// </summary>
    private static double Pick(double comfortable, double compact) => IsCompact ? compact : comfortable;

    // LIST ROWS
    public static Thickness RowPadding => IsCompact ? new Thickness(16, 6, 16, 6) : new Thickness(16, 14, 16, 14);
    /// <summary>
    /// The icon box shrinks from 64 to 36 while the glyph inside goes from 48 to 26, so the glyph
    /// stays roughly three quarters of the box in both modes.
    /// </summary>
    public static double RowIconSize => Pick(64, 36);
    public static double RowGlyphSize => Pick(48, 26);
    /// <summary>
    /// Thickness arguments are left, top, right, bottom; compact narrows only the gap to the right
    /// of the icon, from 16 to 10.
    /// </summary>
    public static Thickness RowIconMargin => IsCompact ? new Thickness(4, 0, 10, 0) : new Thickness(4, 0, 16, 0);
    public static double RowTextSpacing => Pick(5, 2);
    public static double RowNameSize => Pick(16, 14);
    public static double RowStatusSize => Pick(13, 12);
    public static double RowSizeSize => Pick(12, 11);
    /// <summary>Secondary text in lists and dialogs (URLs, sizes).</summary>
    public static double MetaSize => Pick(12, 11);
    public static double ProgressHeight => Pick(4, 3);
    /// <summary>
    /// Only the vertical margins change, halved from 2 to 1 in compact.
    /// </summary>
    public static Thickness RowProgressMargin => IsCompact ? new Thickness(0, 1, 0, 1) : new Thickness(0, 2, 0, 2);
    public static Thickness RowTagsMargin => IsCompact ? new Thickness(0, 2, 0, 0) : new Thickness(0, 3, 0, 0);
    public static double TagFontSize => Pick(12, 11);
    public static Thickness TagPadding => IsCompact ? new Thickness(7, 1, 7, 2) : new Thickness(9, 2, 9, 3);
    public static double RowBadgeSize => Pick(22, 16);
    public static double RowActionButtonSize => Pick(38, 30);
    public static double RowActionGlyphSize => Pick(18, 15);
    public static Thickness RowSelectionInset => IsCompact ? new Thickness(6, 2, 6, 2) : new Thickness(6, 3, 6, 3);
    public static Thickness RowDividerMargin => IsCompact ? new Thickness(12, 0, 12, 0) : new Thickness(20, 0, 20, 0);

    // PAGES / TOOLBAR
    public static double PageTitleSize => Pick(28, 16);
    /// <summary>
    /// Compact trims the toolbar margin on every side, and the top drops most, from 12 to 4.
    /// </summary>
    public static Thickness ToolbarRowMargin => IsCompact ? new Thickness(8, 4, 8, 4) : new Thickness(12, 12, 12, 8);
    public static Thickness ToolbarPadding => IsCompact ? new Thickness(2, 0, 2, 0) : new Thickness(4, 2, 4, 2);
    /// <summary>
    /// A boolean switch rather than a size: toolbars show text labels only in comfortable mode.
    /// </summary>
    public static bool ShowToolbarLabels => !IsCompact;
    public static Thickness ChipBarMargin => IsCompact ? new Thickness(8, 0, 8, 4) : new Thickness(12, 0, 12, 8);
    public static Thickness SurfaceMargin => IsCompact ? new Thickness(8, 0, 8, 8) : new Thickness(12, 0, 12, 12);
    public static Thickness SidePaneMargin => IsCompact ? new Thickness(0, 0, 8, 8) : new Thickness(0, 0, 12, 12);
    /// <summary>
    /// Compact removes even the 4 px top padding of the list.
    /// </summary>
    public static Thickness ListPadding => IsCompact ? new Thickness(0, 0, 0, 0) : new Thickness(0, 4, 0, 0);
    public static Thickness CardsPadding => IsCompact ? new Thickness(8, 0, 8, 0) : new Thickness(12, 4, 12, 0);
    public static double SearchBoxWidth => Pick(340, 240);
    public static double StatusStripHeight => Pick(28, 22);
    public static Thickness StatusStripMargin => IsCompact ? new Thickness(10, 0, 10, 2) : new Thickness(16, 0, 16, 4);

    // LIBRARY GALLERY (CARDS)
    public static double CardWidth => Pick(240, 196);
    /// <summary>
    /// The single-argument Thickness applies 10 or 14 to all four sides.
    /// </summary>
    public static Thickness CardPadding => IsCompact ? new Thickness(10) : new Thickness(14);
    public static double CardSpacing => Pick(8, 5);
    public static double CardThumbHeight => Pick(104, 76);
    public static double CardIconSize => Pick(56, 40);
    public static double CardGlyphSize => Pick(40, 28);
    public static double CardBadgeSize => Pick(22, 18);
    public static double CardNameSize => Pick(14, 13);
    public static double CardStatusSize => Pick(12, 11);
    public static double CardSizeSize => Pick(11, 10);
}
