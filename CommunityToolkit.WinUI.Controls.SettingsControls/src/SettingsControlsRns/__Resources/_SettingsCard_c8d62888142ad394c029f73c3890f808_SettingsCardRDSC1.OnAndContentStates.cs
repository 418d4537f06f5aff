/*
 * Builds the On state of the toggle group and the OffContent and OnContent states for the
 * toggle-switch parts scope, and registers the ToggleStates and ContentStates groups. Each builder
 * first registers its object by name in nameScopeOwner.__nameScope and stores it on __that. It
 * then hands SetVisualStateLazy a callback that creates the Storyboard and assigns it to
 * state.Storyboard. Each animation gets its target through a delegate cached in a field of this
 * scope, and that delegate reads the target element from a *Subject field on nameScopeOwner when
 * it runs. Key times that are not zero come from the ControlFasterAnimationDuration resource.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Animation;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class ToggleSwitchPartsScope
		{
			/// <summary>
			/// The On state jumps the knob transform to X = 20 and fades four parts.
			/// SwitchKnobBounds and SwitchKnobOn go to opacity 1, and OuterBorder and SwitchKnobOff
			/// go to 0, each over the ControlFasterAnimationDuration time.
			/// </summary>
			internal void BuildOnState(VisualState state)
			{
				nameScopeOwner.__nameScope.RegisterName(@"On", state);
				__that.On = state;
				// Registration and the __that field happen right away, but the storyboard is only
				// created inside this callback. It builds five animations and assigns them to
				// state.Storyboard at the end.
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(state, () =>
				{
					global::Uno.UI.Helpers.MarkupHelper.SetXName(state, "On");
					Storyboard storyboard = new Storyboard();
					var children = storyboard.Children;
					DoubleAnimation knobAnimation = new DoubleAnimation
					{
						To = 20,
					};
					// A zero-tick duration turns the translate into a jump: X becomes 20 as soon
					// as the storyboard starts, while the opacity fades below still take the
					// resource time.
					knobAnimation.Duration = new Duration(TimeSpan.FromTicks(0L));
					// The target delegate is created on the first run only and kept in
					// onStateKnobTranslateXAnimationHandler, so later runs of this callback reuse
					// it. It reads _KnobTranslateTransformSubject each time it is invoked, not
					// when it is created.
					var knobTarget = onStateKnobTranslateXAnimationHandler;
					if (knobTarget == null)
					{
						knobTarget = onStateKnobTranslateXAnimationHandler = animation =>
						{
							// Both the target name and the target object are set; the object is
							// whatever nameScopeOwner holds in that field at the moment the
							// delegate runs.
							Storyboard.SetTargetName(animation, "KnobTranslateTransform");
							Storyboard.SetTarget(animation, nameScopeOwner._KnobTranslateTransformSubject);
							Storyboard.SetTargetProperty(animation, "X");
						};
					}
					children.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobAnimation, knobTarget));
					var children0 = storyboard.Children;
					// SwitchKnobBounds opacity uses one linear keyframe with Value 1, so the
					// bounds fade in from whatever opacity they have when the state starts.
					DoubleAnimationUsingKeyFrames knobBoundsAnimation = new DoubleAnimationUsingKeyFrames();
					var keyFrames = knobBoundsAnimation.KeyFrames;
					LinearDoubleKeyFrame knobBoundsFrame = new LinearDoubleKeyFrame
					{
						Value = 1,
					};
					// Each keyframe setup delegate first stores the keyframe in a numbered field
					// on __that (_component_65 here) and attaches the shared name scope. Only
					// after that does it resolve KeyTime from ControlFasterAnimationDuration
					// through the GlobalStaticResources parse context.
					var knobBoundsFrameSetup = onStateKnobBoundsOpacityKeyFrameHandler;
					if (knobBoundsFrameSetup == null)
					{
						knobBoundsFrameSetup = onStateKnobBoundsOpacityKeyFrameHandler = keyFrame =>
						{
							__that._component_65 = keyFrame;
							NameScope.SetNameScope(__that._component_65, nameScopeOwner.__nameScope);
							// The two false arguments are isThemeResourceExtension and
							// isHotReloadSupported, as the PointerOver builder names them, so
							// KeyTime is looked up as a non-theme resource.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					keyFrames.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsFrame, knobBoundsFrameSetup));
					// The target delegate for the bounds opacity is cached in its own field, just
					// like the translate delegate.
					var knobBoundsTarget = onStateKnobBoundsOpacityAnimationHandler;
					if (knobBoundsTarget == null)
					{
						knobBoundsTarget = onStateKnobBoundsOpacityAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "SwitchKnobBounds");
							Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobBoundsSubject);
							Storyboard.SetTargetProperty(animation, "Opacity");
						};
					}
					children0.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsAnimation, knobBoundsTarget));
					var children1 = storyboard.Children;
					// OuterBorder fades to opacity 0 over the same resource time, and
					// _component_66 holds its keyframe.
					DoubleAnimationUsingKeyFrames outerBorderAnimation = new DoubleAnimationUsingKeyFrames();
					var keyFrames0 = outerBorderAnimation.KeyFrames;
					LinearDoubleKeyFrame outerBorderFrame = new LinearDoubleKeyFrame
					{
						Value = 0,
					};
					var outerBorderFrameSetup = onStateOuterBorderOpacityKeyFrameHandler;
					if (outerBorderFrameSetup == null)
					{
						outerBorderFrameSetup = onStateOuterBorderOpacityKeyFrameHandler = keyFrame =>
						{
							__that._component_66 = keyFrame;
							NameScope.SetNameScope(__that._component_66, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					keyFrames0.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerBorderFrame, outerBorderFrameSetup));
					var outerBorderTarget = onStateOuterBorderOpacityAnimationHandler;
					if (outerBorderTarget == null)
					{
						outerBorderTarget = onStateOuterBorderOpacityAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "OuterBorder");
							Storyboard.SetTarget(animation, nameScopeOwner._OuterBorderSubject);
							Storyboard.SetTargetProperty(animation, "Opacity");
						};
					}
					children1.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerBorderAnimation, outerBorderTarget));
					var children2 = storyboard.Children;
					// SwitchKnobOn fades to opacity 1, and _component_67 holds its keyframe.
					DoubleAnimationUsingKeyFrames knobOnAnimation = new DoubleAnimationUsingKeyFrames();
					var keyFrames1 = knobOnAnimation.KeyFrames;
					LinearDoubleKeyFrame knobOnFrame = new LinearDoubleKeyFrame
					{
						Value = 1,
					};
					var knobOnFrameSetup = onStateKnobOnOpacityKeyFrameHandler;
					if (knobOnFrameSetup == null)
					{
						knobOnFrameSetup = onStateKnobOnOpacityKeyFrameHandler = keyFrame =>
						{
							__that._component_67 = keyFrame;
							NameScope.SetNameScope(__that._component_67, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					keyFrames1.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnFrame, knobOnFrameSetup));
					var knobOnTarget = onStateKnobOnOpacityAnimationHandler;
					if (knobOnTarget == null)
					{
						knobOnTarget = onStateKnobOnOpacityAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "SwitchKnobOn");
							Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
							Storyboard.SetTargetProperty(animation, "Opacity");
						};
					}
					children2.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnAnimation, knobOnTarget));
					var children3 = storyboard.Children;
					// SwitchKnobOff fades to opacity 0, and _component_68 holds its keyframe.
					// Together with the SwitchKnobOn fade, this swaps which of the two shapes
					// shows.
					DoubleAnimationUsingKeyFrames knobOffAnimation = new DoubleAnimationUsingKeyFrames();
					var keyFrames2 = knobOffAnimation.KeyFrames;
					LinearDoubleKeyFrame knobOffFrame = new LinearDoubleKeyFrame
					{
						Value = 0,
					};
					var knobOffFrameSetup = onStateKnobOffOpacityKeyFrameHandler;
					if (knobOffFrameSetup == null)
					{
						knobOffFrameSetup = onStateKnobOffOpacityKeyFrameHandler = keyFrame =>
						{
							__that._component_68 = keyFrame;
							NameScope.SetNameScope(__that._component_68, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						};
					}
					keyFrames2.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffFrame, knobOffFrameSetup));
					var knobOffTarget = onStateKnobOffOpacityAnimationHandler;
					if (knobOffTarget == null)
					{
						knobOffTarget = onStateKnobOffOpacityAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "SwitchKnobOff");
							Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
							Storyboard.SetTargetProperty(animation, "Opacity");
						};
					}
					children3.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffAnimation, knobOffTarget));
					// Assigning the storyboard last gives the state a fully populated storyboard
					// in one step.
					state.Storyboard = storyboard;
				});
			}
			/// <summary>
			/// This only registers the ToggleStates group by name and keeps it on __that; no states
			/// or storyboards are built here.
			/// </summary>
			internal void RegisterToggleStates(VisualStateGroup group)
			{
				nameScopeOwner.__nameScope.RegisterName(@"ToggleStates", group);
				__that.ToggleStates = group;
			}
			/// <summary>
			/// OffContent shows OffContentPresenter at once. Its opacity jumps to 1 with a zero
			/// duration, and IsHitTestVisible becomes true at time zero, so the presenter is both
			/// visible and able to take pointer input.
			/// </summary>
			internal void BuildOffContentState(VisualState state)
			{
				nameScopeOwner.__nameScope.RegisterName(@"OffContent", state);
				__that.OffContent = state;
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(state, () =>
				{
					global::Uno.UI.Helpers.MarkupHelper.SetXName(state, "OffContent");
					Storyboard storyboard = new Storyboard();
					var children = storyboard.Children;
					DoubleAnimation opacityAnimation = new DoubleAnimation
					{
						To = 1,
					};
					opacityAnimation.Duration = new Duration(TimeSpan.FromTicks(0L));
					var opacityTarget = offContentStateOpacityAnimationHandler;
					if (opacityTarget == null)
					{
						opacityTarget = offContentStateOpacityAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "OffContentPresenter");
							Storyboard.SetTarget(animation, nameScopeOwner._OffContentPresenterSubject);
							Storyboard.SetTargetProperty(animation, "Opacity");
						};
					}
					children.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(opacityAnimation, opacityTarget));
					var hitTestChildren = storyboard.Children;
					// IsHitTestVisible is a bool, so it needs an object animation with a discrete
					// keyframe. That keyframe has a literal KeyTime and no resource to resolve, so
					// it is added directly instead of through XamlApply.
					ObjectAnimationUsingKeyFrames hitTestAnimation = new ObjectAnimationUsingKeyFrames();
					var hitTestKeyFrames = hitTestAnimation.KeyFrames;
					DiscreteObjectKeyFrame hitTestVisibleObjectKeyFrame = new DiscreteObjectKeyFrame
					{
						KeyTime = TimeSpan.FromTicks(0L),
						Value = true,
					};
					hitTestKeyFrames.Add(hitTestVisibleObjectKeyFrame);
					// The opacity and hit-test delegates point at the same OffContentPresenter,
					// but they set different target properties, so each is cached in its own
					// field.
					var hitTestTarget = offContentStateHitTestAnimationHandler;
					if (hitTestTarget == null)
					{
						hitTestTarget = offContentStateHitTestAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "OffContentPresenter");
							Storyboard.SetTarget(animation, nameScopeOwner._OffContentPresenterSubject);
							Storyboard.SetTargetProperty(animation, "IsHitTestVisible");
						};
					}
					hitTestChildren.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(hitTestAnimation, hitTestTarget));
					state.Storyboard = storyboard;
				});
			}
			/// <summary>
			/// Works the same way as BuildOffContentState, but for OnContentPresenter: opacity goes
			/// to 1 at once and IsHitTestVisible to true at time zero, each with its own cached
			/// target delegate.
			/// </summary>
			internal void BuildOnContentState(VisualState state)
			{
				nameScopeOwner.__nameScope.RegisterName(@"OnContent", state);
				__that.OnContent = state;
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(state, () =>
				{
					global::Uno.UI.Helpers.MarkupHelper.SetXName(state, "OnContent");
					Storyboard storyboard = new Storyboard();
					var children = storyboard.Children;
					DoubleAnimation opacityAnimation = new DoubleAnimation
					{
						To = 1,
					};
					opacityAnimation.Duration = new Duration(TimeSpan.FromTicks(0L));
					var opacityTarget = onContentStateOpacityAnimationHandler;
					if (opacityTarget == null)
					{
						opacityTarget = onContentStateOpacityAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "OnContentPresenter");
							Storyboard.SetTarget(animation, nameScopeOwner._OnContentPresenterSubject);
							Storyboard.SetTargetProperty(animation, "Opacity");
						};
					}
					children.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(opacityAnimation, opacityTarget));
					var hitTestChildren = storyboard.Children;
					ObjectAnimationUsingKeyFrames hitTestAnimation = new ObjectAnimationUsingKeyFrames();
					var hitTestKeyFrames = hitTestAnimation.KeyFrames;
					DiscreteObjectKeyFrame hitTestVisibleObjectKeyFrame0 = new DiscreteObjectKeyFrame
					{
						KeyTime = TimeSpan.FromTicks(0L),
						Value = true,
					};
					hitTestKeyFrames.Add(hitTestVisibleObjectKeyFrame0);
					var hitTestTarget = onContentStateHitTestAnimationHandler;
					if (hitTestTarget == null)
					{
						hitTestTarget = onContentStateHitTestAnimationHandler = animation =>
						{
							Storyboard.SetTargetName(animation, "OnContentPresenter");
							Storyboard.SetTarget(animation, nameScopeOwner._OnContentPresenterSubject);
							Storyboard.SetTargetProperty(animation, "IsHitTestVisible");
						};
					}
					hitTestChildren.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(hitTestAnimation, hitTestTarget));
					state.Storyboard = storyboard;
				});
			}
			/// <summary>
			/// Like RegisterToggleStates, this only names the ContentStates group in the scope and
			/// keeps it on __that.
			/// </summary>
			internal void RegisterContentStates(VisualStateGroup group)
			{
				nameScopeOwner.__nameScope.RegisterName(@"ContentStates", group);
				__that.ContentStates = group;
			}
		}
	}
}
