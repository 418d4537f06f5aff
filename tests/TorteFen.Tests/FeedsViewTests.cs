/*
 * One UI test checks that FeedsView still follows the monitor's Feeds after being unloaded and
 * loaded again. It hosts the view in a UiHost window, swaps it out for an empty Grid, then puts it
 * back. After that it adds a feed and waits until a SettingsExpander with that header appears.
 */
using System.Net.Http;
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using TorteFen.Controls;
using TorteFen.Models;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

/// <summary>
/// The "ui" collection keeps this class from running in parallel with other tests in that
/// collection.
/// </summary>
[Collection("ui")]
public class FeedsViewTests
{
    [Fact]
    public async Task The_feeds_page_shown_again_follows_the_monitor()
    {
        using var dir = new TempDir();
        var monitor = new RssMonitorService(dir.Path, new AppSettings { DownloadFolder = dir.Path }, () => new HttpClient(), null);

        var headers = await UiHost.Instance.RunAsync(async window =>
        {
            UiHost.AddViewResources();
            var view = new FeedsView(monitor);
            // The host keeps the page while another view takes the pane, then shows it again.
            window.Content = view;
            await UiHost.UntilAsync(() => view.IsLoaded);
            // Swapping in a Grid and waiting for IsLoaded to turn false makes the view go through
            // a real unload.
            window.Content = new Grid();
            await UiHost.UntilAsync(() => !view.IsLoaded);
            window.Content = view;
            await UiHost.UntilAsync(() => view.IsLoaded);

            monitor.Feeds.Add(new RssFeed { Name = "Added later" });
            // The update reaches the visual tree asynchronously, so the test polls until the
            // header shows up.
            await UiHost.UntilAsync(() => Headers(view).Contains("Added later"));
            return Headers(view);
        });

        Assert.Contains("Added later", headers);
    }

    /// <summary>
    /// Only string headers are collected, so expanders with other header content are skipped.
    /// </summary>
    private static List<string> Headers(DependencyObject root) =>
        UiHost.Descendants(root).OfType<SettingsExpander>().Select(e => e.Header).OfType<string>().ToList();
}
