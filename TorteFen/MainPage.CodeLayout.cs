/*
 * Builds the main page's root setup and its chain of link-adding dialogs in code. On navigation
 * the page shows either the first-run carousel or the trainer check. The Add dialog collects URLs,
 * tags and a folder and hands them to the view model as plain or mirror downloads. Its Grab button
 * closes it and opens the find-links flow instead. That flow's extracted and filtered links come
 * back into a fresh Add dialog as prefilled text. Each dialog keeps its state in local variables
 * captured by its nested handlers, so nothing leaks between openings except the selected folder
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorteFen.Controls;
using TorteFen.Core;
using TorteFen.Dialogs;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.Views.Pro;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.System;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    // Root layout: the page background, the drop target and the page's
    // keyboard shortcuts (Ctrl+V, Ctrl+F).
    private void BuildRootLayout()
    {
        // The page background is looked up once, by key, from the application resources.
        Background = (Brush)Application.Current.Resources["ApplicationPageBackgroundThemeBrush"];

        // All three drag events are wired on the root host, so a drag anywhere over the page
        // reaches these handlers.
        RootHost.DragOver += OnRootDragOver;
        RootHost.Drop += OnRootDrop;
        RootHost.DragLeave += OnRootDragLeave;

        // Accelerators added to the page fire while focus is anywhere inside it, so Ctrl+V works
        // without first focusing a particular control.
        var paste = new KeyboardAccelerator { Modifiers = VirtualKeyModifiers.Control, Key = VirtualKey.V };
        paste.Invoked += OnPasteAccelerator;
        KeyboardAccelerators.Add(paste);

        var find = new KeyboardAccelerator { Modifiers = VirtualKeyModifiers.Control, Key = VirtualKey.F };
        find.Invoked += OnFindAccelerator;
        KeyboardAccelerators.Add(find);
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);

        // First run: a carousel fills the screen until the user finishes it.
        FirstRunHost.Visibility = Visibility.Visible;
        // Visibility is set before these checks so the carousel shows on both first-run paths.
        // This early return stops a second navigation from stacking another deck on the one
        // already shown.
        if (!_settings.FirstRunDone && FirstRunHost.Children.Count > 0) return;
        if (!_settings.FirstRunDone && FirstRunHost.Children.Count == 0)
        {
            // Density is captured before the carousel runs because the deck can change it in the
            // settings. The comparison in onDone then rebuilds the view menu and layout only when
            // it really changed, for example Comfort before and Compact after.
            var densityBefore = _settings.Density;
            var deck = new FirstRun(_settings, onDone: () =>
            {
                FirstRunHost.Children.Clear();
                FirstRunHost.Visibility = Visibility.Collapsed;
                // Density applies on any exit path, not only the last slide.
                if (_settings.Density != densityBefore)
                {
                    BuildViewMenu();
                    ApplyDensity();
                    ResizeForDensity();
                }
                // The trainer check waits until the carousel is gone. Returning users reach the
                // same call straight away at the end of this method.
                ShowTrainerIfNew();
            });
            // Returning here leaves the host visible over the page until onDone collapses it.
            FirstRunHost.Children.Add(deck.Build());
            return;
        }
        // Once the first run is done the host is hidden again, undoing the Visible set above.
        FirstRunHost.Visibility = Visibility.Collapsed;

        ShowTrainerIfNew();
    }


    // Paste URLs. Per-batch tags and the target folder are applied to
    // whatever the dialog adds.
    private async System.Threading.Tasks.Task ShowAddLinksAsync(string? prefill = null)
    {
        // The prefill lets the find-links flow reopen this dialog with its chosen links already in
        // the box, one per line.
        var urls = new TextBox { PlaceholderText = Loc.Get("Add_UrlPlaceholder"), AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 160, Text = prefill ?? string.Empty };
        var hint = Subtle(Loc.Get("Add_MirrorHint"), 12);
        // Loaded file text goes on a new line below whatever the box already holds. It replaces
        // the box instead when the box is blank or only whitespace.
        async void PasteCb(object a, RoutedEventArgs b)
        {
            var path = await PickFileAsync(".txt", ".md", ".metalink", ".meta4");
            if (path is null) return;
            try
            {
                var text = await System.IO.File.ReadAllTextAsync(path);
                urls.Text = string.IsNullOrWhiteSpace(urls.Text) ? text : urls.Text + "\n" + text;
            }
            catch
            {
                // An unreadable file leaves the list as it was.
            }
        }
        var pasteTxt = new Button { Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 }.Add(IconFont.Fa("\uF15C", 13)).Add(Loc.Text("Add_PasteTxt")), Style = (Style)Application.Current.Resources["SubtleButtonStyle"] };
        ToolTipService.SetToolTip(pasteTxt, Loc.Get("Addax_LoadTxt"));
        pasteTxt.Click += PasteCb;
        Subtle(pasteTxt);
        // Unlike the text loader, picking a torrent replaces the whole box with the file's path.
        async void PasteTorrent(object a, RoutedEventArgs b) { if (await PickFileAsync(".torrent") is { } t) urls.Text = t; }
        var pasteTorrent = new Button { Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 }.Add(IconFont.Fa("\uF0AE", 13)).Add(Loc.Text("Addax_PickTorrent")), Style = (Style)Application.Current.Resources["SubtleButtonStyle"] };
        ToolTipService.SetToolTip(pasteTorrent, Loc.Get("Addax_LoadTorrent"));
        pasteTorrent.Click += PasteTorrent;
        Subtle(pasteTorrent);
        var mirrorMode = new CheckBox { Content = Loc.Get("Add_Mirror") };
        // Checking the mirror box shows the mirror hint, and unchecking it shows the batch hint.
        // The call right after the wiring replaces the hint the TextBlock was created with, since
        // the box starts unchecked.
        void UpdateHint() => hint.Text = Loc.Get(mirrorMode.IsChecked ?? false ? "Add_MirrorHint" : "Add_BatchHint");
        mirrorMode.Checked += (_, _) => UpdateHint();
        mirrorMode.Unchecked += (_, _) => UpdateHint();
        UpdateHint();
        var chipsPanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
        // Tags chosen in this dialog live only in this list, which the chips, the suggestion
        // filter and the final add call all read.
        var tags = new List<string>();
        var tagInput = new AutoSuggestBox { PlaceholderText = Loc.Get("Add_TagsPlaceholder") };
        void RefreshTags()
        {
            // Suggestions are every known tag not yet chosen, narrowed to those containing the
            // typed text, ignoring case. An empty query lists them all. Example: with Work chosen,
            // typing "o" offers Photos but not Work.
            var q = tagInput.Text?.Trim() ?? string.Empty;
            // Suggestions exclude chips already added: AutoSuggestBox rebuilds
            // its suggestion list on every keystroke, which would wipe them.
            tagInput.ItemsSource = ViewModel.AllKnownTags()
                .Where(t => !tags.Contains(t, StringComparer.OrdinalIgnoreCase))
                .Where(t => q.Length == 0 || t.Contains(q, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        // Only user typing refreshes suggestions. The programmatic clear in QuerySubmitted is not
        // user input, so that handler calls RefreshTags itself.
        tagInput.TextChanged += (_, args) => { if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput) RefreshTags(); };
        tagInput.QuerySubmitted += (sender, args) =>
        {
            // A picked suggestion wins over the typed text. Blanks and tags already chosen, in any
            // letter case, are ignored, but the box is cleared either way.
            var t = (args.ChosenSuggestion as string ?? args.QueryText)?.Trim() ?? string.Empty;
            if (t.Length > 0 && !tags.Contains(t, StringComparer.OrdinalIgnoreCase)) { tags.Add(t); RebuildChips(); }
            sender.Text = string.Empty;
            RefreshTags();
        };
        // Each rebuild discards all chips, recreates one per tag, and hides the panel when none
        // remain.
        void RebuildChips()
        {
            chipsPanel.Children.Clear();
            chipsPanel.Visibility = tags.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            foreach (var tag in tags)
            {
                var remove = new Button
                {
                    Content = IconFont.Fa("\uF00D", 10), Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
                    BorderThickness = new Thickness(0), Padding = new Thickness(4, 2, 4, 2), VerticalAlignment = VerticalAlignment.Center
                };
                // Removing a chip rebuilds the row and refreshes suggestions so the removed tag
                // can be suggested again.
                remove.Click += (_, _) => { tags.Remove(tag); RebuildChips(); RefreshTags(); };
                chipsPanel.Children.Add(new Border
                {
                    Background = (Brush)Application.Current.Resources["ControlFillColorSecondaryBrush"], CornerRadius = new CornerRadius(4), Padding = new Thickness(8, 1, 2, 1),
                    Child = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 2, VerticalAlignment = VerticalAlignment.Center }
                        .Add(new TextBlock { Text = tag, FontSize = 12, VerticalAlignment = VerticalAlignment.Center })
                        .Add(remove)
                });
            }
        }
        var browseBtn = new Button { Content = Loc.Text("Add1_Browse") };
        // The folder lands in a page field, not a local, so a choice outlives this dialog and is
        // what the final add call receives as the target folder.
        async void BrowseCb(object a, RoutedEventArgs b) { if (await PickFolderAsync() is { } dir) _addSelectedFolder = dir; }
        browseBtn.Click += BrowseCb;
        var grabRequested = false;
        // This is declared before it is assigned because GrabCb must close the dialog. The button
        // can only be clicked after Show has returned and the variable is set.
        FloatingDialog floating = null!;
        void GrabCb(object a, RoutedEventArgs b)
        {
            grabRequested = true;
            // Grab closes the dialog with no result. The flag, not the result, tells the code
            // after the wait to switch to the find-links flow.
            floating.Complete(ContentDialogResult.None);
        }
        var grabBtn = new Button { Content = Loc.Text("LinkPicker_Grab"), Style = (Style)Application.Current.Resources["SubtleButtonStyle"] };
        ToolTipService.SetToolTip(grabBtn, Loc.Get("LinkPicker_Grab"));
        grabBtn.Click += GrabCb;
        Subtle(grabBtn);
        floating = FloatingDialog.Show(new StackPanel().Add(pasteTxt).Add(pasteTorrent),
            primary: Loc.Get("Add_Start"),
            leftExtra: grabBtn,
            content: new StackPanel { Spacing = 8 }
                .Add(Subtle(Loc.Get("Add_About"), 12)).Add(urls)
                .Add(new Expander { Header = Loc.Get("Add_Advanced"), Content = (object)new StackPanel { Spacing = 6 }.Add(mirrorMode).Add(hint).Add(new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 }.Add(tagInput).Add(browseBtn)).Add(chipsPanel) }));
        // Item2 of the wait result is the button the dialog closed with.
        var close = (await floating.WaitAsync(_settings.AreaConfirmed ? 30 : 0)).Item2;
        // This check comes before the result check because a grab closes with None, which would
        // otherwise look like a cancel.
        if (grabRequested)
        {
            await ShowFindLinksAsync();
            return;
        }
        if (close != ContentDialogResult.Primary) return;
        // In mirror mode the pasted URLs go to AddMirrors, otherwise to AddUrls. Both get the same
        // folder and tag list.
        var reports = mirrorMode.IsChecked == true
            ? ViewModel.AddMirrors(urls.Text, _addSelectedFolder, tags)
            : ViewModel.AddUrls(urls.Text, _addSelectedFolder, tags);
        // Reports are announced one at a time, each awaited before the next.
        foreach (var report in reports) await AnnounceReportAsync(report);
    }


    // Find links: the user pastes a page's text, the triage service extracts
    // the links from it, and the picker lets the user choose which to add.
    private async System.Threading.Tasks.Task ShowFindLinksAsync()
    {
        var box = new TextBox { PlaceholderText = Loc.Get("BulkPaste_Urls"), AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 160 };
        var status = Subtle(Loc.Get("LinkPicker_Hint"), 12);
        var triage = new LinkTriage();
        // This is set only by a successful extraction, so it stays null whenever extraction failed
        // or found nothing.
        IReadOnlyList<string>? urls = null;

        async System.Threading.Tasks.Task<bool> ExtractAsync()
        {
            // Each failure path writes its reason into the status line and returns false. That
            // keeps the dialog open so the user can edit the text and try again.
            if (string.IsNullOrWhiteSpace(box.Text))
            {
                status.Text = Loc.Get("BulkPaste_Empty");
                return false;
            }
            status.Text = Loc.Get("BulkPaste_Working");
            try
            {
                // No cancellation token is passed, and the AI-filter setting goes to the triage
                // service unchanged.
                var found = await triage.ExtractAsync(box.Text, _settings.AiFilterGrabbedLinks, default);
                if (found.Count == 0)
                {
                    status.Text = Loc.Get("BulkPaste_None");
                    return false;
                }
                urls = found;
                return true;
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                return false;
            }
        }

        var dialog = new ContentDialog
        {
            XamlRoot = XamlRoot,
            Content = new StackPanel { Spacing = 8 }.Add(status).Add(box),
            PrimaryButtonText = Loc.Get("LinkPicker_Grab"),
            CloseButtonText = Loc.Get("Cancel"),
            DefaultButton = ContentDialogButton.Primary,
        };
        // The dialog stays open until extraction succeeds or the user cancels.
        dialog.PrimaryButtonClick += async (_, args) =>
        {
            // The deferral holds the dialog while the async extraction runs. Setting Cancel before
            // completing it stops the primary button from closing the dialog.
            var deferral = args.GetDeferral();
            try
            {
                if (!await ExtractAsync()) args.Cancel = true;
            }
            finally
            {
                deferral.Complete();
            }
        };
        // Cancel, or any close without a successful extraction, ends the flow here.
        if (await dialog.ShowAsync() != ContentDialogResult.Primary || urls is null) return;
        var picked = await ShowLinkPickerAsync(urls.ToList());
        // An empty pick does not reopen the Add dialog. It can come from unchecking every link or
        // from accepting before the links loaded.
        if (picked is null || picked.Count == 0) return;
        // The chosen links go back into the Add dialog for review.
        await ShowAddLinksAsync(string.Join("\n", picked));
    }

    // The finished list, reviewable before it lands in Add URLs: every link
    // starts checked, the user unchecks what they decided they do not want.
    private async System.Threading.Tasks.Task<List<string>?> ShowLinkPickerAsync(List<string> urls)
    {
        var list = new StackPanel { Spacing = 4 };
        var checks = new List<CheckBox>();
        // This holds the list the checkboxes were built from, so the result can pair each box with
        // its URL by position.
        var current = new List<string>();
        // LoadAsync may finish after the dialog is dismissed, and this flag lets it skip filling a
        // dialog no longer shown.
        var closed = false;
        var header = new TextBlock { Text = Loc.Get("LinkPicker_Fetching") };
        var loading = new StackPanel { Spacing = 8 }.Add(new ProgressBar { IsIndeterminate = true }).Add(header);
        var all = new CheckBox { Content = Loc.Get("LinkPicker_SelectAll"), IsChecked = true, Visibility = Visibility.Collapsed };
        // Select all sets every box to its own state. Unchecking a single link leaves this box as
        // it was.
        all.Checked += (_, _) => { foreach (var c in checks) c.IsChecked = true; };
        all.Unchecked += (_, _) => { foreach (var c in checks) c.IsChecked = false; };
        var scroll = new ScrollViewer { Content = list, MaxHeight = 300, Visibility = Visibility.Collapsed };
        void Choose(List<string> finalUrls)
        {
            current = finalUrls;
            checks.Clear(); list.Children.Clear();
            foreach (var url in finalUrls)
            {
                var box = new CheckBox { IsChecked = true, Content = new TextBlock { Text = url, TextWrapping = TextWrapping.Wrap } };
                checks.Add(box); list.Children.Add(box);
            }
            header.Text = Loc.Get("LinkPicker_Header", finalUrls.Count);
            loading.Visibility = Visibility.Collapsed;
            all.Visibility = Visibility.Visible;
            scroll.Visibility = Visibility.Visible;
        }

        var picker = FloatingDialog.Show(new StackPanel { Spacing = 8 }.Add(loading)
            .Add(all).Add(scroll), width: 640, primary: Loc.Get("LinkPicker_Add"));
        // Loading starts without being awaited so the dialog appears at once with its progress
        // bar, and Choose later swaps that for the list.
        _ = LoadAsync();
        var result = (await picker.WaitAsync()).Item2;
        closed = true;
        if (result != ContentDialogResult.Primary) return null;
        // Boxes and URLs are zipped in order. Example: with three links and the second unchecked,
        // the first and third are returned. If the dialog is accepted before loading finishes,
        // there are no boxes and the list is empty.
        return checks.Zip(current).Where(z => z.First.IsChecked == true).Select(z => z.Second).ToList();

        // Filters the list; falls back to the unfiltered list when filtering
        // fails or leaves nothing.
        async System.Threading.Tasks.Task LoadAsync()
        {
            // This starts as the unfiltered list, and a filtered result replaces it only when it
            // keeps at least one link.
            var final = urls;
            try
            {
                var filtered = (await ViewModel.FilterGrabbedLinksAsync(urls)).ToList();
                if (filtered.Count > 0) final = filtered;
            }
            catch
            {
                // The unfiltered list is still usable.
            }
            if (!closed) Choose(final);
        }
    }
}
