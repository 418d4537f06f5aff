/*
 * Shows a paste box whose text LinkTriage turns into a list of URLs, then hands that list to the
 * link picker. The caption tells the user whether the AI path or the regex path is in use.
 * ExtractAsync is driven either by a floating window or by a ContentDialog's primary button. It
 * fills the shared urls variable only when something was found, so a null urls after the dialog
 * means it was cancelled.
 */
using System.Net.Http;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Storage.Pickers;

namespace TorteFen;

public sealed partial class MainPage
{
    internal async Task ShowGrabLinksDialogAsync(string? prefill)
    {
        if (_addDialogOpen) return;
        _addDialogOpen = true;
        try
        {
            var triage = new LinkTriage(_llm);
            var box = new TextBox
            {
                AcceptsReturn = true, TextWrapping = TextWrapping.Wrap,
                PlaceholderText = Loc.Get("BulkPaste_Placeholder"), Height = 220,
                Text = prefill ?? string.Empty
            };
            var status = new TextBlock { Opacity = 0.85, TextWrapping = TextWrapping.Wrap };
            var panel = new StackPanel { Spacing = 10, MinWidth = 460 };
            panel.Children.Add(new TextBlock
            {
                Text = Loc.Get(triage.AiAvailable ? "BulkPaste_CaptionAi" : "BulkPaste_CaptionRegex"),
                Opacity = 0.7, TextWrapping = TextWrapping.Wrap
            });
            panel.Children.Add(box);
            panel.Children.Add(status);
            // Set only by a successful ExtractAsync; read after the dialog closes to decide
            // whether to continue.
            IReadOnlyList<string>? urls = null;

            async Task<bool> ExtractAsync()
            {
                try
                {
                    var found = (await triage.ExtractAsync(box.Text ?? string.Empty)).ToList();
                    // An empty result returns false, so the dialog stays open with a message
                    // instead of closing with nothing.
                    if (found.Count == 0) { status.Text = Loc.Get("BulkPaste_Nothing"); return false; }
                    urls = found;
                    return true;
                }
                catch (Exception ex) { status.Text = ex.Message; return false; }
            }

            if (!_settings.ModalDialogs
                && FloatingDialog.TryShow(_window!, Loc.Get("BulkPaste_Title"), panel,
                    Loc.Get("BulkPaste_Extract"), null, Loc.Get("Common_Cancel"), 520, 420, ExtractAsync, null) is { } floating)
            {
                await floating.Result;
            }
            else
            {
                var dialog = new ContentDialog
                {
                    Title = Loc.Get("BulkPaste_Title"), Content = panel,
                    PrimaryButtonText = Loc.Get("BulkPaste_Extract"),
                    CloseButtonText = Loc.Get("Common_Cancel"),
                    DefaultButton = ContentDialogButton.Primary
                };
                dialog.XamlRoot = XamlRoot;
                dialog.PrimaryButtonClick += async (_, args) =>
                {
                    var defer = args.GetDeferral();
                    // ExtractAsync already catches and reports its own exceptions; the deferral
                    // holds the dialog open while extraction is awaited.
                    try { if (!await ExtractAsync()) args.Cancel = true; }
                    finally { defer.Complete(); }
                };
                await dialog.ShowAsync();
            }

            if (urls == null) return;
            // The flag is cleared before the picker is awaited, because the finally block would
            // only clear it after the picker closes.
            _addDialogOpen = false;
            await ShowLinkPickerDialogAsync(urls.ToList(), false);
        }
        finally { _addDialogOpen = false; }
    }
}
