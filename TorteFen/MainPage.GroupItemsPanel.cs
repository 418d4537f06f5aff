/*
 * Builds the items panel for a download group's tiles: a VariableSizedWrapGrid that gives each
 * tile a fixed cell.
 */
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.ApplicationModel.DataTransfer;
using Windows.System;
using Windows.UI;
using Windows.UI.ViewManagement;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    // Wrapping panel used for the tiles inside each download group.
    private static ItemsPanelTemplate CreateGroupItemsPanelTemplate()
    {
        // The factory ignores both arguments and returns a new grid on every call. Horizontal
        // orientation fills a row of 252-wide by 272-tall cells, then wraps to the next row.
        return Uno.UI.Helpers.MarkupHelper.CreateItemsPanelTemplate(null, (_, _) => new VariableSizedWrapGrid
        {
            Orientation = Orientation.Horizontal,
            ItemWidth = 252d,
            ItemHeight = 272d
        });
    }
}
