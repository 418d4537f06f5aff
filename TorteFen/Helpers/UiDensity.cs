namespace TorteFen.Helpers;

/// <summary>How tightly the window lays out rows, cards and chrome.</summary>
public enum UiDensity
{
    Comfort,
    Compact,
}

public static class UiDensityRules
{
    /// <summary>Narrowest window width (logical px) that keeps the roomy layout.</summary>
    public const double ComfortMinWidth = 800;

    /// <summary>The density a window of this width calls for.</summary>
    public static UiDensity ForWidth(double width) => width < ComfortMinWidth ? UiDensity.Compact : UiDensity.Comfort;
}
