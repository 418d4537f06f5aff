using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Controls;
using TorteFen.Models;
using Xunit;

namespace TorteFen.Tests;

[Collection("ui")]
public class DownloadRowTests
{
    [Fact]
    public async Task In_dark_a_rows_status_text_gets_fluents_dark_brush()
    {
        var item = new DownloadItem { FileName = "a.bin", Status = DownloadStatus.Completed };
        var color = await UiHost.Instance.RunAsync(async window =>
        {
            var resources = Application.Current.Resources;
            resources["AppIconBrush"] = new SolidColorBrush(Colors.Purple);
            resources["FileTypeFont"] = new FontFamily("Sans");
            resources["IconActionButtonStyle"] = new Style(typeof(Button));
            var row = new DownloadRow { DataContext = item, RequestedTheme = ElementTheme.Dark };
            window.Content = row;
            await UiHost.UntilAsync(() => row.IsLoaded);
            var status = Texts(row).First(t => t.Text == item.StatusLine);
            return ((SolidColorBrush)status.Foreground).Color;
        });

        // Fluent's dark secondary text is a light grey; its light one is a dark grey.
        Assert.True(color.R > 0x80 && color.G > 0x80 && color.B > 0x80, color.ToString());
    }

    private static IEnumerable<TextBlock> Texts(DependencyObject root)
    {
        var pending = new Stack<DependencyObject>([root]);
        while (pending.Count > 0)
        {
            var element = pending.Pop();
            if (element is TextBlock text) yield return text;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
                pending.Push(VisualTreeHelper.GetChild(element, i));
        }
    }
}
