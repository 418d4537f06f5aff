using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources;

// The ToggleButton template of SettingsExpanderHeaderDownStyle: members its pieces share.
internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
{
	private SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 _ach1_W223, _acj1_W223, _acl1_W223, _acn1_W223, _acq1_W224, _acs1_W224, _acu1_W224;
	private SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 _aci1_W223, _ack1_W223, _acm1_W223, _aco1_W223, _acr1_W224, _act1_W224, _acv1_W224;

	private _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 __that => this;

	private sealed partial class ToggleButtonPartsScope
	{
		internal void BuildPointerOverState(VisualState state) => ApplyPointerOverState(state);

		internal void BuildPressedState(VisualState state) => __that.BuildPressedState(state);

		internal void BuildDisabledState(VisualState state) => __that.BuildDisabledState(state);
	}
}
