/*
 * Turns dropped items, pasted text and clipboard contents into downloads, and hosts the
 * confirmation, organize-into-folder and file-pick dialogs for the main page. Drops send each file
 * path or whitespace-separated token straight to ViewModel.AddDownload. Paste and the clipboard
 * check instead route text to the add dialog or the link grabber. The clipboard check runs on
 * window activation and shares _lastClipboardOffer, so identical text is offered only once in a
 * row. It stays quiet while _addDialogOpen is set or _addFloat is non-null. ConfirmAsync tries the
 * floating dialog first and falls back to a ContentDialog serialized through _confirmGate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services.Llm;
using TorteFen.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.Storage.Pickers;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>Asks for confirmation with a "don't ask again" option. Uses the floating dialog
    /// unless modal dialogs are requested or it is unavailable; modal dialogs are serialized.</summary>
    private async Task<(bool Confirmed, bool DontAskAgain)> ConfirmAsync(string title, string body, string primary)
    {
        // The floating path is used only when modal dialogs are off. When TryConfirmAsync returns
        // no value, control falls through to the modal ContentDialog below.
        if (!_settings.ModalDialogs)
        {
            var floating = await FloatingDialog.TryConfirmAsync(_window, title, body, primary, Loc.Get("Common_Cancel"), Loc.Get("Confirm_DontAskAgain"));
            if (floating.HasValue) return floating.Value;
        }

        // A ContentDialog cannot be shown while another is open, so concurrent callers wait here.
        // The gate is released in finally even if ShowAsync throws.
        await _confirmGate.WaitAsync();
        try
        {
            var dontAsk = new CheckBox { Content = Loc.Get("Confirm_DontAskAgain"), Margin = new Thickness(0, 14, 0, 0) };
            var panel = new StackPanel { Spacing = 2 };
            panel.Children.Add(new TextBlock { Text = body, TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(dontAsk);
            var dialog = new ContentDialog
            {
                Title = title,
                Content = panel,
                PrimaryButtonText = primary,
                CloseButtonText = Loc.Get("Common_Cancel"),
                DefaultButton = ContentDialogButton.Close,
            };
            // The dialog must be given the page's XamlRoot before ShowAsync, or it has no visual
            // tree to appear in.
            dialog.XamlRoot = XamlRoot;
            var result = await dialog.ShowAsync();
            // Close is the default button, so Enter cancels. The checkbox state is returned even
            // on cancel, and an indeterminate (null) state counts as false.
            return (result == ContentDialogResult.Primary, dontAsk.IsChecked.GetValueOrDefault());
        }
        finally
        {
            _confirmGate.Release();
        }
    }

    // Dropped files, web links or text lines each become a download.
    private async void OnDrop(object sender, DragEventArgs e)
    {
        // The overlay is hidden first so it disappears even if reading the drop data fails.
        DropOverlay.Visibility = Visibility.Collapsed;
        // The deferral keeps the drag operation open across the awaits below. It is completed in
        // finally on every path.
        var deferral = e.GetDeferral();
        try
        {
            // Any failure while reading drop data ends silently, and downloads already added
            // before the failure remain queued.
            try
            {
                // Only StorageFile items become downloads, so dropped folders are skipped.
                if (e.DataView.Contains(StandardDataFormats.StorageItems))
                {
                    foreach (var storageItem in await e.DataView.GetStorageItemsAsync())
                    {
                        if (storageItem is StorageFile file)
                            ViewModel.AddDownload(file.Path, null);
                    }
                }

                // A web link takes precedence, and plain text is read only when no usable link was
                // found.
                string? text = null;
                if (e.DataView.Contains(StandardDataFormats.WebLink))
                    text = (await e.DataView.GetWebLinkAsync())?.ToString();
                if (string.IsNullOrWhiteSpace(text) && e.DataView.Contains(StandardDataFormats.Text))
                    text = await e.DataView.GetTextAsync();

                if (!string.IsNullOrWhiteSpace(text))
                {
                    // No link check happens here: "a b\nc" yields three AddDownload calls, for
                    // "a", "b" and "c".
                    foreach (var link in text.Split(new[] { '\r', '\n', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                        ViewModel.AddDownload(link, null);
                }
            }
            catch
            {
            }
        }
        finally
        {
            deferral.Complete();
        }
    }

    // Clipboard monitoring: on activation, offer a new download link once.
    private async void OnWindowActivatedCheckClipboard(object sender, WindowActivatedEventArgs args)
    {
        // Every activation state other than Deactivated, such as code or pointer activation,
        // continues to the check.
        if (args.WindowActivationState == Microsoft.UI.Xaml.WindowActivationState.Deactivated) return;
        if (!_settings.MonitorClipboard || _addDialogOpen || _addFloat != null) return;

        // After the short delay, the guard is tested again because an add dialog may have opened
        // while waiting.
        await Task.Delay(150);
        if (_addDialogOpen || _addFloat != null) return;

        string? text;
        try
        {
            var content = Clipboard.GetContent();
            if (!content.Contains(StandardDataFormats.Text)) return;
            text = (await content.GetTextAsync())?.Trim();
        }
        catch
        {
            return;
        }

        if (string.IsNullOrEmpty(text) || !LooksLikeDownloadLink(text)) return;
        // An ordinal match with the last offered text skips the offer, even if that dialog was
        // dismissed. Copying different text resets this.
        if (string.Equals(text, _lastClipboardOffer, StringComparison.Ordinal)) return;
        // The text is recorded before the dialog is shown, so a reactivation while it is open
        // cannot offer it a second time.
        _lastClipboardOffer = text;
        await ShowAddDialogAsync(text);
    }

    // Moves a file into a subfolder suggested by the language model, after the user confirms it.
    private async Task OrganizeAsync(DownloadItem item)
    {
        // Organizing needs the language model, so without it only the explanatory notice is shown.
        if (!_llm.IsAvailable)
        {
            await ShowNeedAiAsync(Loc.Get("Ctx_Organize"));
            return;
        }

        var existing = ViewModel.ExistingSubfolders(item, 60);
        var excerpt = MainViewModel.TryReadTextExcerpt(item, 2000);
        var suggestion = await new SmartOrganizer(_llm).SuggestFolderAsync(item.FileName, new List<string>(item.Tags), existing, excerpt, default);

        // A null suggestion leaves the box empty, which disables Move until the user types a
        // folder name.
        var box = new TextBox { Text = suggestion ?? string.Empty, Header = Loc.Get("Organize_FolderLabel"), PlaceholderText = "Documents/Specs" };
        box.Width = 360;
        var panel = new StackPanel { Spacing = 8 };
        panel.Children.Add(new TextBlock { Text = Loc.Get("Organize_Prompt"), TextWrapping = TextWrapping.Wrap, Opacity = 0.8 });
        panel.Children.Add(box);
        var dialog = new ContentDialog
        {
            Title = Loc.Get("Ctx_Organize"),
            Content = panel,
            PrimaryButtonText = Loc.Get("Organize_Move"),
            CloseButtonText = Loc.Get("Common_Cancel"),
            DefaultButton = ContentDialogButton.Primary,
        };
        dialog.XamlRoot = XamlRoot;
        // The initial enabled state is set here because TextChanged alone would not cover the
        // prefilled suggestion.
        dialog.IsPrimaryButtonEnabled = box.Text.Trim().Length > 0;
        box.TextChanged += (_, _) => dialog.IsPrimaryButtonEnabled = box.Text.Trim().Length > 0;

        if (await dialog.ShowAsync() != ContentDialogResult.Primary) return;

        var folder = box.Text.Trim();
        // A false result from MoveToSubfolder means the file was not moved, and the user is told
        // so.
        if (!ViewModel.MoveToSubfolder(item, folder))
            await ShowNoticeAsync(Loc.Get("Organize_UnableTitle"), Loc.Get("Organize_UnableBody", item.FileName));
    }

    // Paste: links only go to the add dialog, any other text to the link grabber.
    internal async Task PasteToAddAsync()
    {
        string? text;
        try
        {
            var content = Clipboard.GetContent();
            if (!content.Contains(StandardDataFormats.Text)) return;
            text = (await content.GetTextAsync())?.Trim();
        }
        catch
        {
            return;
        }

        if (string.IsNullOrEmpty(text)) return;

        var lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // The text is non-empty after Trim, so at least one line exists. The length check keeps
        // allLinks false for zero lines regardless.
        bool allLinks = lines.Length != 0;
        foreach (var line in lines)
        {
            if (!LooksLikeDownloadLink(line))
            {
                allLinks = false;
                break;
            }
        }

        // The full trimmed text is passed on rather than the split lines.
        if (allLinks)
            await ShowAddDialogAsync(text);
        else
            await ShowGrabLinksDialogAsync(text);
    }

    // Returns the picked file's path, or null when cancelled or no picker is available.
    private async Task<string?> PickFileAsync(string[] extensions)
    {
        // Any exception from creating or showing the picker is logged and treated like a cancel.
        try
        {
            var picker = new FileOpenPicker { SuggestedStartLocation = PickerLocationId.Downloads };
            foreach (var extension in extensions)
                picker.FileTypeFilter.Add(extension);
            // An empty extension list becomes the "*" filter, which allows any file type.
            if (extensions.Length == 0)
                picker.FileTypeFilter.Add("*");
            // The picker is prepared through InitializePicker before PickSingleFileAsync is
            // called.
            InitializePicker(picker);
            var file = await picker.PickSingleFileAsync();
            return file?.Path;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag("file picker unavailable: " + ex.Message);
            return null;
        }
    }
}
