/*
 * Hosts the WinUI control tests on Uno's X11 backend. UiHost starts one app on a background thread
 * and waits for its window. Test code is then run on that window's dispatcher, and its result or
 * exception is carried back to the test through a TaskCompletionSource. The Collection("ui")
 * attribute makes xUnit run these classes one after another, so they never use the single window
 * at the same time. The helpers wait for layout, list named elements in the visual tree, and add
 * the app resources the views expect.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Uno.UI.Hosting;
using Xunit;

namespace TorteFen.Tests;

[Collection("ui")]
public class SettingsControlsTests
{
    [Fact]
    public async Task SettingsCardAppliesItsTemplate()
    {
        var names = await UiHost.Instance.RunAsync(async window =>
        {
            var card = new SettingsCard { Header = "Header", Description = "Description", Content = new ToggleSwitch() };
            window.Content = card;
            // Waiting for a height ensures the template has been applied before the named parts
            // are looked up.
            await UiHost.UntilAsync(() => card.ActualHeight > 0);
            return UiHost.NamesIn(card);
        });

        Assert.Contains("PART_HeaderPresenter", names);
        Assert.Contains("PART_DescriptionPresenter", names);
        Assert.Contains("PART_ContentPresenter", names);
        Assert.Contains("SwitchKnob", names);
    }

    [Fact]
    public async Task SettingsExpanderShowsItsItemsOnlyWhenExpanded()
    {
        var (names, collapsedHeight, expandedHeight) = await UiHost.Instance.RunAsync(async window =>
        {
            var item = new SettingsCard { Header = "Item" };
            var expander = new SettingsExpander { Header = "Header", Description = "Description" };
            expander.Items.Add(item);
            window.Content = expander;
            await UiHost.UntilAsync(() => expander.ActualHeight > 0);
            // While collapsed the item has no height. After expanding, the test waits for it to be
            // laid out.
            double collapsed = item.ActualHeight;
            expander.IsExpanded = true;
            await UiHost.UntilAsync(() => item.ActualHeight > 0);
            return (UiHost.NamesIn(expander), collapsed, item.ActualHeight);
        });

        Assert.Contains("PART_ItemsRepeater", names);
        Assert.Equal(0, collapsedHeight);
        Assert.True(expandedHeight > 0);
    }
}

/// <summary>Runs Uno's X11 host once per test process on its own thread (needs DISPLAY, e.g. Xvfb) and runs code on its UI thread.</summary>
public sealed class UiHost
{
    /// <summary>
    /// Lazy creates the host on first use only, so every test in the process shares one app and one
    /// window.
    /// </summary>
    private static readonly Lazy<UiHost> Shared = new(() => new UiHost());
    /// <summary>
    /// Continuations run asynchronously, so tests awaiting the window do not resume inline on the
    /// UI thread inside SetResult.
    /// </summary>
    private readonly TaskCompletionSource<Window> _window = new(TaskCreationOptions.RunContinuationsAsynchronously);

    private UiHost()
    {
        // Run blocks for the life of the app, hence its own thread. Making it a background thread
        // lets the test process exit without shutting the app down.
        new Thread(() => UnoPlatformHostBuilder.Create().App(() => new HostApp(_window)).UseX11().Build().Run()) { IsBackground = true }.Start();
    }

    public static UiHost Instance => Shared.Value;

    public async Task<T> RunAsync<T>(Func<Window, Task<T>> action)
    {
        // Waits up to 60 s for OnLaunched to hand over the window.
        var window = await _window.Task.WaitAsync(TimeSpan.FromSeconds(60));
        var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The action runs on the UI thread. Its result or exception goes into the task source, so
        // an assertion failing there fails the awaiting test.
        window.DispatcherQueue.TryEnqueue(async () =>
        {
            try
            {
                result.SetResult(await action(window));
            }
            catch (Exception e)
            {
                result.SetException(e);
            }
        });
        // A UI action that never completes fails after 60 s instead of hanging the run.
        return await result.Task.WaitAsync(TimeSpan.FromSeconds(60));
    }

    /// <summary>Lets the UI thread lay out until the condition holds (at most 5 s).</summary>
    public static async Task UntilAsync(Func<bool> condition)
    {
        // Polls up to 50 times at 100 ms. It returns without failing on timeout, so callers assert
        // the outcome themselves.
        for (int i = 0; i < 50 && !condition(); i++)
        {
            await Task.Delay(100);
        }
    }

    public static HashSet<string> NamesIn(DependencyObject root) =>
        Descendants(root).OfType<FrameworkElement>().Where(e => e.Name.Length > 0).Select(e => e.Name).ToHashSet();

    /// <summary>The element and everything under it in the visual tree.</summary>
    public static IEnumerable<DependencyObject> Descendants(DependencyObject root)
    {
        // Depth-first walk with an explicit stack. Children are pushed in order and so come out
        // last-first, which is fine for building sets of names.
        var pending = new Stack<DependencyObject>([root]);
        while (pending.Count > 0)
        {
            var element = pending.Pop();
            yield return element;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                pending.Push(VisualTreeHelper.GetChild(element, i));
            }
        }
    }

    /// <summary>The app resources the download and feed views read, which App.xaml holds in the program.</summary>
    public static void AddViewResources()
    {
        var resources = Application.Current.Resources;
        // One purple brush serves both brush keys. These entries only need to exist for the views
        // to load.
        resources["AppIconBrush"] = resources["CriticalActionBrush"] = new SolidColorBrush(Colors.Purple);
        resources["FileTypeFont"] = new FontFamily("Sans");
        resources["IconActionButtonStyle"] = new Style(typeof(Button));
    }

    private sealed class HostApp(TaskCompletionSource<Window> ready) : Application
    {
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            // The control resources and the toolkit's settings control styles are registered
            // before any window exists, so cards and expanders find their templates.
            Resources.MergedDictionaries.Add(new XamlControlsResources());
            CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.Initialize();
            CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.RegisterDefaultStyles();
            CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.RegisterResourceDictionariesBySource();
            var window = new Window();
            window.Activate();
            // Completing the task source releases every RunAsync call waiting for the window.
            ready.SetResult(window);
        }
    }
}
