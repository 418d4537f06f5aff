/*
 * Asks the user, through modal dialogs built in code, to confirm a download's file name and save
 * folder, and whether to send a Referer for a download. Each method returns a tuple the caller
 * acts on.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.ApplicationModel.DataTransfer;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Pickers;
using Brush = Microsoft.UI.Xaml.Media.Brush;
using Clipboard = Windows.ApplicationModel.DataTransfer.Clipboard;
using ContentDialog = Microsoft.UI.Xaml.Controls.ContentDialog;
using MBButton = Microsoft.UI.Xaml.Controls.Button;
using MenuFlyout = Microsoft.UI.Xaml.Controls.MenuFlyout;
using MenuFlyoutItem = Microsoft.UI.Xaml.Controls.MenuFlyoutItem;
using MenuFlyoutSeparator = Microsoft.UI.Xaml.Controls.MenuFlyoutSeparator;
using Point = Windows.Foundation.Point;
using Window = Microsoft.UI.Xaml.Window;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>
    /// İndirme onayı: dosya adı (izin varsa değiştirilebilir) ve kayıt klasörü.
    /// Boş bırakılan alan önerilen değere döner.
    /// </summary>
    private async Task<(bool Ok, string Name, string Folder)> ConfirmDownloadAsync(
        string name, bool allowRename, string folder, string url, string? warning)
    {
        // When renaming is not allowed, the box still shows the name but cannot be edited, so the
        // suggested name comes back unchanged.
        var nameBox = new TextBox { Header = Loc.Get("Confirm_FileName"), Text = name, IsEnabled = allowRename };
        var folderBox = new TextBox { Header = Loc.Get("Confirm_SaveTo"), Text = folder };
        var panel = new StackPanel { Spacing = 10, MinWidth = 420 };
        // The URL is shown dimmed, small and clipped to three lines, above any warning and the two
        // fields.
        panel.Children.Add(new TextBlock { Text = url, TextWrapping = TextWrapping.Wrap, MaxLines = 3, Opacity = 0.7, FontSize = 12 });
        if (!string.IsNullOrEmpty(warning))
            panel.Children.Add(new TextBlock { Text = warning, TextWrapping = TextWrapping.Wrap });
        panel.Children.Add(nameBox);
        panel.Children.Add(folderBox);

        // Confirm is the primary button and Cancel the close button. No secondary button is
        // offered.
        var result = await ShowContentAsync(Loc.Get("Confirm_Title"), panel, Loc.Get("Confirm_Download"),
            null, Loc.Get("Common_Cancel"), 480, 340, null);

        // Ok is true only for the primary button, yet the name and folder are returned trimmed
        // even on cancel. Example: a folder box left as spaces gives back the original folder.
        return (result == ContentDialogResult.Primary,
                string.IsNullOrWhiteSpace(nameBox.Text) ? name : nameBox.Text.Trim(),
                string.IsNullOrWhiteSpace(folderBox.Text) ? folder : folderBox.Text.Trim());
    }

    /// <summary>
    /// Referer gönderme izni: site adı gösterilir, tam değer açılır bölümde durur;
    /// "bir daha sorma" kutusunun durumu da döner.
    /// </summary>
    private async Task<(bool Allow, bool DontAsk)> ConfirmRefererAsync(DownloadItem item, string referer)
    {
        // The host names the site. When the URL is missing or not absolute, the file name is shown
        // instead.
        var site = Uri.TryCreate(item.Url ?? string.Empty, UriKind.Absolute, out var uri) ? uri.Host : item.FileName;
        var panel = new StackPanel { Spacing = 12, MinWidth = 420 };
        panel.Children.Add(new TextBlock { Text = string.Format(Loc.Get("Referer_Body"), site), TextWrapping = TextWrapping.Wrap });
        // The full Referer value sits collapsed in a selectable monospace block, so it can be read
        // or copied without crowding the prompt.
        var details = new Expander
        {
            Header = Loc.Get("Referer_Show"),
            IsExpanded = false,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Content = new TextBlock
            {
                Text = "Referer: " + referer,
                TextWrapping = TextWrapping.Wrap,
                FontFamily = new FontFamily("Consolas, monospace"),
                FontSize = 12,
                IsTextSelectionEnabled = true,
            },
        };
        panel.Children.Add(details);
        var dontAsk = new CheckBox { Content = Loc.Get("Referer_DontAsk") };
        panel.Children.Add(dontAsk);

        var result = await ShowContentAsync(Loc.Get("Referer_Title"), panel, Loc.Get("Referer_Allow"),
            null, Loc.Get("Referer_Decline"), 520, 420, null);

        // The don't-ask state is returned with either answer, not only with Allow.
        return (result == ContentDialogResult.Primary, dontAsk.IsChecked == true);
    }
}
