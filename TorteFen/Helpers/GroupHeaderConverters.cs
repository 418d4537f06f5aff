namespace TorteFen.Helpers;

/// <summary>
/// The chevron of a group header: right while the group is collapsed, down while it is open.
/// A value that is not a group gives an empty glyph.
/// </summary>
public sealed class GroupHeaderChevronConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    public object Convert(object value, System.Type targetType, object? parameter, string? language)
        => GroupHeaderContext.Resolve(value) is { } group ? (group.Collapsed ? "\uF054" : "\uF078") : string.Empty;

    public object ConvertBack(object value, System.Type targetType, object? parameter, string? language)
        => throw new System.NotSupportedException();
}

/// <summary>The title of a group header: the group's label.</summary>
public sealed class GroupHeaderTextConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    public object Convert(object value, System.Type targetType, object? parameter, string? language)
        => GroupHeaderContext.Resolve(value)?.Label ?? string.Empty;

    public object ConvertBack(object value, System.Type targetType, object? parameter, string? language)
        => throw new System.NotSupportedException();
}
