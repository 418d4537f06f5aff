/*
 * Builds and shows a dialog that makes a new torrent from a picked file or folder, with optional
 * trackers, piece size, private flag and comment. The two picker buttons write into a shared
 * sourcePath variable, which the local CreateAsync reads. CreateAsync is handed either to a
 * floating window or to a ContentDialog's primary button, and on success the created torrent is
 * queued. The _addDialogOpen flag is also checked by the link-grabbing dialog, so only one of
 * these add dialogs is open at a time.
 */
using System.IO;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Torrent;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.Storage.Pickers;

namespace TorteFen;

public sealed partial class MainPage
{
    private async Task ShowCreateTorrentDialogAsync()
    {
        // Returns at once while another add dialog is open; the finally block clears the flag
        // however this dialog ends, including on an exception.
        if (_addDialogOpen) return;
        _addDialogOpen = true;
        try
        {
            // Null until a picker returns something; it is captured by both click handlers and by
            // CreateAsync, so the last pick wins and a cancelled pick keeps the earlier one.
            string? sourcePath = null;
            var sourceLabel = new TextBlock
            {
                Text = Loc.Get("CreateTorrent_NoSource"), Opacity = 0.7,
                FontSize = 12, TextWrapping = TextWrapping.Wrap
            };
            var pickFile = new Button { Content = Loc.Get("CreateTorrent_File") };
            var pickFolder = new Button { Content = Loc.Get("CreateTorrent_Folder") };
            pickFile.Click += async (_, __) =>
            {
                var picker = new FileOpenPicker { SuggestedStartLocation = PickerLocationId.Downloads };
                picker.FileTypeFilter.Add("*");
                InitializePicker(picker);
                var file = await picker.PickSingleFileAsync();
                if (file != null) { sourcePath = file.Path; sourceLabel.Text = file.Name; }
            };
            pickFolder.Click += async (_, __) =>
            {
                var picker = new FolderPicker { SuggestedStartLocation = PickerLocationId.Downloads };
                picker.FileTypeFilter.Add("*");
                InitializePicker(picker);
                var folder = await picker.PickSingleFolderAsync();
                if (folder != null) { sourcePath = folder.Path; sourceLabel.Text = folder.Name; }
            };
            var sourceRow = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
            sourceRow.Children.Add(pickFile);
            sourceRow.Children.Add(pickFolder);

            var trackers = new TextBox { Header = Loc.Get("CreateTorrent_Trackers"), AcceptsReturn = true, Height = 80, PlaceholderText = "udp://tracker.example.org:1337/announce" };
            var pieceSize = new ComboBox { Header = Loc.Get("CreateTorrent_PieceSize"), HorizontalAlignment = HorizontalAlignment.Stretch };
            // Tag holds the piece length in bytes, with 0 meaning automatic; 256 KB is stored as
            // 262144 and 4096 KB as 4194304.
            pieceSize.Items.Add(new ComboBoxItem { Content = Loc.Get("CreateTorrent_PieceAuto"), Tag = 0 });
            foreach (var kb in new[] { 256, 512, 1024, 2048, 4096 })
                pieceSize.Items.Add(new ComboBoxItem { Content = $"{kb} KB", Tag = kb * 1024 });
            pieceSize.SelectedIndex = 0;
            var privateFlag = new CheckBox { Content = Loc.Get("CreateTorrent_Private") };
            var comment = new TextBox { Header = Loc.Get("CreateTorrent_Comment") };
            var status = new TextBlock { Opacity = 0.85, FontSize = 12, TextWrapping = TextWrapping.Wrap };

            var content = new StackPanel { Spacing = 10, MinWidth = 440 };
            content.Children.Add(sourceRow);
            content.Children.Add(sourceLabel);
            content.Children.Add(trackers);
            content.Children.Add(pieceSize);
            content.Children.Add(privateFlag);
            content.Children.Add(comment);
            content.Children.Add(status);

            async Task<bool> CreateAsync()
            {
                // Rechecks the path at create time, so a source deleted or moved after picking is
                // reported rather than passed on; returning false keeps the dialog open.
                if (string.IsNullOrWhiteSpace(sourcePath) || (!File.Exists(sourcePath) && !Directory.Exists(sourcePath)))
                { status.Text = Loc.Get("CreateTorrent_NoSource"); return false; }
                // Any failure from here through queueing lands in the catch below, which shows the
                // message in the status line and returns false so the user can correct the input
                // and retry.
                try
                {
                    // Splits on both \n and \r, trims, and drops empty entries, so "a\r\n\r\n b"
                    // yields ["a", "b"].
                    var lines = (trackers.Text ?? string.Empty).Split('\n', '\r')
                        .Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
                    status.Opacity = 1; status.Text = Loc.Get("CreateTorrent_Working");
                    // The controls are read here, on the UI thread; the worker gets their values.
                    var pieceLength = ((ComboBoxItem)pieceSize.SelectedItem) is { Tag: int pl and > 0 } ? pl : 0;
                    var isPrivate = privateFlag.IsChecked == true;
                    var commentText = comment.Text;
                    // All tracker URLs go in as one list inside a one-element array, or null when
                    // none were entered; creation runs on a thread-pool thread.
                    var path = await Task.Run(() => TorrentCreator.Create(sourcePath!,
                        lines.Count > 0 ? new[] { lines } : null, pieceLength, isPrivate, commentText));
                    _queue.AddTorrentFile(path, sourcePath);
                    TrySay(Loc.Get("Say_Tor_Created"));
                    return true;
                }
                catch (Exception ex) { status.Opacity = 1; status.Text = ex.Message; return false; }
            }

            // When modal dialogs are off and TryShow yields a window, that window drives
            // CreateAsync and this method waits on its Result; otherwise a ContentDialog shows the
            // same content panel.
            if (!_settings.ModalDialogs
                && FloatingDialog.TryShow(_window!, Loc.Get("CreateTorrent_Title"), content,
                    Loc.Get("CreateTorrent_Create"), null, Loc.Get("Common_Cancel"), 520, 540, CreateAsync, null) is { } floating)
            {
                await floating.Result;
                return;
            }
            var dialog = new ContentDialog
            {
                Title = Loc.Get("CreateTorrent_Title"), Content = content,
                PrimaryButtonText = Loc.Get("CreateTorrent_Create"),
                CloseButtonText = Loc.Get("Common_Cancel"),
                DefaultButton = ContentDialogButton.Primary
            };
            dialog.XamlRoot = XamlRoot;
            dialog.PrimaryButtonClick += async (_, args) =>
            {
                // The deferral keeps the dialog from closing while CreateAsync is awaited; setting
                // Cancel on a false result keeps it open so the status message stays visible.
                var defer = args.GetDeferral();
                try { if (!await CreateAsync()) args.Cancel = true; }
                catch (Exception ex) { status.Opacity = 1; status.Text = ex.Message; args.Cancel = true; }
                finally { defer.Complete(); }
            };
            await dialog.ShowAsync();
        }
        finally { _addDialogOpen = false; }
    }
}
