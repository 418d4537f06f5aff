/*
 * Hosts a DownloadDetailsView in the shared UI window and checks that a URL the user expanded
 * still wraps after an unrelated property of the item, ScanStatus, changes.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using TorteFen.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using Xunit;

namespace TorteFen.Tests;

[Collection("ui")]
public class DownloadDetailsViewTests
{
    [Fact]
    public async Task An_expanded_url_stays_expanded_when_the_scan_status_changes()
    {
        // The 120 extra characters make the URL long enough to get a show-full-URL button.
        var item = new DownloadItem { FileName = "a.bin", Url = "http://localhost/" + new string('a', 120) };
        var wrapping = await UiHost.Instance.RunAsync(async window =>
        {
            UiHost.AddViewResources();
            var view = new DownloadDetailsView { Item = item };
            window.Content = view;
            await UiHost.UntilAsync(() => view.IsLoaded);
            var expand = UiHost.Descendants(view).OfType<Button>().First(b => AutomationProperties.GetName(b) == Loc.Get("Detail_ShowFullUrl"));
            // Clicks the button through its automation peer, as assistive technology would.
            new ButtonAutomationPeer(expand).Invoke();
            item.ScanStatus = ScanState.Clean;
            return UiHost.Descendants(view).OfType<TextBlock>().First(t => t.Text == item.Url).TextWrapping;
        });

        Assert.Equal(TextWrapping.Wrap, wrapping);
    }
}
