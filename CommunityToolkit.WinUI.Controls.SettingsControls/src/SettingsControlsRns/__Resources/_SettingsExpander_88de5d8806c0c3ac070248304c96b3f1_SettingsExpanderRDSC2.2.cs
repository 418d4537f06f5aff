#pragma warning disable 105
using Uno.Foundation.Logging;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Windows.UI;
using Windows.UI.Text;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private sealed partial class ToggleButtonPartsScope
		{
			internal void ApplyToggleButtonGrid(global::Microsoft.UI.Xaml.Controls.Grid grid)
			{
				__that._component_3 = grid;
				nameScopeOwner.__nameScope.RegisterName("ToggleButtonGrid", grid);
				__that.ToggleButtonGrid = grid;
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.WidthProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "Width", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "MinWidth", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.MinHeightProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "MinHeight", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.MaxWidthProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "MaxWidth", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.HorizontalAlignmentProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "HorizontalAlignment", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Panel.BackgroundProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "Background", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.BackgroundSizingProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "BackgroundSizing", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(grid, global::Microsoft.UI.Xaml.Controls.Grid.BorderBrushProperty, "ExpanderHeaderBorderBrush", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.BorderThicknessProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "BorderThickness", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.CornerRadiusProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "CornerRadius", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				var _component_17 = grid;
				var _component_17_Groups = new global::Microsoft.UI.Xaml.VisualStateGroup[1];
				var _component_17_CommonStates = new global::Microsoft.UI.Xaml.VisualStateGroup();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_17_CommonStates, "CommonStates");

				var _component_18_CommonStates_Normal = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_Normal, "Normal");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_Normal, normalStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildNormalState)));

				var _component_18_CommonStates_PointerOver = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_PointerOver, "PointerOver");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_PointerOver, pointerOverStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildPointerOverState)));

				var _component_18_CommonStates_Pressed = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_Pressed, "Pressed");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_Pressed, pressedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildPressedState)));

				var _component_18_CommonStates_Disabled = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_Disabled, "Disabled");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_Disabled, disabledStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildDisabledState)));

				var _component_18_CommonStates_Checked = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_Checked, "Checked");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_Checked, checkedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedState)));

				var _component_18_CommonStates_CheckedPointerOver = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_CheckedPointerOver, "CheckedPointerOver");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_CheckedPointerOver, checkedPointerOverStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedPointerOverState)));

				var _component_18_CommonStates_CheckedPressed = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_CheckedPressed, "CheckedPressed");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_CheckedPressed, checkedPressedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedPressedState)));

				var _component_18_CommonStates_CheckedDisabled = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_CheckedDisabled, "CheckedDisabled");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_CheckedDisabled, checkedDisabledStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedDisabledState)));

				var _component_18_CommonStates_Indeterminate = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_Indeterminate, "Indeterminate");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_Indeterminate, indeterminateStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminateState)));

				var _component_18_CommonStates_IndeterminatePointerOver = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_IndeterminatePointerOver, "IndeterminatePointerOver");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_IndeterminatePointerOver, indeterminatePointerOverStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminatePointerOverState)));

				var _component_18_CommonStates_IndeterminatePressed = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_IndeterminatePressed, "IndeterminatePressed");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_IndeterminatePressed, indeterminatePressedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminatePressedState)));

				var _component_18_CommonStates_IndeterminateDisabled = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(_component_18_CommonStates_IndeterminateDisabled, "IndeterminateDisabled");
				_component_17_CommonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_18_CommonStates_IndeterminateDisabled, indeterminateDisabledStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminateDisabledState)));

				_component_17_Groups[0] = SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_component_17_CommonStates, commonStatesHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler18(RegisterCommonStates));
				global::Microsoft.UI.Xaml.VisualStateManager.SetVisualStateGroups(_component_17, _component_17_Groups);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(grid, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				grid.CreationComplete();
			}
		}
	}
}
