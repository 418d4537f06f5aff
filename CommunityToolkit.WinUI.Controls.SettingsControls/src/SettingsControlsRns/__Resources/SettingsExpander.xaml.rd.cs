/*
 * Builds two visual states of the expander template, Pressed and Disabled, working through the
 * shared __nameScope and the __that object. Each Build method registers its state by name and
 * stores it on __that right away, then gives MarkupHelper.SetVisualStateLazy a delegate that
 * creates the state's setters and storyboard. Inside that delegate every animated property follows
 * one pattern: an ObjectAnimationUsingKeyFrames with a single discrete key frame at time zero, a
 * handler that takes the frame's value from a theme resource, and a second handler that points the
 * animation at a template part. Both handlers are cached in instance fields, so later runs reuse
 * the same delegates.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.Foundation.Collections;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		/// <summary>
		/// Wires up the VisualState passed in for Pressed, and the attribute hides the method from
		/// editor completion lists. Until the lazy delegate runs, the state has a name and a
		/// reference on __that but no setters or storyboard.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void BuildPressedState(global::Microsoft.UI.Xaml.VisualState c127)
		{
			// Registering in __nameScope here, outside the delegate, lets name lookups find
			// "Pressed" before its contents are built.
			this.__nameScope.RegisterName("Pressed", c127);
			// Keeps a direct reference on __that, and the key frame handlers below also record
			// their frames in __that fields.
			__that.Pressed = c127;
			// Everything in this lambda runs only when the helper invokes it, so the brushes and
			// targets below are resolved at that point and not when BuildPressedState is called.
			global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(c127, () =>
			{
				// Sets the x:Name on the state object itself, while the registration above only
				// makes it findable through the name scope.
				global::Uno.UI.Helpers.MarkupHelper.SetXName(c127, "Pressed");
				// Besides its animations, Pressed uses a Setter to change the attached
				// AnimatedIcon.State on the chevron subject to "PressedOff"; Disabled has no such
				// setter.
				c127.Setters.Add(new global::Microsoft.UI.Xaml.Setter{Target = (new global::Microsoft.UI.Xaml.TargetPropertyPath(_ExpandCollapseChevronSubject, "(Microsoft.UI.Xaml.Controls:AnimatedIcon.State)")), Value = "PressedOff"});
				// A single storyboard holds all four Pressed animations, and it is attached to the
				// state only at the end, once every child has been added.
				var storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
				// This local and the later ...Timelines locals all read the same
				// storyboard.Children collection. The animations are therefore appended in this
				// order: content foreground, border brush, chevron foreground, background.
				var contentForegroundTimelines = storyboard.Children;
				var contentForegroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var contentForegroundKeyFrames = contentForegroundAnimation.KeyFrames;
				// A discrete frame swaps the value in one step, with no interpolation between the
				// old and new brush.
				var contentForegroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				// A KeyTime of zero ticks makes the new value apply the moment the storyboard
				// starts, so entering Pressed changes the look at once.
				contentForegroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				// The ?? caches the delegate: the first run stores the lambda in the field, and
				// any later run reuses it without allocating a new one.
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 contentForegroundFrame = _pressedContentForegroundKeyFrameHandler ?? (this._pressedContentForegroundKeyFrameHandler = (c129) =>
				{
					// Records the frame on __that as _component_12. If the handler runs again with
					// a new frame, the field now holds that newer frame.
					__that._component_12 = c129;
					// Gives the frame the same name scope as the state, so any name resolution
					// from the frame uses the template's scope.
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_12, this.__nameScope);
					// Resolves the frame's Value from the "ExpanderHeaderForegroundPressed" key,
					// using this dictionary's parse context. The lookup is flagged as a theme
					// resource rather than a static one, and hot reload is switched off for it.
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c129, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderForegroundPressed", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				// XamlApply runs the cached handler on the new frame, and its result is what gets
				// added, so the frame has its value before it joins the animation.
				contentForegroundKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(contentForegroundKeyFrame, contentForegroundFrame));
				// This is the second cached handler for the animation, and it sets where the
				// animation points rather than what value it carries.
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 contentForegroundTarget = _pressedContentForegroundAnimationHandler ?? (this._pressedContentForegroundAnimationHandler = (c130) =>
				{
					// Sets both the target name "ContentPresenter" and the object
					// _ContentPresenterSubject, so the animation has a name and a direct reference
					// to resolve its target.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c130, "ContentPresenter");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c130, _ContentPresenterSubject);
					// The animated property is Foreground on the content presenter.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c130, "Foreground");
				});
				// This add makes the content foreground animation the first child of the
				// storyboard.
				contentForegroundTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(contentForegroundAnimation, contentForegroundTarget));
				// The same pattern now repeats for the BorderBrush of ToggleButtonGrid.
				var borderBrushTimelines = storyboard.Children;
				var borderBrushAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var borderBrushKeyFrames = borderBrushAnimation.KeyFrames;
				var borderBrushKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				borderBrushKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 borderBrushFrame = _pressedGridBorderBrushKeyFrameHandler ?? (this._pressedGridBorderBrushKeyFrameHandler = (c131) =>
				{
					// Records this frame on __that as _component_13.
					__that._component_13 = c131;
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_13, this.__nameScope);
					// The value comes from the "SettingsCardBorderBrushPressed" key.
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c131, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBorderBrushPressed", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				borderBrushKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderBrushKeyFrame, borderBrushFrame));
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 borderBrushTarget = _pressedGridBorderBrushAnimationHandler ?? (this._pressedGridBorderBrushAnimationHandler = (c132) =>
				{
					// The border brush and background animations both target ToggleButtonGrid and
					// differ only in the property they animate.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c132, "ToggleButtonGrid");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c132, _ToggleButtonGridSubject);
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c132, "BorderBrush");
				});
				borderBrushTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderBrushAnimation, borderBrushTarget));
				// The chevron foreground targets ExpandCollapseChevron, the same subject whose
				// AnimatedIcon.State the Setter above changes.
				var chevronForegroundTimelines = storyboard.Children;
				var chevronForegroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var chevronForegroundKeyFrames = chevronForegroundAnimation.KeyFrames;
				var chevronForegroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				chevronForegroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 chevronForegroundFrame = _pressedChevronForegroundKeyFrameHandler ?? (this._pressedChevronForegroundKeyFrameHandler = (c133) =>
				{
					// Records this frame on __that as _component_14.
					__that._component_14 = c133;
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_14, this.__nameScope);
					// The value comes from the "ExpanderChevronPressedForeground" key.
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c133, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronPressedForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				chevronForegroundKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronForegroundKeyFrame, chevronForegroundFrame));
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 chevronForegroundTarget = _pressedChevronForegroundAnimationHandler ?? (this._pressedChevronForegroundAnimationHandler = (c134) =>
				{
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c134, "ExpandCollapseChevron");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c134, _ExpandCollapseChevronSubject);
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c134, "Foreground");
				});
				chevronForegroundTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronForegroundAnimation, chevronForegroundTarget));
				// The last Pressed animation sets the ToggleButtonGrid Background.
				var backgroundTimelines = storyboard.Children;
				var backgroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var backgroundKeyFrames = backgroundAnimation.KeyFrames;
				var backgroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				backgroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 backgroundFrame = _pressedGridBackgroundKeyFrameHandler ?? (this._pressedGridBackgroundKeyFrameHandler = (c135) =>
				{
					// Records this frame on __that as _component_15, which completes Pressed's set
					// of _component_12 to _component_15.
					__that._component_15 = c135;
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_15, this.__nameScope);
					// The value comes from the "SettingsCardBackgroundPressed" key.
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c135, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBackgroundPressed", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				backgroundKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(backgroundKeyFrame, backgroundFrame));
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 backgroundTarget = _pressedGridBackgroundAnimationHandler ?? (this._pressedGridBackgroundAnimationHandler = (c136) =>
				{
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c136, "ToggleButtonGrid");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c136, _ToggleButtonGridSubject);
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c136, "Background");
				});
				// After this add the storyboard holds four children.
				backgroundTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(backgroundAnimation, backgroundTarget));
				// The storyboard is attached to the state only after all four children exist.
				c127.Storyboard = storyboard;
			});
		}
		/// <summary>
		/// Follows the same structure as BuildPressedState but for Disabled, with three animations
		/// and no Setter. It animates content foreground, border brush and chevron foreground, and
		/// leaves the grid background unanimated.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void BuildDisabledState(global::Microsoft.UI.Xaml.VisualState c137)
		{
			// Registers the state as "Disabled" in the same name scope, and the next line also
			// stores it on __that.Disabled.
			this.__nameScope.RegisterName("Disabled", c137);
			__that.Disabled = c137;
			// As with Pressed, the storyboard is built only when the helper runs this delegate.
			global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(c137, () =>
			{
				global::Uno.UI.Helpers.MarkupHelper.SetXName(c137, "Disabled");
				// This storyboard receives three animations, appended in order: content
				// foreground, border brush, chevron foreground.
				var storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
				var contentForegroundTimelines = storyboard.Children;
				var contentForegroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var contentForegroundKeyFrames = contentForegroundAnimation.KeyFrames;
				var contentForegroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				// A key time of zero makes the disabled brushes apply as soon as the state's
				// storyboard starts.
				contentForegroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				// These handlers are cached in their own _disabled... fields, separate from
				// Pressed's, so each state keeps its own delegates and frames.
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 contentForegroundFrame = _disabledContentForegroundKeyFrameHandler ?? (this._disabledContentForegroundKeyFrameHandler = (c138) =>
				{
					// Records this frame as _component_16; Disabled uses _component_16 to
					// _component_18, after Pressed's _component_12 to _component_15.
					__that._component_16 = c138;
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_16, this.__nameScope);
					// The value comes from the "ExpanderHeaderDisabledForeground" key.
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c138, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderDisabledForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				contentForegroundKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(contentForegroundKeyFrame, contentForegroundFrame));
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 contentForegroundTarget = _disabledContentForegroundAnimationHandler ?? (this._disabledContentForegroundAnimationHandler = (c139) =>
				{
					// Targets the same ContentPresenter Foreground as Pressed, so the two states
					// animate one property with different resources.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c139, "ContentPresenter");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c139, _ContentPresenterSubject);
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c139, "Foreground");
				});
				contentForegroundTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(contentForegroundAnimation, contentForegroundTarget));
				// Animates the ToggleButtonGrid BorderBrush, taking its value from the
				// "SettingsCardBorderBrushDisabled" key.
				var borderBrushTimelines = storyboard.Children;
				var borderBrushAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var borderBrushKeyFrames = borderBrushAnimation.KeyFrames;
				var borderBrushKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				borderBrushKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 borderBrushFrame = _disabledGridBorderBrushKeyFrameHandler ?? (this._disabledGridBorderBrushKeyFrameHandler = (c140) =>
				{
					// Records this frame on __that as _component_17.
					__that._component_17 = c140;
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_17, this.__nameScope);
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c140, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBorderBrushDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				borderBrushKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderBrushKeyFrame, borderBrushFrame));
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 borderBrushTarget = _disabledGridBorderBrushAnimationHandler ?? (this._disabledGridBorderBrushAnimationHandler = (c141) =>
				{
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c141, "ToggleButtonGrid");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c141, _ToggleButtonGridSubject);
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c141, "BorderBrush");
				});
				borderBrushTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderBrushAnimation, borderBrushTarget));
				// Animates the chevron foreground on ExpandCollapseChevron.
				var chevronForegroundTimelines = storyboard.Children;
				var chevronForegroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				var chevronForegroundKeyFrames = chevronForegroundAnimation.KeyFrames;
				var chevronForegroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				chevronForegroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 chevronForegroundFrame = _disabledChevronForegroundKeyFrameHandler ?? (this._disabledChevronForegroundKeyFrameHandler = (c142) =>
				{
					// Records this frame on __that as _component_18.
					__that._component_18 = c142;
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_18, this.__nameScope);
					// Uses the same "ExpanderHeaderDisabledForeground" key as the content
					// foreground, so the chevron and the content share one disabled colour.
					global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c142, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderDisabledForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
				});
				chevronForegroundKeyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronForegroundKeyFrame, chevronForegroundFrame));
				global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 chevronForegroundTarget = _disabledChevronForegroundAnimationHandler ?? (this._disabledChevronForegroundAnimationHandler = (c143) =>
				{
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c143, "ExpandCollapseChevron");
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c143, _ExpandCollapseChevronSubject);
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c143, "Foreground");
				});
				chevronForegroundTimelines.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronForegroundAnimation, chevronForegroundTarget));
				// The storyboard is attached only after its three children have been added.
				c137.Storyboard = storyboard;
			});
		}
	}
}
