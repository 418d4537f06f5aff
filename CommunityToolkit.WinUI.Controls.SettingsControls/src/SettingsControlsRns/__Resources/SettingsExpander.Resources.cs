/*
 * Builds the "PointerOver" visual state for the expander's toggle button. The state is registered
 * and stored on __that right away, but its setter and storyboard are only built when the lazy
 * callback passed to SetVisualStateLazy runs. That body points the chevron's AnimatedIcon.State at
 * "PointerOverOff" and adds four zero-time discrete animations to one storyboard. These animations
 * swap the content foreground, the grid border brush, the chevron foreground and the grid
 * background for theme resources looked up by key. The key frames and animations are set up
 * through handler delegates kept in fields, so each handler is created once and then reused.
 */
#pragma warning disable CS8981
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private sealed partial class ToggleButtonPartsScope
		{
			/// <summary>
			/// Takes the VisualState to fill in. It uses nameScopeOwner for the shared name scope
			/// and for the target elements, and writes the state and its key frames onto __that.
			/// </summary>
			internal void ApplyPointerOverState(global::Microsoft.UI.Xaml.VisualState visualState)
			{
				// Registration and the __that assignment happen at once, before any lazy work, so
				// the state can be found by name even before its contents exist.
				nameScopeOwner.__nameScope.RegisterName(@"PointerOver", visualState);
				__that.PointerOver = visualState;

				// Everything inside this lambda, including the XName assignment, is deferred until
				// the visual state is first realized. No setters or storyboard exist before then.
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(visualState, () => {global::Uno.UI.Helpers.MarkupHelper.SetXName(visualState, "PointerOver");

					// The setter is added before the storyboard is built, so both are in place
					// when the lambda finishes.
					visualState.Setters.Add(new global::Microsoft.UI.Xaml.Setter
					{

						// The path names the attached AnimatedIcon.State property on the chevron
						// element. This is the same element that the third animation recolors.
						Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(nameScopeOwner._ExpandCollapseChevronSubject, "(Microsoft.UI.Xaml.Controls:AnimatedIcon.State)"),

						Value = "PointerOverOff",

					});
					// A single storyboard holds all four timelines. Each "children" variable below
					// reads sb.Children again, so all four Add calls go into this one collection.
					var sb = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					var children = sb.Children;

						// ObjectAnimationUsingKeyFrames is used because brushes are object values;
						// they are set, not interpolated.
						var timeline = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var objectKeyFrames = timeline.KeyFrames;
						// The key frame is passed to XamlApply with its handler, and the result is
						// added. The handler field is filled by ??= on first use and reused on
						// later builds by this instance.
						objectKeyFrames.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						// A KeyTime of zero means the value takes effect as soon as the storyboard
						// starts.
						KeyTime = global::System.TimeSpan.FromTicks(0),
					},pointerOverContentForegroundKeyFrameHandler ?? (pointerOverContentForegroundKeyFrameHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(keyFrame => 
						{
							// The key frame is stored in a __that field and given the owner's name
							// scope before its Value is resolved from the resource key.
							__that._component_8 = keyFrame;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_8, nameScopeOwner.__nameScope);
							// Value is bound to the "ExpanderHeaderForegroundPointerOver" resource
							// through the resolver singleton, using the parse context of this
							// dictionary.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderForegroundPointerOver", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}))));
						children.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								timeline,pointerOverContentForegroundAnimationHandler ?? (pointerOverContentForegroundAnimationHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(animation =>
						{
							// The animation gets both the name "ContentPresenter" and the resolved
							// element object, so it has a direct target as well as a name.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ContentPresenter");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ContentPresenterSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
						}))));

					// This is the same collection as children. The second timeline is appended
					// after the first.
					var children1 = sb.Children;

						var timeline1 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var objectKeyFrames1 = timeline1.KeyFrames;
						objectKeyFrames1.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						KeyTime = global::System.TimeSpan.FromTicks(0),
					},pointerOverGridBorderBrushKeyFrameHandler ?? (pointerOverGridBorderBrushKeyFrameHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(keyFrame => 
						{
							// Same pattern as the first frame, but stored in _component_9 and
							// resolved from the "SettingsCardBorderBrushPointerOver" key.
							__that._component_9 = keyFrame;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_9, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBorderBrushPointerOver", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}))));
						children1.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								timeline1,pointerOverGridBorderBrushAnimationHandler ?? (pointerOverGridBorderBrushAnimationHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(animation =>
						{
							// ToggleButtonGrid is targeted twice in this storyboard: BorderBrush
							// here, and Background in the fourth timeline.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ToggleButtonGrid");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "BorderBrush");
						}))));

					var children2 = sb.Children;

						var timeline2 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var objectKeyFrames2 = timeline2.KeyFrames;
						objectKeyFrames2.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						KeyTime = global::System.TimeSpan.FromTicks(0),
					},pointerOverChevronForegroundKeyFrameHandler ?? (pointerOverChevronForegroundKeyFrameHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(keyFrame => 
						{
							// This third frame goes into _component_10 and takes its value from
							// the "ExpanderChevronPointerOverForeground" resource.
							__that._component_10 = keyFrame;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_10, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronPointerOverForeground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}))));
						children2.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								timeline2,pointerOverChevronForegroundAnimationHandler ?? (pointerOverChevronForegroundAnimationHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(animation =>
						{
							// This targets the chevron's Foreground, while the setter above sets
							// its AnimatedIcon.State, so hovering changes both properties.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ExpandCollapseChevron");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
						}))));

					var children3 = sb.Children;

						var timeline3 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var objectKeyFrames3 = timeline3.KeyFrames;
						objectKeyFrames3.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
					{
						KeyTime = global::System.TimeSpan.FromTicks(0),
					},pointerOverGridBackgroundKeyFrameHandler ?? (pointerOverGridBackgroundKeyFrameHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(keyFrame => 
						{
							// This fourth frame goes into _component_11 and takes its value from
							// the "SettingsCardBackgroundPointerOver" resource.
							__that._component_11 = keyFrame;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_11, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBackgroundPointerOver", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}))));
						children3.Add(
							global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								timeline3,pointerOverGridBackgroundAnimationHandler ?? (pointerOverGridBackgroundAnimationHandler = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(animation =>
						{
							// The target name and object match the second timeline, but this one
							// animates Background instead of BorderBrush.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ToggleButtonGrid");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Background");
						}))));

					// The storyboard is attached only after all four timelines are added, so the
					// state never holds a partly filled storyboard.
					visualState.Storyboard = sb;});
			}
		}
	}
}
#pragma warning restore CS8981
