#pragma warning disable 219
#pragma warning disable 657
#pragma warning disable 414
#nullable enable
#pragma warning disable 105
#nullable disable
#pragma warning restore 105
using System;
using Windows.UI;
using Windows.Foundation;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class ToggleSwitchPartsScope
		{
			internal void BuildDisabledState(global::Microsoft.UI.Xaml.VisualState c227)
			{
				{
					nameScopeOwner.__nameScope.RegisterName("Disabled", c227);
					__that.Disabled = c227;
					global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(c227, () =>
					{
						global::Uno.UI.Helpers.MarkupHelper.SetXName(c227, "Disabled");
						var storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();

						var headerAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var headerKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var headerKeyFrameHandler = disabledHeaderForegroundKeyFrameHandler;
						if (headerKeyFrameHandler == null)
						{
							disabledHeaderForegroundKeyFrameHandler = headerKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_40 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchHeaderForegroundDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						headerAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(headerKeyFrame, headerKeyFrameHandler));
						var headerAnimationHandler = disabledHeaderForegroundAnimationHandler;
						if (headerAnimationHandler == null)
						{
							disabledHeaderForegroundAnimationHandler = headerAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "HeaderContentPresenter");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._HeaderContentPresenterSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(headerAnimation, headerAnimationHandler));

						var offContentAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var offContentKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var offContentKeyFrameHandler = disabledOffContentForegroundKeyFrameHandler;
						if (offContentKeyFrameHandler == null)
						{
							disabledOffContentForegroundKeyFrameHandler = offContentKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_41 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchContentForegroundDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						offContentAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(offContentKeyFrame, offContentKeyFrameHandler));
						var offContentAnimationHandler = disabledOffContentForegroundAnimationHandler;
						if (offContentAnimationHandler == null)
						{
							disabledOffContentForegroundAnimationHandler = offContentAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "OffContentPresenter");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._OffContentPresenterSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(offContentAnimation, offContentAnimationHandler));

						var onContentAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var onContentKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var onContentKeyFrameHandler = disabledOnContentForegroundKeyFrameHandler;
						if (onContentKeyFrameHandler == null)
						{
							disabledOnContentForegroundKeyFrameHandler = onContentKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_42 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchContentForegroundDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						onContentAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(onContentKeyFrame, onContentKeyFrameHandler));
						var onContentAnimationHandler = disabledOnContentForegroundAnimationHandler;
						if (onContentAnimationHandler == null)
						{
							disabledOnContentForegroundAnimationHandler = onContentAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "OnContentPresenter");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._OnContentPresenterSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(onContentAnimation, onContentAnimationHandler));

						var outerStrokeAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames();
						var outerStrokeKeyFrames = outerStrokeAnimation.KeyFrames;
						var outerStrokeKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame();
						var outerStrokeKeyFrameHandler = disabledOuterBorderStrokeKeyFrameHandler;
						if (outerStrokeKeyFrameHandler == null)
						{
							disabledOuterBorderStrokeKeyFrameHandler = outerStrokeKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_43 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchStrokeOffDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						outerStrokeKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerStrokeKeyFrame, outerStrokeKeyFrameHandler));
						var outerStrokeAnimationHandler = disabledOuterBorderStrokeAnimationHandler;
						if (outerStrokeAnimationHandler == null)
						{
							disabledOuterBorderStrokeAnimationHandler = outerStrokeAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "OuterBorder");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._OuterBorderSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "(Microsoft.UI.Xaml.Shapes:Shape.Stroke).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerStrokeAnimation, outerStrokeAnimationHandler));

						var outerFillAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames();
						var outerFillKeyFrames = outerFillAnimation.KeyFrames;
						var outerFillKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame();
						var outerFillKeyFrameHandler = disabledOuterBorderFillKeyFrameHandler;
						if (outerFillKeyFrameHandler == null)
						{
							disabledOuterBorderFillKeyFrameHandler = outerFillKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_44 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchFillOffDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						outerFillKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerFillKeyFrame, outerFillKeyFrameHandler));
						var outerFillAnimationHandler = disabledOuterBorderFillAnimationHandler;
						if (outerFillAnimationHandler == null)
						{
							disabledOuterBorderFillAnimationHandler = outerFillAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "OuterBorder");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._OuterBorderSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "(Microsoft.UI.Xaml.Shapes:Shape.Fill).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(outerFillAnimation, outerFillAnimationHandler));

						var boundsFillAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var boundsFillKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var boundsFillKeyFrameHandler = disabledKnobBoundsFillKeyFrameHandler;
						if (boundsFillKeyFrameHandler == null)
						{
							disabledKnobBoundsFillKeyFrameHandler = boundsFillKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_45 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchFillOnDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						boundsFillAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(boundsFillKeyFrame, boundsFillKeyFrameHandler));
						var boundsFillAnimationHandler = disabledKnobBoundsFillAnimationHandler;
						if (boundsFillAnimationHandler == null)
						{
							disabledKnobBoundsFillAnimationHandler = boundsFillAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobBounds");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobBoundsSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Fill");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(boundsFillAnimation, boundsFillAnimationHandler));

						var boundsStrokeAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var boundsStrokeKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var boundsStrokeKeyFrameHandler = disabledKnobBoundsStrokeKeyFrameHandler;
						if (boundsStrokeKeyFrameHandler == null)
						{
							disabledKnobBoundsStrokeKeyFrameHandler = boundsStrokeKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_46 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchStrokeOnDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						boundsStrokeAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(boundsStrokeKeyFrame, boundsStrokeKeyFrameHandler));
						var boundsStrokeAnimationHandler = disabledKnobBoundsStrokeAnimationHandler;
						if (boundsStrokeAnimationHandler == null)
						{
							disabledKnobBoundsStrokeAnimationHandler = boundsStrokeAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobBounds");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobBoundsSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Stroke");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(boundsStrokeAnimation, boundsStrokeAnimationHandler));

						var knobOffFillAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var knobOffFillKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var knobOffFillKeyFrameHandler = disabledKnobOffFillKeyFrameHandler;
						if (knobOffFillKeyFrameHandler == null)
						{
							disabledKnobOffFillKeyFrameHandler = knobOffFillKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_47 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchKnobFillOffDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						knobOffFillAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffFillKeyFrame, knobOffFillKeyFrameHandler));
						var knobOffFillAnimationHandler = disabledKnobOffFillAnimationHandler;
						if (knobOffFillAnimationHandler == null)
						{
							disabledKnobOffFillAnimationHandler = knobOffFillAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOff");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Fill");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffFillAnimation, knobOffFillAnimationHandler));

						var knobOnBackgroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
						var knobOnBackgroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
						{
							KeyTime = global::System.TimeSpan.FromTicks(0)
						};
						var knobOnBackgroundKeyFrameHandler = disabledKnobOnBackgroundKeyFrameHandler;
						if (knobOnBackgroundKeyFrameHandler == null)
						{
							disabledKnobOnBackgroundKeyFrameHandler = knobOnBackgroundKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_48 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchKnobFillOnDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						knobOnBackgroundAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnBackgroundKeyFrame, knobOnBackgroundKeyFrameHandler));
						var knobOnBackgroundAnimationHandler = disabledKnobOnBackgroundAnimationHandler;
						if (knobOnBackgroundAnimationHandler == null)
						{
							disabledKnobOnBackgroundAnimationHandler = knobOnBackgroundAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOn");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Background");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnBackgroundAnimation, knobOnBackgroundAnimationHandler));

						var areaBackgroundAnimation = new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames();
						var areaBackgroundKeyFrames = areaBackgroundAnimation.KeyFrames;
						var areaBackgroundKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame();
						var areaBackgroundKeyFrameHandler = disabledSwitchAreaBackgroundKeyFrameHandler;
						if (areaBackgroundKeyFrameHandler == null)
						{
							disabledSwitchAreaBackgroundKeyFrameHandler = areaBackgroundKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_49 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchContainerBackgroundDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						areaBackgroundKeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(areaBackgroundKeyFrame, areaBackgroundKeyFrameHandler));
						var areaBackgroundAnimationHandler = disabledSwitchAreaBackgroundAnimationHandler;
						if (areaBackgroundAnimationHandler == null)
						{
							disabledSwitchAreaBackgroundAnimationHandler = areaBackgroundAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchAreaGrid");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchAreaGridSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "(Microsoft.UI.Xaml.Controls:Panel.Background).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(areaBackgroundAnimation, areaBackgroundAnimationHandler));

						var knobOnWidthAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
						{
							EnableDependentAnimation = true
						};
						var knobOnWidthKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
						{
							Value = 12
						};
						var knobOnWidthKeyFrameHandler = disabledKnobOnWidthKeyFrameHandler;
						if (knobOnWidthKeyFrameHandler == null)
						{
							disabledKnobOnWidthKeyFrameHandler = knobOnWidthKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_50 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlNormalAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						knobOnWidthAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnWidthKeyFrame, knobOnWidthKeyFrameHandler));
						var knobOnWidthAnimationHandler = disabledKnobOnWidthAnimationHandler;
						if (knobOnWidthAnimationHandler == null)
						{
							disabledKnobOnWidthAnimationHandler = knobOnWidthAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOn");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Width");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnWidthAnimation, knobOnWidthAnimationHandler));

						var knobOnHeightAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
						{
							EnableDependentAnimation = true
						};
						var knobOnHeightKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
						{
							Value = 12
						};
						var knobOnHeightKeyFrameHandler = disabledKnobOnHeightKeyFrameHandler;
						if (knobOnHeightKeyFrameHandler == null)
						{
							disabledKnobOnHeightKeyFrameHandler = knobOnHeightKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_51 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlNormalAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						knobOnHeightAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnHeightKeyFrame, knobOnHeightKeyFrameHandler));
						var knobOnHeightAnimationHandler = disabledKnobOnHeightAnimationHandler;
						if (knobOnHeightAnimationHandler == null)
						{
							disabledKnobOnHeightAnimationHandler = knobOnHeightAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOn");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Height");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOnHeightAnimation, knobOnHeightAnimationHandler));

						var knobOffWidthAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
						{
							EnableDependentAnimation = true
						};
						var knobOffWidthKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
						{
							Value = 12
						};
						var knobOffWidthKeyFrameHandler = disabledKnobOffWidthKeyFrameHandler;
						if (knobOffWidthKeyFrameHandler == null)
						{
							disabledKnobOffWidthKeyFrameHandler = knobOffWidthKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_52 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlNormalAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						knobOffWidthAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffWidthKeyFrame, knobOffWidthKeyFrameHandler));
						var knobOffWidthAnimationHandler = disabledKnobOffWidthAnimationHandler;
						if (knobOffWidthAnimationHandler == null)
						{
							disabledKnobOffWidthAnimationHandler = knobOffWidthAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOff");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Width");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffWidthAnimation, knobOffWidthAnimationHandler));

						var knobOffHeightAnimation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
						{
							EnableDependentAnimation = true
						};
						var knobOffHeightKeyFrame = new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
						{
							Value = 12
						};
						var knobOffHeightKeyFrameHandler = disabledKnobOffHeightKeyFrameHandler;
						if (knobOffHeightKeyFrameHandler == null)
						{
							disabledKnobOffHeightKeyFrameHandler = knobOffHeightKeyFrameHandler = frame =>
							{
								global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_53 = frame, nameScopeOwner.__nameScope);
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
								global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(frame, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlNormalAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());;
							};
						}
						knobOffHeightAnimation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffHeightKeyFrame, knobOffHeightKeyFrameHandler));
						var knobOffHeightAnimationHandler = disabledKnobOffHeightAnimationHandler;
						if (knobOffHeightAnimationHandler == null)
						{
							disabledKnobOffHeightAnimationHandler = knobOffHeightAnimationHandler = animation =>
							{
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "SwitchKnobOff");
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
								global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Height");
							};
						}
						storyboard.Children.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(knobOffHeightAnimation, knobOffHeightAnimationHandler));

						c227.Storyboard = storyboard;
					});
				}
			}
		}
	}
}
