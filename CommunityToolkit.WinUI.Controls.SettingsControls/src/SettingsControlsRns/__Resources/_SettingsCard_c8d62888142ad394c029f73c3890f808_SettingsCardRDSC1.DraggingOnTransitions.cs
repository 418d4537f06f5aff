/*
 * Registers the CommonStates group and two VisualTransitions under names in the owner's shared
 * name scope and keeps references to them on __that. The Storyboards of DraggingToOnTransition and
 * OnToDraggingTransition are not built here. Each is built inside a closure passed to
 * MarkupHelper.SetVisualTransitionLazy, so the animations only exist once that closure runs. Each
 * closure creates one DoubleAnimationUsingKeyFrames per target part, each holding a single
 * LinearDoubleKeyFrame, and attaches the finished Storyboard to the transition as its last step.
 * The XamlApply handler delegates are cached in fields the first time they are built and reused by
 * later builds.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Animation;
using System;
using Uno.UI;
using Uno.UI.Helpers;
using GlobalStaticResources = global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources;
using DependencyObject = global::Microsoft.UI.Xaml.DependencyObject;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1_XamlApply
		{
			/// <summary>
			/// Registering c256 under "CommonStates" lets name lookups in the shared scope find the
			/// group; __that keeps a direct reference to the same object.
			/// </summary>
			internal void set_CommonStates(VisualStateGroup c256)
			{
				nameScopeOwner.__nameScope.RegisterName(@"CommonStates", c256);
				__that.CommonStates = c256;
			}

			/// <summary>
			/// This method registers and stores the transition at once, but only describes its
			/// Storyboard. The four opacity animations are built later inside the lazy closure.
			/// </summary>
			internal void set_DraggingToOnTransition(VisualTransition c257)
			{
				nameScopeOwner.__nameScope.RegisterName(@"DraggingToOnTransition", c257);
				__that.DraggingToOnTransition = c257;
				// Nothing in this closure runs during set_DraggingToOnTransition. It builds a new
				// Storyboard each time it is invoked and, as its final step, replaces
				// c257.Storyboard with that Storyboard.
				global::Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c257, () =>
				{
					Storyboard storyboard;
					storyboard = new Storyboard();
					var c260 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c262;
					c262 = new DoubleAnimationUsingKeyFrames();
					var c267 = c262.KeyFrames;
					LinearDoubleKeyFrame c264;
					c264 = new LinearDoubleKeyFrame();
					// SwitchKnobBounds ends fully opaque. The KeyTime is not set here; the handler
					// below resolves it from a resource.
					c264.Value = 1.0;
					DoubleKeyFrame c266;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 c25 = draggingToOnKnobBoundsOpacityKeyFrameHandler;
					// The handler is created only when the field is null. Every later build of
					// this storyboard reuses the same delegate instead of allocating a new lambda.
					if (c25 == null)
					{
						draggingToOnKnobBoundsOpacityKeyFrameHandler = c25 = (c258) =>
						{
							// Each time the handler runs, it overwrites _component_54 with the
							// newest keyframe. The keyframe also joins the owner's name scope, and
							// its KeyTime is then looked up as the non-theme resource
							// "ControlFasterAnimationDuration" through the card's resource
							// dictionary parse context.
							__that._component_54 = c258;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_54, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c258, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					// The keyframe and its handler are passed to XamlApply, and the returned
					// DoubleKeyFrame is what goes into the animation's KeyFrames.
					c266 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c264, c25);
					c267.Add(c266);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c24 = draggingToOnKnobBoundsOpacityAnimationHandler;
					if (c24 == null)
					{
						draggingToOnKnobBoundsOpacityAnimationHandler = c24 = (c261) =>
						{
							// The animation receives both the target name "SwitchKnobBounds" and
							// the captured _SwitchKnobBoundsSubject object, together with
							// "Opacity" as the property path.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c261, "SwitchKnobBounds");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c261, nameScopeOwner._SwitchKnobBoundsSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c261, "Opacity");
						};
					}
					// The animation returned by XamlApply, with its target already applied, is the
					// object added to the storyboard.
					var c270 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c262, c24);
					c260.Add(c270);
					var c271 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c273;
					c273 = new DoubleAnimationUsingKeyFrames();
					var c279 = c273.KeyFrames;
					LinearDoubleKeyFrame c275;
					c275 = new LinearDoubleKeyFrame();
					// OuterBorder fades to 0 while the knob parts change. Combined with the other
					// three animations, this transition shows the bounds and the on-knob and hides
					// the border and the off-knob.
					c275.Value = 0.0;
					DoubleKeyFrame c277;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 c28 = draggingToOnOuterBorderOpacityKeyFrameHandler;
					if (c28 == null)
					{
						draggingToOnOuterBorderOpacityKeyFrameHandler = c28 = (c272) =>
						{
							__that._component_55 = c272;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_55, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c272, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					c277 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c275, c28);
					c279.Add(c277);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c27 = draggingToOnOuterBorderOpacityAnimationHandler;
					if (c27 == null)
					{
						draggingToOnOuterBorderOpacityAnimationHandler = c27 = (c274) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c274, "OuterBorder");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c274, nameScopeOwner._OuterBorderSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c274, "Opacity");
						};
					}
					var c282 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c273, c27);
					c271.Add(c282);
					var c283 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c285;
					c285 = new DoubleAnimationUsingKeyFrames();
					var c291 = c285.KeyFrames;
					LinearDoubleKeyFrame c287;
					c287 = new LinearDoubleKeyFrame();
					// SwitchKnobOn ends at 1.0, over the same resource-driven KeyTime as the other
					// keyframes in this storyboard.
					c287.Value = 1.0;
					DoubleKeyFrame c289;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 c31 = draggingToOnKnobOnOpacityKeyFrameHandler;
					if (c31 == null)
					{
						draggingToOnKnobOnOpacityKeyFrameHandler = c31 = (c284) =>
						{
							__that._component_56 = c284;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_56, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c284, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					c289 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c287, c31);
					c291.Add(c289);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c30 = draggingToOnKnobOnOpacityAnimationHandler;
					if (c30 == null)
					{
						draggingToOnKnobOnOpacityAnimationHandler = c30 = (c286) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c286, "SwitchKnobOn");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c286, nameScopeOwner._SwitchKnobOnSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c286, "Opacity");
						};
					}
					var c294 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c285, c30);
					c283.Add(c294);
					var c295 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c297;
					c297 = new DoubleAnimationUsingKeyFrames();
					var c303 = c297.KeyFrames;
					LinearDoubleKeyFrame c299;
					c299 = new LinearDoubleKeyFrame();
					// SwitchKnobOff ends at 0.0, so after the transition the on-knob is the only
					// knob visible.
					c299.Value = 0.0;
					DoubleKeyFrame c301;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 c34 = draggingToOnKnobOffOpacityKeyFrameHandler;
					if (c34 == null)
					{
						draggingToOnKnobOffOpacityKeyFrameHandler = c34 = (global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame c296) =>
						{
							__that._component_57 = c296;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_57, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c296, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					c301 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c299, c34);
					c303.Add(c301);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c33 = draggingToOnKnobOffOpacityAnimationHandler;
					if (c33 == null)
					{
						draggingToOnKnobOffOpacityAnimationHandler = c33 = (c298) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c298, "SwitchKnobOff");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c298, nameScopeOwner._SwitchKnobOffSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c298, "Opacity");
						};
					}
					var c306 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c297, c33);
					c295.Add(c306);
					// The Storyboard is assigned only after all four animations have been added,
					// so the transition never receives a partly built Storyboard from this
					// closure.
					c257.Storyboard = storyboard;
				});
			}

			/// <summary>
			/// OnToDraggingTransition animates only three parts: SwitchKnobBounds, SwitchKnobOn and
			/// SwitchKnobOff. OuterBorder has no animation here. Its keyframes have no handler and
			/// no _component_ field.
			/// </summary>
			internal void set_OnToDraggingTransition(VisualTransition c268)
			{
				nameScopeOwner.__nameScope.RegisterName(@"OnToDraggingTransition", c268);
				__that.OnToDraggingTransition = c268;
				global::Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c268, () =>
				{
					Storyboard storyboard;
					storyboard = new Storyboard();
					var c270 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c272;
					c272 = new DoubleAnimationUsingKeyFrames();
					var c275 = c272.KeyFrames;
					LinearDoubleKeyFrame c276;
					c276 = new LinearDoubleKeyFrame();
					// A zero-tick KeyTime is set directly instead of through a resource, so the
					// value applies at the very start of the transition rather than being
					// interpolated over a duration.
					c276.KeyTime = global::System.TimeSpan.FromTicks(0);
					c276.Value = 1.0;
					c275.Add(c276);
					// Only the animation-target handlers are cached for this transition, because
					// the keyframes need no deferred setup.
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c34 = onToDraggingKnobBoundsOpacityAnimationHandler;
					if (c34 == null)
					{
						onToDraggingKnobBoundsOpacityAnimationHandler = c34 = (c277) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c277, "SwitchKnobBounds");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c277, nameScopeOwner._SwitchKnobBoundsSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c277, "Opacity");
						};
					}
					var c280 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c272, c34);
					c270.Add(c280);
					var c281 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c283;
					c283 = new DoubleAnimationUsingKeyFrames();
					var c285 = c283.KeyFrames;
					LinearDoubleKeyFrame c286;
					c286 = new LinearDoubleKeyFrame();
					c286.KeyTime = global::System.TimeSpan.FromTicks(0);
					// SwitchKnobOn holds at 1.0 from the first instant of the transition.
					c286.Value = 1.0;
					c285.Add(c286);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c38 = onToDraggingKnobOnOpacityAnimationHandler;
					if (c38 == null)
					{
						onToDraggingKnobOnOpacityAnimationHandler = c38 = (global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames c287) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c287, "SwitchKnobOn");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c287, nameScopeOwner._SwitchKnobOnSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c287, "Opacity");
						};
					}
					var c290 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c283, c38);
					c281.Add(c290);
					var c291 = storyboard.Children;
					DoubleAnimationUsingKeyFrames c293;
					c293 = new DoubleAnimationUsingKeyFrames();
					var c295 = c293.KeyFrames;
					LinearDoubleKeyFrame c296;
					c296 = new LinearDoubleKeyFrame();
					c296.KeyTime = global::System.TimeSpan.FromTicks(0);
					// SwitchKnobOff is held at 0.0 from the first instant, so during dragging the
					// on-knob stays the visible one.
					c296.Value = 0.0;
					c295.Add(c296);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 c42 = onToDraggingKnobOffOpacityAnimationHandler;
					if (c42 == null)
					{
						onToDraggingKnobOffOpacityAnimationHandler = c42 = (c297) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c297, "SwitchKnobOff");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c297, nameScopeOwner._SwitchKnobOffSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c297, "Opacity");
						};
					}
					var c300 = SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c293, c42);
					c291.Add(c300);
					// As in the other transition, the transition receives its Storyboard only
					// after the three child animations are complete.
					c268.Storyboard = storyboard;
				});
			}

		}
	}
}
