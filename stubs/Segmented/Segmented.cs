// Stand-in for the Segmented control of CommunityToolkit.WinUI.Controls.Segmented (that package is not served here):
// a single-selection list whose items sit in one row; callers use Items and SelectedIndex.
using Microsoft.UI.Xaml.Controls;
using Uno.UI.Helpers;

namespace CommunityToolkit.WinUI.Controls;

/// <summary>A row of segments of which one is selected.</summary>
public partial class Segmented : ListView
{
	public Segmented()
	{
		SelectionMode = ListViewSelectionMode.Single;
		ItemsPanel = MarkupHelper.CreateItemsPanelTemplate(this, (_, _) => new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 });
	}
}
