/*
 * Shows a dialog that asks the language-model service why a download failed and what to try next.
 * If the service is unavailable, it shows ShowNeedAiAsync instead. Otherwise the dialog opens with
 * a spinner while FailureDiagnoser runs. The content is then swapped for the cause and suggestion,
 * a failure note, or the exception message.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace TorteFen;

public sealed partial class MainPage
{
    internal async Task ShowDiagnosisAsync(DownloadItem item)
    {
        if (!_llm.IsAvailable) { await ShowNeedAiAsync(Loc.Get("Ctx_Diagnose")); return; }
        var content = new StackPanel { Spacing = 10, Width = 360 };
        content.Children.Add(new ProgressRing
            { IsActive = true, Width = 22, Height = 22, HorizontalAlignment = HorizontalAlignment.Left });
        content.Children.Add(new TextBlock { Text = Loc.Get("Diag_Working"), Opacity = 0.8 });
        var dialog = new ContentDialog { Title = Loc.Get("Ctx_Diagnose"), Content = content, CloseButtonText = Loc.Get("Common_Close") };
        dialog.XamlRoot = XamlRoot;
        // ShowAsync is started but not awaited, so the spinner stays visible during diagnosis; it
        // is awaited at the end, so the method returns only once the user closes the dialog.
        var shown = dialog.ShowAsync();

        try
        {
            var result = await new FailureDiagnoser(_llm).DiagnoseAsync(item);
            content.Children.Clear();
            // A null result means no diagnosis came back, and it is shown as the generic failure
            // text.
            if (result != null)
            {
                content.Children.Add(new TextBlock { Text = Loc.Get("Diag_Cause"), FontWeight = FontWeights.SemiBold });
                content.Children.Add(new TextBlock { Text = result.Value.Cause, TextWrapping = TextWrapping.Wrap });
                content.Children.Add(new TextBlock { Text = Loc.Get("Diag_Suggestion"), FontWeight = FontWeights.SemiBold, Margin = new Thickness(0, 6, 0, 0) });
                content.Children.Add(new TextBlock { Text = result.Value.Suggestion, TextWrapping = TextWrapping.Wrap });
            }
            else
            {
                content.Children.Add(new TextBlock { Text = Loc.Get("Diag_Failed"), TextWrapping = TextWrapping.Wrap });
            }
        }
        catch (Exception ex)
        {
            content.Children.Clear();
            content.Children.Add(new TextBlock { Text = ex.Message, TextWrapping = TextWrapping.Wrap });
        }
        await shown;
    }
}
