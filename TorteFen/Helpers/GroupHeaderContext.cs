using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;

namespace TorteFen.Helpers;

/// <summary>
/// Resolves a CollectionViewSource group header to the <see cref="DownloadGroup"/>
/// it names, in either form it may arrive: the group itself, or the raw
/// <see cref="ICollectionViewGroup"/> wrapping it.
/// </summary>
public static class GroupHeaderContext
{
    /// <summary>
    /// Null, a view group wrapping some other type, or any other object gives null, so headers need
    /// a null case.
    /// </summary>
    public static DownloadGroup? Resolve(object? value) => value switch
    {
        DownloadGroup group => group,
        ICollectionViewGroup viewGroup => viewGroup.Group as DownloadGroup,
        _ => null,
    };
}
