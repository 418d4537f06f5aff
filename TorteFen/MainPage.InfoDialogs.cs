/*
 * Runs the dialogs that use the language model for one download, which are mirror discovery and a
 * text summary, plus a plain one-button notice. Each model dialog first checks _llm.IsAvailable
 * and falls back to a notice if it is not available. Otherwise it starts the dialog without
 * awaiting it, swaps the dialog's content when the work finishes, and awaits the user's choice
 * last. The mirror search ends when the dialog closes, because closing cancels its token. Verified
 * mirrors are adopted only on the primary button, which then persists the list and retries a
 * failed download.
 */
using TorteFen.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Uno.UI.Dispatching;
using Windows.Foundation;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    private async Task ShowMirrorDiscoveryAsync(DownloadItem item)
    {
        if (!_llm.IsAvailable)
        {
            await ShowNeedAiAsync(Loc.Get("Ctx_FindMirrors"));
            return;
        }

        using CancellationTokenSource cts = new();
        // The ContentControl wrapper lets the code replace the working view with the results later
        // without rebuilding the dialog.
        ContentControl content = new() { Content = MirrorDiscoveryView.Working() };
        ContentDialog dialog = new()
        {
            Title = Loc.Get("Ctx_FindMirrors"),
            Content = content,
            CloseButtonText = Loc.Get("Common_Close"),
            XamlRoot = this.XamlRoot,
        };
        // Closing the dialog at any time cancels the token that is passed to DiscoverAsync.
        dialog.Closed += (_, _) => cts.Cancel();

        IAsyncOperation<ContentDialogResult> shown = dialog.ShowAsync();

        // Starts as an empty list, so if discovery throws, Adopt below receives nothing to adopt.
        IReadOnlyList<MirrorVerdict> verdicts = [];
        try
        {
            MirrorFinder finder = new(_llm);
            // The finder's ProposeAsync is passed as a delegate, together with the
            // HttpDownloadService resolved from the app's service container.
            MirrorDiscovery discovery = new(finder.ProposeAsync, App.Services.GetRequiredService<HttpDownloadService>());
            verdicts = await discovery.DiscoverAsync(item, cts.Token);
            content.Content = MirrorDiscoveryView.Results(verdicts);
            if (verdicts.Any(v => v.IsVerified))
            {
                // The label changes for a failed download because adopting mirrors will also retry
                // it.
                dialog.PrimaryButtonText = Loc.Get(item.Status == DownloadStatus.Failed ? "Mirrors_AddRetry" : "Mirrors_Add");
            }
        }
        catch (OperationCanceledException)
        {
            return;  // user closed the dialog mid-search
        }
        catch (Exception ex)
        {
            // Any other error replaces the working view with the exception message, and the dialog
            // stays open until the user closes it.
            content.Content = new TextBlock { Text = ex.Message, TextWrapping = TextWrapping.Wrap, Width = 400 };
        }

        // Nothing is saved unless Adopt reports at least one mirror added. For example, a primary
        // click that adopts 0 mirrors skips Persist and the retry.
        if (await shown == ContentDialogResult.Primary && MirrorDiscovery.Adopt(item, verdicts) > 0)
        {
            ViewModel.Persist();
            if (item.Status == DownloadStatus.Failed)
            {
                ViewModel.RetryCommand.Execute(item);  // resume the partial through the mirror
            }
        }
    }

    private async Task ShowSummaryAsync(DownloadItem item)
    {
        if (!_llm.IsAvailable)
        {
            await ShowNeedAiAsync(Loc.Get("Ctx_Summarize"));
            return;
        }

        StackPanel content = new() { Spacing = 10, Width = 380 };
        content.Children.Add(new ProgressRing { IsActive = true, Width = 22, Height = 22, HorizontalAlignment = HorizontalAlignment.Left });
        content.Children.Add(new TextBlock { Text = Loc.Get("Summary_Working"), Opacity = 0.8 });

        ContentDialog dialog = new()
        {
            Title = Loc.Get("Ctx_Summarize"),
            Content = content,
            CloseButtonText = Loc.Get("Common_Close"),
            XamlRoot = this.XamlRoot,
        };
        IAsyncOperation<ContentDialogResult> shown = dialog.ShowAsync();

        try
        {
            // The excerpt is read with a limit of 8000 and is sent to the model only if it is
            // non-empty.
            string text = MainViewModel.TryReadTextExcerpt(item, 8000);
            content.Children.Clear();
            if (string.IsNullOrEmpty(text))
            {
                content.Children.Add(new TextBlock { Text = Loc.Get("Summary_NoText"), TextWrapping = TextWrapping.Wrap });
            }
            else
            {
                Summarizer summarizer = new(_llm);
                string? summary = await summarizer.SummarizeAsync(item.FileName, text);
                // A null summary shows the localized failure text instead of an empty block.
                content.Children.Add(new TextBlock { Text = summary ?? Loc.Get("Summary_Failed"), TextWrapping = TextWrapping.Wrap });
            }
        }
        catch (Exception ex)
        {
            // Clearing here also removes the progress ring and working text if the exception came
            // before the first Clear.
            content.Children.Clear();
            content.Children.Add(new TextBlock { Text = ex.Message, TextWrapping = TextWrapping.Wrap });
        }

        // Keeps the method pending until the user closes the summary dialog.
        await shown;
    }

    /// <summary>
    /// A single Close-button dialog. ShowNeedAiAsync uses it to tell the user that the model is
    /// required.
    /// </summary>
    private async Task ShowNoticeAsync(string title, string body)
    {
        ContentDialog dialog = new()
        {
            Title = title,
            Content = new TextBlock { Text = body, TextWrapping = TextWrapping.Wrap },
            CloseButtonText = Loc.Get("Common_Close"),
            XamlRoot = XamlRoot,
        };
        await dialog.ShowAsync();
    }
}
