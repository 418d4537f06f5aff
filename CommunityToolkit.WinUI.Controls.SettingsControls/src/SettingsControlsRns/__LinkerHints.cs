/*
 * Constant flags that tell the resource code whether each control type it uses is available.
 */
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns;

/// <summary>Type availability flags read by the resource code; nothing is trimmed here, so all are available.</summary>
internal static class __LinkerHints
{
	/// <summary>
	/// Each getter returns the literal true, so any check against these flags always passes and the
	/// code it guards always runs.
	/// </summary>
	internal static bool Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available => true;
	internal static bool Is_CommunityToolkit_WinUI_Controls_SettingsExpander_Available => true;
	internal static bool Is_Microsoft_UI_Xaml_Controls_ComboBox_Available => true;
	internal static bool Is_Microsoft_UI_Xaml_Controls_Expander_Available => true;
	internal static bool Is_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_Available => true;
	internal static bool Is_Microsoft_UI_Xaml_Controls_Slider_Available => true;
	internal static bool Is_Microsoft_UI_Xaml_Controls_TextBox_Available => true;
	internal static bool Is_Microsoft_UI_Xaml_Controls_ToggleSwitch_Available => true;
}
