namespace TorteFen;

using TorteFen.Helpers;
using TorteFen.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using ColumnDefinition = Microsoft.UI.Xaml.Controls.ColumnDefinition;
using Orientation = Microsoft.UI.Xaml.Controls.Orientation;

public sealed partial class MainPage : Page
{
    /// <summary>
    /// State of the "Create Torrent" dialog: the picked source and the option
    /// inputs. Builds a .torrent for the source without touching the upload
    /// queue, keeping the source intact.
    /// </summary>
    private sealed class CreateTorrentState
    {
        public MainPage owner = null!;
        public string? sourcePath;
        public TextBlock sourceLabel = null!;
        public TextBlock status = null!;
        public CheckBox privateFlag = null!;
        public TextBox comment = null!;
        public ComboBox pieceSize = null!;
        public TextBox trackers = null!;

        public async void OnPickFileClick(object sender, RoutedEventArgs e)
        {
            string? picked = await owner.PickFileAsync();
            if (picked is null)
                return; // cancelled

            sourcePath = picked;
            sourceLabel.Text = picked;
        }

        public async void OnPickFolderClick(object sender, RoutedEventArgs e)
        {
            string? picked = await owner.PickFolderAsync();
            if (picked is null)
                return; // cancelled

            sourcePath = picked;
            sourceLabel.Text = picked;
        }

        // Ask where the .torrent should go, then create it, reporting the
        // outcome in the dialog's status text.
        public async Task<bool> RunCreateTorrentAsync()
        {
            if (sourcePath is null || (!File.Exists(sourcePath) && !Directory.Exists(sourcePath)))
            {
                status.Text = TorteFen.Helpers.Loc.Get("CreateTorrent_PickFirst");
                return false;
            }

            string suggestedName = Path.GetFileName(sourcePath.TrimEnd(Path.DirectorySeparatorChar));
            string? dest = await owner.PickSaveFileAsync(suggestedName, ".torrent");
            if (dest is null)
                return false; // keep the dialog open so the user can re-try

            status.Text = TorteFen.Helpers.Loc.Get("CreateTorrent_Working");
            try
            {
                var creator = new MonoTorrent.TorrentCreator(
                    MonoTorrent.TorrentType.V1Only) // V1: broadest compat with seeding clients
                {
                    CreatedBy = "TorteFen",
                    Private = privateFlag.IsChecked == true,
                    Comment = comment.Text?.Trim() ?? string.Empty,
                };

                if (pieceSize.SelectedItem is ComboBoxItem pieceItem
                    && pieceItem.Tag is int pieceBytes && pieceBytes > 0)
                {
                    creator.PieceLength = pieceBytes;
                }

                // One tracker URL per line; each becomes its own tier.
                foreach (string t in (trackers.Text ?? string.Empty).Split('\n', '\r'))
                {
                    string url = t.Trim();
                    if (url.Length == 0) continue;
                    creator.Announces.Add(new List<string> { url });
                }

                var source = new MonoTorrent.TorrentFileSource(sourcePath);
                await creator.CreateAsync(source, dest);
                status.Text = TorteFen.Helpers.Loc.Get("CreateTorrent_Done", Path.GetFileName(dest));
            }
            catch (Exception ex)
            {
                status.Text = TorteFen.Helpers.Loc.Get("CreateTorrent_Failed", TorteFen.Helpers.DownloadError.Describe(ex));
            }
            return false; // keep dialog open to show result
        }

        public async void OnPrimaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs e)
        {
            // Keep the dialog open while we work so the status text is visible.
            var deferral = e.GetDeferral();
            try
            {
                e.Cancel = !await RunCreateTorrentAsync();
            }
            finally
            {
                deferral.Complete();
            }
        }
    }
}
