/*
 * Builds the main page's dialogs: folder and save-file pickers that return a path or null, the Add
 * dialog for staging links with a mirror-mode choice and tags, a general dialog helper, and a path
 * check used when clipboard artifacts are written to disk. Unless the ModalDialogs setting is on,
 * each dialog first tries FloatingDialog.TryShow and falls back to an in-window ContentDialog when
 * that returns null. The Add dialog keeps its open floating window and textbox in _addFloat and
 * _addFloatUrls, so a repeat call adds to that window instead of opening another. The in-window
 * Add path is guarded by _addDialogOpen. ShowContentAsync runs host ContentDialogs one at a time
 * through _confirmGate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Services;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace TorteFen;

public sealed partial class MainPage
{

    /// <summary>Show the open folder picker and return the chosen path (null when cancelled or
    /// when the picker is unavailable).</summary>
#pragma warning disable CS1998
    private async Task<string?> BrowseFolderAsync()
    {
        // Any picker exception is logged and turned into null, so callers handle an unavailable
        // picker the same way as a cancelled one.
        try
        {
            var picker = new Windows.Storage.Pickers.FolderPicker { SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Downloads };
            // FolderPicker throws when its FileTypeFilter is empty, so a wildcard entry is added.
            picker.FileTypeFilter.Add("*");
            InitializePicker(picker);
            var folder = await picker.PickSingleFolderAsync();
            // PickSingleFolderAsync yields null on cancel, so the result is null rather than an
            // exception.
            return folder?.Path;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag("folder picker unavailable: " + ex.Message);
            return null;
        }
    }

    /// <summary>Save-as picker for the Analyzer "Save to file": suggested name + its original
    /// extension as the file type choice.</summary>
    private async Task<string?> BrowseSaveFileAsync(string suggestedName, string extension)
    {
        try
        {
            var picker = new Windows.Storage.Pickers.FileSavePicker
            {
                SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.Downloads,
                SuggestedFileName = suggestedName
            };
            // The choice label is the extension without its dot; for ".json" the label is "json"
            // and the only allowed type is ".json".
            picker.FileTypeChoices.Add(extension.TrimStart('.'), new List<string> { extension });
            InitializePicker(picker);
            var file = await picker.PickSaveFileAsync();
            // A cancelled save dialog gives a null file, so the result is null.
            return file?.Path;
        }
        catch (Exception ex)
        {
            DesktopCli.Diag("save picker unavailable: " + ex.Message);
            return null;
        }
    }
#pragma warning restore CS1998

    // ==================== Add dialog: per-link mirror mode ====================

    /// <summary>The Add dialog: paste one or more link/magnet lines, choose how the mirror
    /// importer should treat them, add tags, then OK. Shown as a floating window where
    /// possible, else as an in-window dialog. <paramref name="prefill"/> seeds the textbox.</summary>
    internal async Task ShowAddDialogAsync(string? prefill)
    {
        // When the floating Add window already exists, the prefill is appended to its text
        // and the window is brought forward instead of opening a second one.
        if (_addFloat != null)
        {
            // The prefill replaces blank text and otherwise goes on a new line; with "a" already
            // staged and prefill "b" the text becomes "a\nb".
            if (!string.IsNullOrEmpty(prefill) && _addFloatUrls != null)
                _addFloatUrls.Text = string.IsNullOrWhiteSpace(_addFloatUrls.Text)
                    ? prefill : _addFloatUrls.Text + "\n" + prefill;
            // Activation errors are ignored, and the method still returns without opening a second
            // window.
            try { _addFloat.Activate(); } catch { }
            return;
        }
        // While the in-window dialog is open, further calls return at once and their prefill is
        // dropped.
        if (_addDialogOpen) return;
        var urls = new TextBox { PlaceholderText = Loc.Get("Add_Placeholder"), Height = 130, TextWrapping = TextWrapping.Wrap, AcceptsReturn = true, Text = prefill ?? string.Empty };
        ScrollViewer.SetVerticalScrollBarVisibility(urls, ScrollBarVisibility.Auto);
        var hint = new TextBlock { FontSize = 12, TextWrapping = TextWrapping.Wrap, Foreground = (Brush)Application.Current.Resources["TextFillColorTertiaryBrush"] };

        // Mirror mode on the left, tag input on the right, tag chips below.
        var mirrorMode = new CheckBox { Content = new TextBlock { Text = Loc.Get("Add_ModeMirrors"), TextWrapping = TextWrapping.Wrap }, MinWidth = 0, VerticalAlignment = VerticalAlignment.Center };
        // The hint is refreshed on both toggles and once up front, so it matches the checkbox's
        // starting state.
        mirrorMode.Checked += (_, _) => ApplyMirrorModeHint(mirrorMode, hint);
        mirrorMode.Unchecked += (_, _) => ApplyMirrorModeHint(mirrorMode, hint);
        ApplyMirrorModeHint(mirrorMode, hint);
        // One tag list is shared by the tag box handlers, the chip panel and SubmitAddAsync, so
        // chips added here are the tags submitted.
        var tags = new List<string>();
        var chipsPanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4, HorizontalAlignment = HorizontalAlignment.Right, Visibility = Visibility.Collapsed };
        var tagInput = new AutoSuggestBox { PlaceholderText = Loc.Get("Tags_AddPlaceholder"), QueryIcon = IconFont.Fa("", 12), VerticalAlignment = VerticalAlignment.Center };
        tagInput.TextChanged += (_, _) => RefreshTagSuggestions(tagInput, tags);
        tagInput.QuerySubmitted += (_, _) => TryAddTag(tagInput, tags, chipsPanel);
        RenderTagChips(chipsPanel, tags);

        // Opening a link-list file appends its links and continues on the Grab stage.
        bool grabRequested;
        var pickFile = new MenuFlyoutItem { Text = Loc.Get("Add_OpenFile"), Icon = IconFont.Fa("\uF03A") };
        pickFile.Click += async (_, _) =>
        {
            var links = await ImportHelper.ReadLinkListFileAsync();
            if (links == null) return;
            // The flag is set only when the file read returned links; the dialog stays open and
            // the Grab stage follows once it closes, however it closes.
            grabRequested = true;
            urls.Text = string.IsNullOrWhiteSpace(urls.Text) ? links : urls.Text + "\n" + links;
        };
        var grab = new MenuFlyoutItem { Text = Loc.Get("Add_Browse"), Icon = IconFont.Fa("\uF076") };
        grab.Click += async (_, _) =>
        {
            // In floating mode this closes the window with the primary result, so the staged links
            // are submitted before the Grab stage opens. In-window, _addFloat is null, so only the
            // flag is set.
            grabRequested = true;
            if (_addFloat != null) _addFloat.Close(FloatingDialog.PrimaryResult);
        };
        // Assigning here gives grabRequested a definite value before it is read after the dialog
        // closes; the menu handlers can only set it to true.
        grabRequested = false;
        // The paste item's Click handler is attached later, once it is known which host shows the
        // dialog.
        var paste = new MenuFlyoutItem { Text = Loc.Get("BulkPaste_Button"), Icon = IconFont.Fa("\uF0C1") };

        var importBtn = new DropDownButton
        {
            Flyout = new MenuFlyout { Placement = Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.TopEdgeAlignedLeft, Items = { pickFile, grab, paste } },
            Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Children =
            {
                new FontIcon { FontFamily = IconFont.Family, Glyph = "\uF07C", FontSize = 13, Foreground = (Brush)Application.Current.Resources["AppIconBrush"] },
                new TextBlock { Text = Loc.Get("Add_Import") },
            } },
        };
        // The checkbox takes the remaining width and the tag box a fixed 240 pixels in column 1.
        var bottomRow = new Grid { ColumnSpacing = 16 };
        bottomRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        bottomRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(240) });
        Grid.SetColumn(tagInput, 1);
        bottomRow.Children.Add(mirrorMode);
        bottomRow.Children.Add(tagInput);
        var content = new StackPanel { Spacing = 12, MinWidth = 460, Children = { new StackPanel { Spacing = 6, Children = { urls, hint } }, bottomRow, chipsPanel } };
        // The floating window is tried only when modal dialogs are turned off; a null from TryShow
        // falls through to the ContentDialog below.
        if (!_settings.ModalDialogs)
        {
            var floating = FloatingDialog.TryShow(_window, Loc.Get("Add_Title"), content,
                Loc.Get("Add_Primary"), null, Loc.Get("Common_Cancel"),
                580, 470, null, importBtn);
            if (floating != null)
            {
                // Storing the window and textbox lets a repeat call append its prefill here (see
                // the top of this method).
                _addFloat = floating;
                _addFloatUrls = urls;
                paste.Click += async (_, _) =>
                {
                    try
                    {
                        // The handler returns quietly when the clipboard has no text.
                        if (!Windows.ApplicationModel.DataTransfer.Clipboard.GetContent().Contains(
                            Windows.ApplicationModel.DataTransfer.StandardDataFormats.Text)) return;
                        var text = await Windows.ApplicationModel.DataTransfer.Clipboard.GetContent().GetTextAsync();
                        // A confirmation is asked only when text is already staged; declining
                        // leaves everything untouched.
                        if (!string.IsNullOrWhiteSpace(urls.Text) && !await ConfirmDangerAsync(Loc.Get("Clipboard_ConfirmReplace"), Loc.Get("Clipboard_ConfirmReplaceMessage"), Loc.Get("Clipboard_ConfirmReplaceButton"))) return;
                        // Artifacts go to the folder named by TORTEFEN_DOWNLOADS, or to the user
                        // profile when that variable is unset.
                        var r = ClipboardTriage.Triage(text, Environment.GetEnvironmentVariable("TORTEFEN_DOWNLOADS")
                            ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
                        foreach (var art in r.Artifacts)
                        {
                            // Names that resolve outside the destination are logged and skipped;
                            // for example "..\x.bin" gives null.
                            var target = ResolveInsideFolder(r.Dest, art.Name);
                            if (target == null)
                            {
                                DesktopCli.Diag("[clipboard] artifact name outside destination skipped: " + art.Name);
                                continue;
                            }
                            // File.WriteAllBytes overwrites a file that already exists at the
                            // target path.
                            File.WriteAllBytes(target, art.Bytes);
                        }
                        // The triaged links replace the textbox content rather than being appended
                        // to it.
                        urls.Text = r.Links;
                        if (r.Blocked.Length > 0)
                            DesktopCli.Diag($"[clipboard] {r.Blocked.Length} SSRF/header-blocked line(s) skipped");
                    }
                    catch (Exception ex) { DesktopCli.Diag("paste failed: " + ex.Message); }
                };
                // The fields are cleared in finally, even if submitting throws, so the next call
                // opens a new window rather than reusing the closed one.
                try
                {
                    var floatResult = await floating.Result;
                    if (floatResult == ContentDialogResult.Primary)
                        await SubmitAddAsync(urls, mirrorMode, tags);
                }
                finally { _addFloat = null; _addFloatUrls = null; }
                // The Grab stage starts only after the fields are cleared, so an Add call made
                // from there opens a fresh window.
                if (grabRequested) await ShowGrabLinksDialogAsync(null);
                return;
            }
        }
        // A WinUI element can have only one parent, so the button is detached from any panel
        // before it joins the dialog content.
        var floatHost = importBtn.Parent as Panel;
        if (floatHost != null) floatHost.Children.Remove(importBtn);
        content.Children.Add(importBtn);

        // Setting the flag before ShowAsync makes concurrent calls return early; finally resets it
        // on every exit path.
        _addDialogOpen = true;
        try
        {
        var dialog = new ContentDialog
        {
            Title = Loc.Get("Add_Title"), Content = content,
            PrimaryButtonText = Loc.Get("Add_Primary"), CloseButtonText = Loc.Get("Common_Cancel"),
            DefaultButton = ContentDialogButton.Primary, XamlRoot = XamlRoot,
        };
        // Same clipboard handling as the floating branch, attached here because that branch
        // returns before reaching this point.
        paste.Click += async (_, _) =>
        {
            try
            {
                if (!Windows.ApplicationModel.DataTransfer.Clipboard.GetContent().Contains(
                    Windows.ApplicationModel.DataTransfer.StandardDataFormats.Text)) return;
                var text = await Windows.ApplicationModel.DataTransfer.Clipboard.GetContent().GetTextAsync();
                // Already-staged text is only replaced after confirmation.
                if (!string.IsNullOrWhiteSpace(urls.Text) && !await ConfirmDangerAsync(Loc.Get("Clipboard_ConfirmReplace"), Loc.Get("Clipboard_ConfirmReplaceMessage"), Loc.Get("Clipboard_ConfirmReplaceButton"))) return;

                var r = ClipboardTriage.Triage(text, Environment.GetEnvironmentVariable("TORTEFEN_DOWNLOADS")
                    ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
                foreach (var art in r.Artifacts)
                {
                    var target = ResolveInsideFolder(r.Dest, art.Name);
                    if (target == null)
                    {
                        DesktopCli.Diag("[clipboard] artifact name outside destination skipped: " + art.Name);
                        continue;
                    }
                    File.WriteAllBytes(target, art.Bytes);
                }
                urls.Text = r.Links;
                if (r.Blocked.Length > 0)
                    DesktopCli.Diag($"[clipboard] {r.Blocked.Length} SSRF/header-blocked line(s) skipped");
            }
            catch (Exception ex) { DesktopCli.Diag("paste failed: " + ex.Message); }
        };

        var result = await dialog.ShowAsync();
        if (result == ContentDialogResult.Primary) await SubmitAddAsync(urls, mirrorMode, tags);
        // The grab menu item cannot close the ContentDialog, so the flag is acted on after the
        // user closes it, whatever result was chosen.
        if (grabRequested)
        {
            _addDialogOpen = false;   // the continuation reopens Add pre-filled
            await ShowGrabLinksDialogAsync(null);
        }
        }
        finally { _addDialogOpen = false; }
    }

    /// <summary>Always one dialog: a floating window where supported, else an in-window
    /// ContentDialog.</summary>
    private async Task<ContentDialogResult> ShowContentAsync(string title, FrameworkElement body,
        string? primary, string? secondary, string close, int width = 0, int height = 0, Func<bool>? canCommit = null)
    {
        // Callers branch on ContentDialogResult, which the floating window's result maps to directly.
        if (!_settings.ModalDialogs)
        {
            // The synchronous canCommit check is wrapped as an already completed Task<bool>,
            // because the floating window takes an async check.
            var floating = FloatingDialog.TryShow(_window, title, body, primary, secondary, close, width, height, canCommit is null ? null : () => Task.FromResult<bool>(canCommit()), null);
            if (floating != null) return await floating.Result;
        }
        // A ContentDialog allows one open dialog per XamlRoot; a second concurrent ShowAsync
        // throws "dialog is already open", so host dialogs are serialized through this gate.
        await _confirmGate.WaitAsync();
        try
        {
            // Without a primary button, Enter triggers the close button.
            var dialog = new ContentDialog
            {
                Title = title, Content = body, CloseButtonText = close,
                DefaultButton = primary is null ? ContentDialogButton.Close : ContentDialogButton.Primary,
                XamlRoot = XamlRoot,
            };
            if (primary != null) dialog.PrimaryButtonText = primary;
            if (secondary != null) dialog.SecondaryButtonText = secondary;
            // Cancelling the click keeps the dialog open while canCommit returns false, so the
            // primary result is returned only after the check passes.
            if (canCommit != null) dialog.PrimaryButtonClick += (_, e) => e.Cancel = !canCommit();
            return await dialog.ShowAsync();
        }
        finally { _confirmGate.Release(); }
    }

    /// <summary>Full path of <paramref name="name"/> under <paramref name="baseDir"/>, or null
    /// when it would resolve outside that folder.</summary>
    private static string? ResolveInsideFolder(string baseDir, string name)
    {
        // An empty name would resolve to the folder itself, so it is rejected.
        if (string.IsNullOrEmpty(name)) return null;
        // An empty baseDir falls back to the current directory.
        var root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        var full = Path.GetFullPath(Path.Combine(root, name));
        // The trailing separator stops a sibling folder from matching; with root "C:\dl", the path
        // "C:\dl2\a" fails against the prefix "C:\dl\".
        var prefix = Path.EndsInDirectorySeparator(root) ? root : root + Path.DirectorySeparatorChar;
        // Paths are compared case-insensitively on Windows and macOS and exactly elsewhere.
        var comparison = OperatingSystem.IsWindows() || OperatingSystem.IsMacOS()
            ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        // With root "C:\dl", the name "a.txt" gives "C:\dl\a.txt", while "..\evil.txt" resolves to
        // "C:\evil.txt" and gives null.
        return full.StartsWith(prefix, comparison) ? full : null;
    }
}
