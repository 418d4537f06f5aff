using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CommunityToolkit.WinUI.Controls;

/// <summary>Gives clickable item cards of a SettingsExpander ClickableStyle and all others DefaultStyle.</summary>
public partial class SettingsExpanderItemStyleSelector : StyleSelector
{
	public Style DefaultStyle { get; set; }

	public Style ClickableStyle { get; set; }

	protected override Style SelectStyleCore(object item, DependencyObject container)
		=> container is SettingsCard { IsClickEnabled: true } ? ClickableStyle : DefaultStyle;
}
