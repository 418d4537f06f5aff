using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using TorteFen.Helpers;

namespace TorteFen;

/// <summary>
/// The Details list holds group headers spliced between the downloads when grouping is on:
/// a <see cref="DownloadGroup"/> gets the header template, anything else the row template.
/// </summary>
public sealed class DownloadRowTemplateSelector : DataTemplateSelector
{
    public DataTemplate? HeaderTemplate { get; set; }
    public DataTemplate? RowTemplate { get; set; }

    protected override DataTemplate? SelectTemplateCore(object item) =>
        item is DownloadGroup ? HeaderTemplate : RowTemplate;

    protected override DataTemplate? SelectTemplateCore(object item, DependencyObject container) =>
        SelectTemplateCore(item);
}
