/*
 * Builds the Normal visual state of the expander's toggle button, registering the state by name at
 * once and building its storyboard lazily. The lazy builder fills one Storyboard with four object
 * animations. Each holds a single discrete key frame at time zero, with its value looked up as a
 * theme resource. The animations target the content presenter's foreground, the toggle button
 * grid's border brush and background, and the expand/collapse chevron's foreground. Handler
 * delegates are kept in fields of the scope and reused, and each key frame is stored on the owning
 * instance and joined to the shared name scope. CS0105, the duplicate using directive warning, is
 * silenced for the file and restored at its end.
 */
#pragma warning disable CS0105

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	using System;
	using Microsoft.UI.Xaml;
	using CommunityToolkit.WinUI.Controls;
	using Microsoft.UI.Xaml.Markup;
	using Microsoft.UI.Xaml.Media;
	using Windows.System;
	using Microsoft.UI.Xaml.Input;
	using Microsoft.UI.Xaml.Media.Animation;
	
    internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 
	{
		#region Resource
		private sealed partial class ToggleButtonPartsScope
		{
			/// <summary>
			/// Takes the VisualState that becomes Normal. The handlers read nameScopeOwner's name
			/// scope and target subjects only when the lazy builder runs, so those must be in place
			/// by then rather than when this method is called.
			/// </summary>
			internal void BuildNormalState(global::Microsoft.UI.Xaml.VisualState visualState)
			{
				// The name is registered and the state stored on the owner before the lazy builder
				// is set, so lookups by name work before any storyboard exists. Everything inside
				// the lambda runs only when that builder is invoked.
				nameScopeOwner.__nameScope.RegisterName(@"Normal", visualState); __that.Normal = visualState;global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(visualState, () => { global::Uno.UI.Helpers.MarkupHelper.SetXName(visualState, "Normal");
				// One storyboard collects all four animations. Each TimelineCollection variable
				// below is the same storyboard.Children collection, fetched again.
				global::Microsoft.UI.Xaml.Media.Animation.Storyboard storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection contentForegroundTimelines = storyboard.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames contentForegroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection contentForegroundKeyFrames = contentForegroundAnimation.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame contentForegroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				// A key time of zero ticks makes the discrete frame apply the moment the
				// storyboard starts, so entering Normal switches the value instantly instead of
				// interpolating.
				contentForegroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				// The ??= stores the lambda in a field of the scope, so later builds reuse the
				// first delegate instead of allocating a new one. The frame is kept in
				// _component_4 and given the shared name scope, and then its Value is resolved as
				// the ExpanderHeaderForeground theme resource through this dictionary's parse
				// context.
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 contentForegroundKeyFrameHandler = normalContentForegroundKeyFrameHandler ??= (keyFrame => { __that._component_4 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_4, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"ExpanderHeaderForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				// XamlApply runs the cached handler on the key frame, and its result is added to
				// the animation's frame collection.
				contentForegroundKeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(contentForegroundKeyFrame, contentForegroundKeyFrameHandler));
				// Both a target name and a direct target object are set. The object comes from
				// nameScopeOwner's ContentPresenter subject, and Foreground is the property the
				// frame value is written to.
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 contentForegroundAnimationHandler = normalContentForegroundAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ContentPresenter"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ContentPresenterSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"Foreground"); });
				contentForegroundTimelines.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(contentForegroundAnimation, contentForegroundAnimationHandler));
				// Second animation, following the same pattern: the grid's BorderBrush gets the
				// SettingsCardBorderBrush resource, with its frame kept in _component_5.
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection borderBrushTimelines = storyboard.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames borderBrushAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection borderBrushKeyFrames = borderBrushAnimation.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame borderBrushKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				borderBrushKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 borderBrushKeyFrameHandler = normalGridBorderBrushKeyFrameHandler ??= (keyFrame => { __that._component_5 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_5, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"SettingsCardBorderBrush", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				borderBrushKeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderBrushKeyFrame, borderBrushKeyFrameHandler));
				// ToggleButtonGrid is targeted twice, here for BorderBrush and below for
				// Background. Each uses its own animation and its own cached handler, so the two
				// properties stay independent.
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 borderBrushAnimationHandler = normalGridBorderBrushAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ToggleButtonGrid"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"BorderBrush"); });
				borderBrushTimelines.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(borderBrushAnimation, borderBrushAnimationHandler));
				// Third animation gives the chevron the ExpanderChevronForeground brush. Its frame
				// is kept in _component_6 and joined to the same name scope.
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection chevronForegroundTimelines = storyboard.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames chevronForegroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection chevronForegroundKeyFrames = chevronForegroundAnimation.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame chevronForegroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				chevronForegroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 chevronForegroundKeyFrameHandler = normalChevronForegroundKeyFrameHandler ??= (keyFrame => { __that._component_6 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_6, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"ExpanderChevronForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				chevronForegroundKeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronForegroundKeyFrame, chevronForegroundKeyFrameHandler));
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 chevronForegroundAnimationHandler = normalChevronForegroundAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ExpandCollapseChevron"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"Foreground"); });
				chevronForegroundTimelines.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(chevronForegroundAnimation, chevronForegroundAnimationHandler));
				// Fourth animation sets the grid's Background to SettingsCardBackground, with its
				// frame kept in _component_7.
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection backgroundTimelines = storyboard.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames backgroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection backgroundKeyFrames = backgroundAnimation.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame backgroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				backgroundKeyFrame.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 backgroundKeyFrameHandler = normalGridBackgroundKeyFrameHandler ??= (keyFrame => { __that._component_7 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_7, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"SettingsCardBackground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				backgroundKeyFrames.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(backgroundKeyFrame, backgroundKeyFrameHandler));
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 backgroundAnimationHandler = normalGridBackgroundAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ToggleButtonGrid"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"Background"); });
				backgroundTimelines.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(backgroundAnimation, backgroundAnimationHandler));
				// The storyboard is assigned to the state only after all four animations are
				// added, so the state is never given a partly built storyboard. The trailing
				// braces close the lazy lambda and then the method.
				visualState.Storyboard = storyboard; }); }
		}
		#endregion 
    }
}
#pragma warning restore CS0105
