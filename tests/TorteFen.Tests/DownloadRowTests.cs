/*
 * Renders a DownloadRow for a completed item with the dark theme requested and checks that the
 * status line takes its foreground from the dark theme.
 */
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
            UiHost.AddViewResources();
            var row = new DownloadRow { DataContext = item, RequestedTheme = ElementTheme.Dark };
            window.Content = row;
            await UiHost.UntilAsync(() => row.IsLoaded);
            // The status TextBlock is found by matching the item's StatusLine text.
            var status = UiHost.Descendants(row).OfType<TextBlock>().First(t => t.Text == item.StatusLine);
            return ((SolidColorBrush)status.Foreground).Color;
        });

        // Fluent's dark secondary text is a light grey; its light one is a dark grey.
        Assert.True(color.R > 0x80 && color.G > 0x80 && color.B > 0x80, color.ToString());
    }
}
