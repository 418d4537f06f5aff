namespace TorteFen;

using TorteFen.Helpers;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

/// <summary>
/// Small state holders shared by the page's modal dialogs: cancelling work
/// when a dialog closes, enabling the primary button only for non-empty
/// input, and looking up the buttons of the download-action picker.
/// </summary>
public sealed partial class MainPage : Page
{
    private sealed class DialogCancellation
    {
        public CancellationTokenSource cts = null!;

        public void OnDialogClosed(ContentDialog sender, ContentDialogClosedEventArgs args)
        {
            cts.Cancel();
        }
    }

    private sealed class RequiredTextInput
    {
        public ContentDialog dialog = null!;
        public TextBox box = null!;

        public void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            dialog.IsPrimaryButtonEnabled = box.Text.Trim().Length > 0;
        }
    }

    private sealed partial class DownloadActionPicker
    {
        public (DownloadAction, Button)[] buttons = null!;
        public List<DownloadAction> configured = null!;
        public MainPage owner = null!;

        public bool HasButton(DownloadAction action)
        {
            return buttons.Any(b => b.Item1 == action);
        }

        public UIElement GetButton(DownloadAction action)
        {
            return buttons.First(b => b.Item1 == action).Item2;
        }

        public bool IsNotConfigured((DownloadAction, Button) b)
        {
            return !configured.Contains(b.Item1);
        }
    }
}
