namespace TorteFen.Helpers;

/// <summary>
/// Maps the transient <see cref="FlashKind"/> on a row to its tint brush, returning
/// null for <see cref="FlashKind.None"/> so the inactive state stays clear.
/// </summary>
public sealed class FlashKindToBrushConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    /// <summary>
    /// Any input that is not a FlashKind, null included, gives a null brush, the same as
    /// FlashKind.None. Brushes come from application resources on every call, so a theme change
    /// applies to the next conversion.
    /// </summary>
    public object? Convert(
        object value,
        System.Type targetType,
        object? parameter,
        string? language) => value is TorteFen.Models.FlashKind kind
        ? kind switch
        {
            TorteFen.Models.FlashKind.Arrival => (Microsoft.UI.Xaml.Media.Brush?)Microsoft.UI.Xaml.Application
                .Current.Resources["SystemFillColorSuccessBrush"],
            TorteFen.Models.FlashKind.Departure => (Microsoft.UI.Xaml.Media.Brush?)Microsoft.UI.Xaml.Application
                .Current.Resources["SystemFillColorCriticalBrush"],
            _ => null,
        }
        : null;

    /// <summary>
    /// One-way only; bindings that use this converter must not be TwoWay.
    /// </summary>
    public object? ConvertBack(
        object value,
        System.Type targetType,
        object? parameter,
        string? language)
        => throw new System.NotSupportedException();
}
