/*
 * Builds the "CheckedPointerOver" visual state for the expander's toggle button. The state is
 * registered in the owner's name scope and stored on __that immediately, while its setter and
 * storyboard are filled in inside the callback handed to SetVisualStateLazy. That callback
 * switches the chevron's AnimatedIcon to "PointerOverOn" and builds one storyboard of four
 * zero-time discrete key-frame animations: the content foreground, the chevron foreground, and the
 * grid's border brush and background. Each key frame takes its value from a theme resource looked
 * up by key, and each animation is aimed at an element held by nameScopeOwner. The handler
 * delegates are cached in fields with ??=, so later builds reuse the same lambdas.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Media.Animation;
using Uno;
using Uno.Disposables;
using Uno.Extensions;
using Uno.Extensions.Specialized;
using Uno.Foundation.Extensibility;
using Uno.Foundation.Logging;
using Uno.UI;
using Uno.UI.Converters;
using Uno.UI.DataBinding;
using Uno.UI.Xaml;
using Windows.Foundation;
using Windows.UI;
using CommunityToolkit.WinUI.Controls.SettingsControls;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private sealed partial class ToggleButtonPartsScope
		{
			internal void BuildCheckedPointerOverState(Microsoft.UI.Xaml.VisualState state)
			{
				// Registering the state under "CheckedPointerOver" lets name lookups in the
				// template's scope resolve it, independent of the direct field assignment that
				// follows.
				nameScopeOwner.__nameScope.RegisterName("CheckedPointerOver", state);
				__that.CheckedPointerOver = state;
				Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(state, () =>
				{
					global::Uno.UI.Helpers.MarkupHelper.SetXName(state, "CheckedPointerOver");
					// The target path names the attached AnimatedIcon.State property as a string,
					// so the chevron icon receives the state value "PointerOverOn" while this
					// visual state is active.
					state.Setters.Add(new Microsoft.UI.Xaml.Setter { Target = new Microsoft.UI.Xaml.TargetPropertyPath(nameScopeOwner._ExpandCollapseChevronSubject, "(Microsoft.UI.Xaml.Controls:AnimatedIcon.State)"), Value = "PointerOverOn" });

					var storyboard = new Microsoft.UI.Xaml.Media.Animation.Storyboard();

					var headerAnimation = new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					// A discrete frame at zero ticks applies its value as soon as the storyboard
					// starts, with no interpolation, so the state change looks instant.
					var headerFrame = new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame { KeyTime = System.TimeSpan.FromTicks(0) };
					// ??= assigns the handler field only when it is still null, so the first build
					// stores this lambda and every later build reuses it.
					headerAnimation.KeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(headerFrame, checkedPointerOverContentForegroundKeyFrameHandler ??= frame =>
					{
						// Keeps the frame reachable through __that and gives it the owner's name
						// scope before the resource is applied, so resolution happens in the same
						// scope as the template's named elements.
						__that._component_23 = frame;
						Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_23, nameScopeOwner.__nameScope);
						// Resolves the key "ExpanderHeaderForegroundPointerOver" against this
						// dictionary's parse context and assigns the result to the frame's Value.
						Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderForegroundPointerOver", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
					}));
					storyboard.Children.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(headerAnimation, checkedPointerOverContentForegroundAnimationHandler ??= animation =>
					{
						// Sets both the target name and the direct target object, so the animation
						// is tied to the content presenter whether it is resolved by name or by
						// reference.
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ContentPresenter");
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ContentPresenterSubject);
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
					}));

					var chevronAnimation = new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					var chevronFrame = new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame { KeyTime = System.TimeSpan.FromTicks(0) };
					// Same pattern as the header frame, but the value comes from
					// "ExpanderChevronPointerOverForeground" and the frame is kept in
					// _component_24.
					chevronAnimation.KeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronFrame, checkedPointerOverChevronForegroundKeyFrameHandler ??= frame =>
					{
						__that._component_24 = frame;
						Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_24, nameScopeOwner.__nameScope);
						Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronPointerOverForeground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
					}));
					storyboard.Children.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronAnimation, checkedPointerOverChevronForegroundAnimationHandler ??= animation =>
					{
						// This animation changes the chevron's Foreground, while the setter above
						// changes its icon State, so both the icon and its color react to
						// pointer-over.
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ExpandCollapseChevron");
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronSubject);
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
					}));

					var borderAnimation = new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					var borderFrame = new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame { KeyTime = System.TimeSpan.FromTicks(0) };
					borderAnimation.KeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderFrame, checkedPointerOverGridBorderBrushKeyFrameHandler ??= frame =>
					{
						__that._component_25 = frame;
						Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_25, nameScopeOwner.__nameScope);
						// The border frame reads "SettingsCardBorderBrushPointerOver", so the
						// toggle grid shares the settings card's hover border color.
						Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBorderBrushPointerOver", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
					}));
					storyboard.Children.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderAnimation, checkedPointerOverGridBorderBrushAnimationHandler ??= animation =>
					{
						// Both this animation and the next target ToggleButtonGrid, but on
						// different properties (BorderBrush, then Background), so they do not
						// overwrite each other.
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ToggleButtonGrid");
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject);
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "BorderBrush");
					}));

					var backgroundAnimation = new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					var backgroundFrame = new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame { KeyTime = System.TimeSpan.FromTicks(0) };
					backgroundAnimation.KeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(backgroundFrame, checkedPointerOverGridBackgroundKeyFrameHandler ??= frame =>
					{
						__that._component_26 = frame;
						Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_26, nameScopeOwner.__nameScope);
						// Resolves "SettingsCardBackgroundPointerOver" into the fourth frame, kept
						// in _component_26.
						Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBackgroundPointerOver", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
					}));
					storyboard.Children.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(backgroundAnimation, checkedPointerOverGridBackgroundAnimationHandler ??= animation =>
					{
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ToggleButtonGrid");
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject);
						Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Background");
					}));

					// The storyboard is attached only after all four animations are added, so the
					// state is never given a partly built storyboard.
					state.Storyboard = storyboard;
				});
			}
		}
	}
}
