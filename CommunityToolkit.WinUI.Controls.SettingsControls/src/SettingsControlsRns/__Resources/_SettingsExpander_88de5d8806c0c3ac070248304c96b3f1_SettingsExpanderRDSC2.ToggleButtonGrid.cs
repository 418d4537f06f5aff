/*
 * Configures an already created Grid so that it follows the control it is templated into. It
 * stores the grid in the owning instance and registers it by name in the owner's name scope. It
 * binds the grid's size limits, horizontal alignment, background, border thickness and corner
 * radius to the templated parent, and resolves its border brush from a resource key. It then
 * attaches one visual state group holding twelve states, which are the normal, checked and
 * indeterminate forms of the base, pointer-over, pressed and disabled looks. The handlers that
 * fill each state are methods of the same scope, and their delegates are cached in fields so later
 * calls reuse them.
 */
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
			/// <summary>
			/// Works on a grid the caller has already created and adds no children to it.
			/// Afterwards __that._component_3 and __that.ToggleButtonGrid refer to this same grid.
			/// These are the two members that Build's handler sets for the root grid it creates, so
			/// either path leaves them in agreement.
			/// </summary>
			internal void ApplyToggleButtonGrid(global::Microsoft.UI.Xaml.Controls.Grid grid)
			{
				__that._component_3 = grid;
				// The key is the same string that Build uses as the Name of its root grid, so a
				// lookup of ToggleButtonGrid through this name scope returns the grid passed in
				// here.
				nameScopeOwner.__nameScope.RegisterName("ToggleButtonGrid", grid);
				__that.ToggleButtonGrid = grid;
				// Each of these bindings uses RelativeSourceMode.TemplatedParent and reads the
				// property with the same name on that parent. For example, a MaxWidth of 600 set
				// on the parent becomes the grid's MaxWidth. Among the size properties, only
				// Width, MinWidth, MinHeight and MaxWidth are bound here.
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.WidthProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "Width", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "MinWidth", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.MinHeightProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "MinHeight", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.MaxWidthProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "MaxWidth", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.HorizontalAlignmentProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "HorizontalAlignment", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				// Background and BackgroundSizing are bound as a pair, so the parent controls both
				// the brush and whether that brush is drawn under the border or only inside it.
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Panel.BackgroundProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "Background", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.BackgroundSizingProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "BackgroundSizing", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				// BorderBrush is the one brush in this method that does not come from the
				// templated parent. It is resolved by the key ExpanderHeaderBorderBrush against
				// the parse context of the SettingsExpander resource dictionary, so a BorderBrush
				// set on the parent has no binding to this grid.
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(grid, global::Microsoft.UI.Xaml.Controls.Grid.BorderBrushProperty, "ExpanderHeaderBorderBrush", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.BorderThicknessProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "BorderThickness", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.CornerRadiusProperty, new global::Microsoft.UI.Xaml.Data.Binding { Path = "CornerRadius", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) });
				// Only one group is attached. The array therefore has length one, and its single
				// slot is filled only after all twelve states have been added to the group.
				var visualStateGroups = new global::Microsoft.UI.Xaml.VisualStateGroup[1];
				// All twelve states go into this one group. VisualStateManager keeps at most one
				// state active per group, so the grid shows a single one of them at a time, for
				// example CheckedPointerOver and never Checked alongside it.
				var commonStates = new global::Microsoft.UI.Xaml.VisualStateGroup();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(commonStates, "CommonStates");

				// Every state is handled the same way: it is created, given its x:Name through
				// MarkupHelper.SetXName, passed through XamlApply with its handler, and then
				// added. The ??= creates each handler delegate only on the first call and reuses
				// it for later grids set up by this scope.
				var normalState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(normalState, "Normal");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(normalState, normalStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildNormalState)));

				var pointerOverState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(pointerOverState, "PointerOver");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(pointerOverState, pointerOverStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildPointerOverState)));

				var pressedState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(pressedState, "Pressed");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(pressedState, pressedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildPressedState)));

				var disabledState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(disabledState, "Disabled");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(disabledState, disabledStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildDisabledState)));

				var checkedState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(checkedState, "Checked");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(checkedState, checkedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedState)));

				var checkedPointerOverState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(checkedPointerOverState, "CheckedPointerOver");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(checkedPointerOverState, checkedPointerOverStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedPointerOverState)));

				var checkedPressedState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(checkedPressedState, "CheckedPressed");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(checkedPressedState, checkedPressedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedPressedState)));

				var checkedDisabledState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(checkedDisabledState, "CheckedDisabled");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(checkedDisabledState, checkedDisabledStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(BuildCheckedDisabledState)));

				var indeterminateState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(indeterminateState, "Indeterminate");
				// The four indeterminate states use Register methods as their handlers where the
				// earlier states use Build methods. The delegate type and the caching are the
				// same.
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(indeterminateState, indeterminateStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminateState)));

				var indeterminatePointerOverState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(indeterminatePointerOverState, "IndeterminatePointerOver");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(indeterminatePointerOverState, indeterminatePointerOverStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminatePointerOverState)));

				var indeterminatePressedState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(indeterminatePressedState, "IndeterminatePressed");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(indeterminatePressedState, indeterminatePressedStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminatePressedState)));

				var indeterminateDisabledState = new global::Microsoft.UI.Xaml.VisualState();
				global::Uno.UI.Helpers.MarkupHelper.SetXName(indeterminateDisabledState, "IndeterminateDisabled");
				commonStates.States.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(indeterminateDisabledState, indeterminateDisabledStateHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12(RegisterIndeterminateDisabledState)));

				// The group is passed to XamlApply only after all of its states are in States. It
				// uses a different handler delegate type from the states, and the value returned
				// by XamlApply is what goes into the array.
				visualStateGroups[0] = SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(commonStates, commonStatesHandler ??= new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler18(RegisterCommonStates));
				// Attaches the group to the grid itself, which is where VisualStateManager looks
				// up the groups for this element. Without this call, none of the twelve states
				// could be entered on the grid.
				global::Microsoft.UI.Xaml.VisualStateManager.SetVisualStateGroups(grid, visualStateGroups);
				// Uses the full SettingsExpander.xaml URI declared in the other part of this
				// class, so relative URIs used by the grid resolve against that XAML file.
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(grid, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				// Called last, after every binding, resource and state is in place, to mark the
				// grid's setup as complete.
				grid.CreationComplete();
			}
		}
	}
}
