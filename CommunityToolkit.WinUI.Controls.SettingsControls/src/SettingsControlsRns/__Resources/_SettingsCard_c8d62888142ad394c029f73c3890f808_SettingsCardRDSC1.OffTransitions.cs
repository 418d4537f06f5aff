/*
 * Continues building the switch's visual states: three more transitions are registered, stored on
 * __that and given lazily built Storyboards, and the Dragging and Off states are registered.
 * DraggingToOffTransition animates three parts (bounds to 0, on-knob to 0, off-knob to 1) and
 * leaves OuterBorder alone. OffToOnTransition animates four parts, with the same end values as
 * DraggingToOnTransition. OnToOffTransition receives an empty Storyboard. Every keyframe handler
 * stores its keyframe in its own _component_ field (58 to 64) and resolves KeyTime from
 * "ControlFasterAnimationDuration". All handler delegates are cached in fields on first use and
 * reused on later builds.
 */
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class ToggleSwitchPartsScope
		{
			/// <summary>
			/// The transition is registered and stored immediately. Its Storyboard is built only
			/// when the closure passed to SetVisualTransitionLazy is invoked.
			/// </summary>
			internal void BuildDraggingToOffTransition(global::Microsoft.UI.Xaml.VisualTransition c273)
			{
				nameScopeOwner.__nameScope.RegisterName("DraggingToOffTransition", (c273));
				__that.DraggingToOffTransition = c273;
				// Each invocation of this closure creates a fresh Storyboard with three opacity
				// animations and assigns it to c273 as its last step.
				Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c273, () =>
				{
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobBoundsTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobBoundsAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobBoundsKeyFrames = (knobBoundsAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame knobBoundsKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// SwitchKnobBounds fades to 0 when dragging ends in the Off position, the
					// opposite of the 1.0 used by the dragging-to-on transition.
					knobBoundsKeyFrame.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 knobBoundsKeyFrameHandler = draggingToOffKnobBoundsOpacityKeyFrameHandler;
					// The field is null only before the first build. After that, the same delegate
					// is reused, so every build runs identical setup on its new keyframe.
					if (knobBoundsKeyFrameHandler == (null))
					{
						draggingToOffKnobBoundsOpacityKeyFrameHandler = knobBoundsKeyFrameHandler = (c274) =>
						{
							// _component_58 is overwritten on every handler run, so it always
							// refers to the keyframe from the most recent build. The keyframe
							// joins the owner's name scope before its KeyTime is resolved.
							__that._component_58 = c274;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_58, nameScopeOwner.__nameScope);

							// KeyTime comes from the static, non-theme resource
							// "ControlFasterAnimationDuration" and is looked up with the card's
							// resource dictionary parse context. The keyframe's duration therefore
							// follows that resource rather than a literal.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c274, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					// XamlApply receives the keyframe and its handler, and the DoubleKeyFrame it
					// returns is the one placed in the KeyFrames collection.
					knobBoundsKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsKeyFrame, knobBoundsKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobBoundsAnimationHandler = draggingToOffKnobBoundsOpacityAnimationHandler;
					if (knobBoundsAnimationHandler == (null))
					{
						// The target handler sets the target name, the captured
						// _SwitchKnobBoundsSubject object and the "Opacity" property path on
						// whichever animation it is given.
						draggingToOffKnobBoundsOpacityAnimationHandler = knobBoundsAnimationHandler = (c275) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c275, "SwitchKnobBounds");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c275, nameScopeOwner._SwitchKnobBoundsSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c275, "Opacity");

						}
						;
					}
					// The animation is added to the storyboard only after XamlApply has applied
					// its target.
					knobBoundsTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsAnimation, knobBoundsAnimationHandler));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOnTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOnAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOnKeyFrames = (knobOnAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame knobOnKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// The on-knob fades out (0) when dragging ends in the Off position.
					knobOnKeyFrame.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 knobOnKeyFrameHandler = draggingToOffKnobOnOpacityKeyFrameHandler;
					if (knobOnKeyFrameHandler == (null))
					{
						draggingToOffKnobOnOpacityKeyFrameHandler = knobOnKeyFrameHandler = (c276) =>
						{
							// _component_59 holds the on-knob keyframe of the latest build, in the
							// same way _component_58 holds the bounds keyframe.
							__that._component_59 = c276;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_59, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c276, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					knobOnKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnKeyFrame, knobOnKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOnAnimationHandler = draggingToOffKnobOnOpacityAnimationHandler;
					if (knobOnAnimationHandler == (null))
					{
						// This handler points the animation at SwitchKnobOn by name and at
						// _SwitchKnobOnSubject by object.
						draggingToOffKnobOnOpacityAnimationHandler = knobOnAnimationHandler = (c277) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c277, "SwitchKnobOn");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c277, nameScopeOwner._SwitchKnobOnSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c277, "Opacity");

						}
						;
					}
					knobOnTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnAnimation, knobOnAnimationHandler));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOffTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOffAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOffKeyFrames = (knobOffAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame knobOffKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// The off-knob fades in (1), so after this transition SwitchKnobOff is the
					// visible knob. OuterBorder has no animation in this transition.
					knobOffKeyFrame.Value = 1D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 knobOffKeyFrameHandler = draggingToOffKnobOffOpacityKeyFrameHandler;
					if (knobOffKeyFrameHandler == (null))
					{
						draggingToOffKnobOffOpacityKeyFrameHandler = knobOffKeyFrameHandler = (c278) =>
						{
							// _component_60 is the third and last keyframe field written by this
							// transition's builds.
							__that._component_60 = c278;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_60, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c278, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					knobOffKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffKeyFrame, knobOffKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOffAnimationHandler = draggingToOffKnobOffOpacityAnimationHandler;
					if (knobOffAnimationHandler == (null))
					{
						// This handler targets SwitchKnobOff's Opacity through both the name and
						// the captured _SwitchKnobOffSubject.
						draggingToOffKnobOffOpacityAnimationHandler = knobOffAnimationHandler = (c279) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c279, "SwitchKnobOff");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c279, nameScopeOwner._SwitchKnobOffSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c279, "Opacity");

						}
						;
					}
					knobOffTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffAnimation, knobOffAnimationHandler));
					// The Storyboard is assigned only once all three animations are in place,
					// which keeps partial Storyboards off the transition.
					c273.Storyboard = storyboard;
					return;
				}
				);
			}

			/// <summary>
			/// OnToOffTransition is registered and stored like the others, but its lazy builder
			/// adds no animations.
			/// </summary>
			internal void BuildOnToOffTransition(global::Microsoft.UI.Xaml.VisualTransition c280)
			{
				nameScopeOwner.__nameScope.RegisterName("OnToOffTransition", (c280));
				__that.OnToOffTransition = c280;
				Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c280, () =>
				{
					// An empty Storyboard gives the transition no timelines of its own, so none of
					// the four opacity targets is animated during On-to-Off.
					c280.Storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					return;
				}
				);
			}

			/// <summary>
			/// OffToOnTransition animates the same four parts as DraggingToOnTransition, with the
			/// same end values. Each keyframe has its own handler field and its own _component_
			/// field (61 to 64).
			/// </summary>
			internal void BuildOffToOnTransition(global::Microsoft.UI.Xaml.VisualTransition c281)
			{
				nameScopeOwner.__nameScope.RegisterName("OffToOnTransition", (c281));
				__that.OffToOnTransition = c281;
				Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c281, () =>
				{
					// Each time the lazy closure runs, it starts from a new Storyboard, so the
					// animations from earlier builds are not carried over.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobBoundsTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobBoundsAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobBoundsKeyFrames = (knobBoundsAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame knobBoundsKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// SwitchKnobBounds goes to 1, making the bounds visible once the switch is On.
					knobBoundsKeyFrame.Value = 1D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 knobBoundsKeyFrameHandler = offToOnKnobBoundsOpacityKeyFrameHandler;
					if (knobBoundsKeyFrameHandler == (null))
					{
						offToOnKnobBoundsOpacityKeyFrameHandler = knobBoundsKeyFrameHandler = (c282) =>
						{
							// _component_61 is replaced by the bounds keyframe of each new build,
							// and the keyframe joins the owner's name scope before its KeyTime is
							// resolved from the resource.
							__that._component_61 = c282;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_61, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c282, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					// The handler-applied keyframe returned by XamlApply is the one added, the
					// same as in every other animation here.
					knobBoundsKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsKeyFrame, knobBoundsKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobBoundsAnimationHandler = offToOnKnobBoundsOpacityAnimationHandler;
					if (knobBoundsAnimationHandler == (null))
					{
						offToOnKnobBoundsOpacityAnimationHandler = knobBoundsAnimationHandler = (c283) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c283, "SwitchKnobBounds");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c283, nameScopeOwner._SwitchKnobBoundsSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c283, "Opacity");

						}
						;
					}
					knobBoundsTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsAnimation, knobBoundsAnimationHandler));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection outerBorderTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames outerBorderAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection outerBorderKeyFrames = (outerBorderAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame outerBorderKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// OuterBorder fades to 0 in the On state. This is one of the two transitions
					// that animate the border; the Dragging transitions either fade it to 0 too or
					// leave it alone.
					outerBorderKeyFrame.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 outerBorderKeyFrameHandler = offToOnOuterBorderOpacityKeyFrameHandler;
					if (outerBorderKeyFrameHandler == (null))
					{
						offToOnOuterBorderOpacityKeyFrameHandler = outerBorderKeyFrameHandler = (c284) =>
						{
							// _component_62 tracks the OuterBorder keyframe of the latest build.
							__that._component_62 = c284;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_62, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c284, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					outerBorderKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerBorderKeyFrame, outerBorderKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 outerBorderAnimationHandler = offToOnOuterBorderOpacityAnimationHandler;
					if (outerBorderAnimationHandler == (null))
					{
						// This handler targets OuterBorder by name and by the captured
						// _OuterBorderSubject object, using the "Opacity" property path.
						offToOnOuterBorderOpacityAnimationHandler = outerBorderAnimationHandler = (c285) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c285, "OuterBorder");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c285, nameScopeOwner._OuterBorderSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c285, "Opacity");

						}
						;
					}
					outerBorderTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerBorderAnimation, outerBorderAnimationHandler));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOnTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOnAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOnKeyFrames = (knobOnAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame knobOnKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// The on-knob fades in to 1.
					knobOnKeyFrame.Value = 1D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 knobOnKeyFrameHandler = offToOnKnobOnOpacityKeyFrameHandler;
					if (knobOnKeyFrameHandler == (null))
					{
						offToOnKnobOnOpacityKeyFrameHandler = knobOnKeyFrameHandler = (c286) =>
						{
							// _component_63 receives the on-knob keyframe, and its KeyTime comes
							// from the same "ControlFasterAnimationDuration" resource as the other
							// keyframes.
							__that._component_63 = c286;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_63, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c286, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					knobOnKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnKeyFrame, knobOnKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOnAnimationHandler = offToOnKnobOnOpacityAnimationHandler;
					if (knobOnAnimationHandler == (null))
					{
						offToOnKnobOnOpacityAnimationHandler = knobOnAnimationHandler = (c287) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c287, "SwitchKnobOn");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c287, nameScopeOwner._SwitchKnobOnSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c287, "Opacity");

						}
						;
					}
					knobOnTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnAnimation, knobOnAnimationHandler));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOffTimelines = storyboard.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOffAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOffKeyFrames = (knobOffAnimation.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame knobOffKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					// The off-knob fades to 0, so SwitchKnobOn is the only knob left visible,
					// matching the end values of DraggingToOnTransition.
					knobOffKeyFrame.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 knobOffKeyFrameHandler = offToOnKnobOffOpacityKeyFrameHandler;
					if (knobOffKeyFrameHandler == (null))
					{
						offToOnKnobOffOpacityKeyFrameHandler = knobOffKeyFrameHandler = (c288) =>
						{
							// _component_64 is the last keyframe field written in this file.
							__that._component_64 = c288;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_64, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c288, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
					}
					knobOffKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffKeyFrame, knobOffKeyFrameHandler));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOffAnimationHandler = offToOnKnobOffOpacityAnimationHandler;
					if (knobOffAnimationHandler == (null))
					{
						// This handler targets SwitchKnobOff by name and by the captured
						// _SwitchKnobOffSubject.
						offToOnKnobOffOpacityAnimationHandler = knobOffAnimationHandler = (c289) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c289, "SwitchKnobOff");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c289, nameScopeOwner._SwitchKnobOffSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c289, "Opacity");

						}
						;
					}
					knobOffTimelines.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffAnimation, knobOffAnimationHandler));
					// The transition receives its Storyboard only after all four animations have
					// been added.
					c281.Storyboard = storyboard;
					return;
				}
				);
			}

			/// <summary>
			/// The Dragging state is registered in the name scope and stored on __that. No
			/// storyboard or setters are attached to it here.
			/// </summary>
			internal void RegisterDraggingState(global::Microsoft.UI.Xaml.VisualState c290)
			{
				nameScopeOwner.__nameScope.RegisterName("Dragging", (c290));
				__that.Dragging = c290;
			}

			/// <summary>
			/// The Off state is registered under "Off", which makes it reachable by name in the
			/// shared scope, and __that keeps a reference to the same object.
			/// </summary>
			internal void RegisterOffState(global::Microsoft.UI.Xaml.VisualState c291)
			{
				nameScopeOwner.__nameScope.RegisterName("Off", (c291));
				__that.Off = c291;
			}
		}
	}
}
