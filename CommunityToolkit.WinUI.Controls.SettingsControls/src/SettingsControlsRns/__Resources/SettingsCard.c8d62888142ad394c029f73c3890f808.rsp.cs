/*
 * Builds the Pressed visual state of a toggle switch template. The state is registered by name at
 * once, and a lambda is handed to Uno's lazy visual-state helper, so the setters and storyboard
 * are built only when that helper runs it. Four setters pin the On knob to the right and the Off
 * knob to the left, each with a 3-unit inset. Eleven animations in one storyboard recolor the
 * outer border, knob bounds, knobs and switch area, and resize both knobs. Each key frame is kept
 * in a field of the owning object and given the template name scope before its resources are
 * resolved.
 */
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class ToggleSwitchTemplateScope
		{
			/// <summary>
			/// Fills the VisualState passed in by the caller and returns nothing. All of its
			/// effects land on pressedState, on the template name scope and on the object
			/// referenced as __that.
			/// </summary>
			internal void BuildPressedState(global::Microsoft.UI.Xaml.VisualState pressedState)
			{
				// This registration sits outside the lazy lambda, so the state can be found under
				// "Pressed" in the template name scope before any of its content exists.
				templateScope.__nameScope.RegisterName("Pressed", pressedState);
				// Stores the state on the owning object right away, also outside the lambda, so
				// this reference does not depend on the lambda having run.
				__that.@Pressed = pressedState;
				// Nothing inside this lambda runs here: C# runs a lambda body only when the
				// delegate is invoked. None of the setters, key frames or resource lookups below
				// happen during BuildPressedState itself; they run when the helper calls the
				// delegate.
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(pressedState, () =>
				{
					// Sets the x:Name on the state object itself. This is separate from the
					// name-scope registration done before the lambda.
					global::Uno.UI.Helpers.MarkupHelper.SetXName(pressedState, "Pressed");
					// The setters form a group that applies while the state is active. This first
					// pair places the On knob against the right edge of its container.
					pressedState.@Setters.@Add(new global::Microsoft.UI.Xaml.Setter
					{
						// Setter values are strings that must convert to the target property's
						// type: an alignment name here, a thickness in the next setter.
						@Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(templateScope._SwitchKnobOnSubject, "HorizontalAlignment"),
						@Value = "Right"
					});
					// Second half of the On knob placement: a margin that holds the right-aligned
					// knob away from the edge.
					pressedState.@Setters.@Add(new global::Microsoft.UI.Xaml.Setter
					{
						// Thickness strings read left, top, right, bottom, so "0,0,3,0" leaves a
						// 3-unit gap on the right side only.
						@Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(templateScope._SwitchKnobOnSubject, "Margin"),
						@Value = "0,0,3,0"
					});
					// The Off knob gets the mirror placement, aligned to the left edge.
					pressedState.@Setters.@Add(new global::Microsoft.UI.Xaml.Setter
					{
						@Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(templateScope._SwitchKnobOffSubject, "HorizontalAlignment"),
						@Value = "Left"
					});
					// Second half of the Off knob placement, a margin on the side it is aligned
					// to.
					pressedState.@Setters.@Add(new global::Microsoft.UI.Xaml.Setter
					{
						// "3,0,0,0" mirrors the On knob's margin: a 3-unit gap on the left side
						// only.
						@Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(templateScope._SwitchKnobOffSubject, "Margin"),
						@Value = "3,0,0,0"
					});
					// This one storyboard holds every animation of the state. It is attached to
					// the state only at the very end, after all eleven timelines have been added.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard
					{
					};
					// Each animation block reads storyboard.Children into a new local, but every
					// one of these locals is the same child collection. The order of the Add calls
					// therefore sets the order of the storyboard's children.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection outerStrokeTimelines = storyboard.@Children;
					// Outer border stroke: a color animation with one linear key frame. The stroke
					// color blends from its current value to the pressed color over the frame's
					// key time.
					global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames outerStrokeAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrameCollection outerStrokeKeyFrames = outerStrokeAnimation.@KeyFrames;
					// KeyTime and Value are left unset here; the setup lambda below fills both
					// from resources.
					global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame outerStrokeKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame
					{
					};
					// This setup lambda is handed with the key frame to the XamlApply extension on
					// the next statement. It stores the frame in a field, gives it the template
					// name scope, then resolves its resources.
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler23 outerStrokeKeyFrameSetup = keyFrame =>
					{
						// Each key frame in this state goes into its own field, _component_29
						// through _component_39, in the order the animations are built. Reusing a
						// field number would overwrite an earlier frame's reference.
						__that._component_29 = keyFrame;
						// Gives the key frame the same template name scope that the Pressed state
						// was registered in, before the resource lookups below.
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_29, templateScope.__nameScope);
						// KeyTime comes from the ControlFasterAnimationDuration resource, resolved
						// against this dictionary's parse context. The three linear color frames
						// and the four spline frames in this state all use that key, so changing
						// the resource changes all their timings together.
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						// The target color comes from ToggleSwitchStrokeOffPressed. Value lookups
						// pass true as their first flag, while KeyTime and KeySpline lookups pass
						// false; every key frame in this state follows that split.
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchStrokeOffPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					// The key frame and its setup lambda go to the XamlApply extension, and the
					// value that call returns is what gets added to the key frame collection.
					global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame appliedOuterStrokeKeyFrame = outerStrokeKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerStrokeKeyFrameSetup);
					// Each animation here has exactly one key frame, so its whole behavior rests
					// on that frame's key time and value.
					outerStrokeKeyFrames.@Add(appliedOuterStrokeKeyFrame);
					// The animation's target is set in its own setup lambda, applied to the
					// animation in the same way as the key frame's.
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler24 outerStrokeAnimationSetup = animation =>
					{
						// The target is given twice: by name ("OuterBorder") and by the template's
						// object reference. When changing one, change the other so both still
						// point at the same element.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "OuterBorder");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._OuterBorderSubject);
						// The path goes through the brush: it animates the Color of the
						// SolidColorBrush held in the Shape's Stroke, not the Stroke property
						// itself. The outer border therefore needs a SolidColorBrush stroke for
						// this path to resolve.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "(Microsoft.UI.Xaml.Shapes:Shape.Stroke).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames appliedOuterStrokeAnimation = outerStrokeAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerStrokeAnimationSetup);
					// The first child of the storyboard; the ten that follow are added in the same
					// way.
					outerStrokeTimelines.@Add(appliedOuterStrokeAnimation);
					// Outer border fill: built like the stroke animation, with one linear color
					// frame timed by ControlFasterAnimationDuration, this time blending toward
					// ToggleSwitchFillOffPressed.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection outerFillTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames outerFillAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrameCollection outerFillKeyFrames = outerFillAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame outerFillKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame
					{
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler23 outerFillKeyFrameSetup = keyFrame =>
					{
						__that._component_30 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_30, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						// The outer border takes the Off-pressed fill and stroke resources, while
						// the knob bounds animations below take the On-pressed ones.
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchFillOffPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame appliedOuterFillKeyFrame = outerFillKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerFillKeyFrameSetup);
					outerFillKeyFrames.@Add(appliedOuterFillKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler24 outerFillAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "OuterBorder");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._OuterBorderSubject);
						// Like the stroke path, this animates the Color inside the Fill brush, so
						// OuterBorder needs a SolidColorBrush fill.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "(Microsoft.UI.Xaml.Shapes:Shape.Fill).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames appliedOuterFillAnimation = outerFillAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerFillAnimationSetup);
					outerFillTimelines.@Add(appliedOuterFillAnimation);
					// Knob bounds fill: an object animation rather than a color animation, so it
					// swaps the whole brush instead of blending colors.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobBoundsFillTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames knobBoundsFillAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection knobBoundsFillKeyFrames = knobBoundsFillAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame knobBoundsFillKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						// FromTicks(0) puts this discrete frame at the start of the storyboard, so
						// the new brush appears as soon as the state begins, with no transition.
						// Unlike the linear frames, its key time is fixed here rather than read
						// from a resource.
						@KeyTime = global::System.TimeSpan.FromTicks(0)
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 knobBoundsFillKeyFrameSetup = keyFrame =>
					{
						__that._component_31 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_31, templateScope.__nameScope);
						// Discrete frames resolve only Value from resources: the whole
						// ToggleSwitchFillOnPressed brush becomes the new Fill.
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchFillOnPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame appliedKnobBoundsFillKeyFrame = knobBoundsFillKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsFillKeyFrameSetup);
					knobBoundsFillKeyFrames.@Add(appliedKnobBoundsFillKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 knobBoundsFillAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobBounds");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobBoundsSubject);
						// The target is plain "Fill" because an object animation replaces the Fill
						// value itself, not a sub-property of the brush.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Fill");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames appliedKnobBoundsFillAnimation = knobBoundsFillAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsFillAnimationSetup);
					knobBoundsFillTimelines.@Add(appliedKnobBoundsFillAnimation);
					// Knob bounds stroke: the same discrete pattern as the fill, swapping Stroke
					// to ToggleSwitchStrokeOnPressed at time zero.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobBoundsStrokeTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames knobBoundsStrokeAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection knobBoundsStrokeKeyFrames = knobBoundsStrokeAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame knobBoundsStrokeKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						@KeyTime = global::System.TimeSpan.FromTicks(0)
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 knobBoundsStrokeKeyFrameSetup = keyFrame =>
					{
						__that._component_32 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_32, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchStrokeOnPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					// The returned frame is added after its setup lambda has been passed to
					// XamlApply, the same order every block here follows.
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame appliedKnobBoundsStrokeKeyFrame = knobBoundsStrokeKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsStrokeKeyFrameSetup);
					knobBoundsStrokeKeyFrames.@Add(appliedKnobBoundsStrokeKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 knobBoundsStrokeAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobBounds");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobBoundsSubject);
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Stroke");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames appliedKnobBoundsStrokeAnimation = knobBoundsStrokeAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobBoundsStrokeAnimationSetup);
					knobBoundsStrokeTimelines.@Add(appliedKnobBoundsStrokeAnimation);
					// Off knob fill: swapped at time zero to the ToggleSwitchKnobFillOffPressed
					// brush.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOffFillTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames knobOffFillAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection knobOffFillKeyFrames = knobOffFillAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame knobOffFillKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						@KeyTime = global::System.TimeSpan.FromTicks(0)
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 knobOffFillKeyFrameSetup = keyFrame =>
					{
						__that._component_33 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_33, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchKnobFillOffPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					// Added like the others; its reference is held in _component_33.
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame appliedKnobOffFillKeyFrame = knobOffFillKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffFillKeyFrameSetup);
					knobOffFillKeyFrames.@Add(appliedKnobOffFillKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 knobOffFillAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOff");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobOffSubject);
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Fill");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames appliedKnobOffFillAnimation = knobOffFillAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffFillAnimationSetup);
					knobOffFillTimelines.@Add(appliedKnobOffFillAnimation);
					// On knob brush: this animation targets Background rather than Fill, so its
					// target property differs from the Off knob's even though both take a pressed
					// knob brush.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOnBackgroundTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames knobOnBackgroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection knobOnBackgroundKeyFrames = knobOnBackgroundAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame knobOnBackgroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						@KeyTime = global::System.TimeSpan.FromTicks(0)
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 knobOnBackgroundKeyFrameSetup = keyFrame =>
					{
						__that._component_34 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_34, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchKnobFillOnPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					// Added like the others; its reference is held in _component_34.
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame appliedKnobOnBackgroundKeyFrame = knobOnBackgroundKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnBackgroundKeyFrameSetup);
					knobOnBackgroundKeyFrames.@Add(appliedKnobOnBackgroundKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 knobOnBackgroundAnimationSetup = animation =>
					{
						// Name and object both point at the On knob, the same element the first
						// two setters move to the right.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOn");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobOnSubject);
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Background");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames appliedKnobOnBackgroundAnimation = knobOnBackgroundAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnBackgroundAnimationSetup);
					knobOnBackgroundTimelines.@Add(appliedKnobOnBackgroundAnimation);
					// Switch area: a blended color change on the grid's background, the third and
					// last linear color frame in this state.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection switchAreaTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames switchAreaAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames
					{
					};
					global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrameCollection switchAreaKeyFrames = switchAreaAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame switchAreaKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame
					{
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler23 switchAreaKeyFrameSetup = keyFrame =>
					{
						__that._component_35 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_35, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchContainerBackgroundPressed", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame appliedSwitchAreaKeyFrame = switchAreaKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(switchAreaKeyFrameSetup);
					switchAreaKeyFrames.@Add(appliedSwitchAreaKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler24 switchAreaAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchAreaGrid");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchAreaGridSubject);
						// The path runs through Panel.Background to the brush's Color.
						// SwitchAreaGrid must be a Panel whose Background is a SolidColorBrush for
						// this animation to resolve.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "(Microsoft.UI.Xaml.Controls:Panel.Background).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
					};
					global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames appliedSwitchAreaAnimation = switchAreaAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(switchAreaAnimationSetup);
					switchAreaTimelines.@Add(appliedSwitchAreaAnimation);
					// Four size animations follow, one for each knob dimension. Each has a single
					// spline frame toward a fixed literal value, with timing and easing taken from
					// resources.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOnWidthTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOnWidthAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
					{
						// Width and Height animations are dependent animations in WinUI and do not
						// run unless EnableDependentAnimation is true. Without this flag the knob
						// size would stay unchanged.
						@EnableDependentAnimation = true
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOnWidthKeyFrames = knobOnWidthAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame knobOnWidthKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
					{
						// Target width 17. The single frame moves the knob from its current width
						// to 17 over ControlFasterAnimationDuration; for example, a knob 12 wide
						// would grow by 5 units, eased along the key spline.
						@Value = 17
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 knobOnWidthKeyFrameSetup = keyFrame =>
					{
						__that._component_36 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_36, templateScope.__nameScope);
						// KeySpline from ControlFastOutSlowInKeySpline shapes how progress moves
						// across the key time. Value stays the literal set above and is not
						// resolved from resources.
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					// Spline frames go through XamlApply in the same way as the color and object
					// frames.
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame appliedKnobOnWidthKeyFrame = knobOnWidthKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnWidthKeyFrameSetup);
					knobOnWidthKeyFrames.@Add(appliedKnobOnWidthKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOnWidthAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOn");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobOnSubject);
						// "Width" is set directly on the On knob; the alignment and margin from
						// the setters still place it.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Width");
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames appliedKnobOnWidthAnimation = knobOnWidthAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnWidthAnimationSetup);
					knobOnWidthTimelines.@Add(appliedKnobOnWidthAnimation);
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOnHeightTimelines = storyboard.@Children;
					// On knob height: the same spline pattern toward 14, so the pressed On knob
					// ends at 17 by 14, wider than it is tall.
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOnHeightAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
					{
						@EnableDependentAnimation = true
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOnHeightKeyFrames = knobOnHeightAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame knobOnHeightKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
					{
						@Value = 14
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 knobOnHeightKeyFrameSetup = keyFrame =>
					{
						__that._component_37 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_37, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame appliedKnobOnHeightKeyFrame = knobOnHeightKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnHeightKeyFrameSetup);
					knobOnHeightKeyFrames.@Add(appliedKnobOnHeightKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOnHeightAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOn");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobOnSubject);
						// Height completes the On knob's size change; both of its size animations
						// share the same duration and spline resources.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Height");
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames appliedKnobOnHeightAnimation = knobOnHeightAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnHeightAnimationSetup);
					knobOnHeightTimelines.@Add(appliedKnobOnHeightAnimation);
					// Off knob width: the same target of 17 as the On knob, so both knobs reach
					// identical pressed sizes.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOffWidthTimelines = storyboard.@Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOffWidthAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
					{
						@EnableDependentAnimation = true
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOffWidthKeyFrames = knobOffWidthAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame knobOffWidthKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
					{
						@Value = 17
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 knobOffWidthKeyFrameSetup = keyFrame =>
					{
						__that._component_38 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_38, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame appliedKnobOffWidthKeyFrame = knobOffWidthKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffWidthKeyFrameSetup);
					knobOffWidthKeyFrames.@Add(appliedKnobOffWidthKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOffWidthAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOff");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobOffSubject);
						// The Off knob's name and object reference match those used by its fill
						// animation and its setters.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Width");
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames appliedKnobOffWidthAnimation = knobOffWidthAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffWidthAnimationSetup);
					knobOffWidthTimelines.@Add(appliedKnobOffWidthAnimation);
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection knobOffHeightTimelines = storyboard.@Children;
					// Off knob height, the last animation built: 14, matching the On knob.
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames knobOffHeightAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
					{
						@EnableDependentAnimation = true
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection knobOffHeightKeyFrames = knobOffHeightAnimation.@KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame knobOffHeightKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
					{
						@Value = 14
					};
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 knobOffHeightKeyFrameSetup = keyFrame =>
					{
						// _component_39 is the last key frame field used in this state.
						__that._component_39 = keyFrame;
						global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_39, templateScope.__nameScope);
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
					};
					global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame appliedKnobOffHeightKeyFrame = knobOffHeightKeyFrame.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffHeightKeyFrameSetup);
					knobOffHeightKeyFrames.@Add(appliedKnobOffHeightKeyFrame);
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 knobOffHeightAnimationSetup = animation =>
					{
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOff");
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, templateScope._SwitchKnobOffSubject);
						// Height is the final property target, completing the 17 by 14 pressed
						// size for the Off knob.
						global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Height");
					};
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames appliedKnobOffHeightAnimation = knobOffHeightAnimation.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffHeightAnimationSetup);
					knobOffHeightTimelines.@Add(appliedKnobOffHeightAnimation);
					// The storyboard is attached only after all eleven timelines are in its
					// children, so the state never holds a partly built storyboard.
					pressedState.@Storyboard = storyboard;
				});
			}
		}
	}
}
