#pragma warning disable 114
#pragma warning disable 108

using System;
using System.Runtime.CompilerServices;
using Windows.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media.Animation;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class ToggleSwitchPartsScope
		{
			/// <summary>
			/// This builder differs from the On and content builders in two ways. It writes the
			/// storyboard as one nested initializer, and its target delegates are new lambdas on
			/// every run of the callback instead of cached fields.
			/// </summary>
			internal void BuildPointerOverState(global::Microsoft.UI.Xaml.VisualState c177)
			{
				nameScopeOwner.__nameScope.RegisterName("PointerOver", c177);

				__that.PointerOver = c177;
				// This method only registers the name, sets __that.PointerOver and passes the
				// callback; the storyboard itself exists only after that callback runs.
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(
					c177,
					() => {
						global::Uno.UI.Helpers.MarkupHelper.SetXName(c177, "PointerOver");
						// The collection initializer adds the eleven children in order, and
						// state.Storyboard is set only once all of them are built. The keyframe
						// setup delegates store the keyframes in __that._component_18 through
						// _component_28, one field per keyframe.
						c177.Storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard
						{
							Children = 
							{
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames
									{
										// The first child animates the color of OuterBorder's
										// stroke. Its path runs through Shape.Stroke into
										// SolidColorBrush.Color, so it retints the brush already
										// on Stroke, and the path only resolves when that brush is
										// a SolidColorBrush.
										KeyFrames =
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame(),
												c178 => {
													// The keyframe is stored and given the shared name
													// scope before any resource is resolved. KeyTime
													// then comes from ControlFasterAnimationDuration
													// with isThemeResourceExtension false.
													__that._component_18 = c178;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_18, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c178, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													// Value is resolved with isThemeResourceExtension
													// true, so the hover stroke color comes from the
													// ToggleSwitchStrokeOffPointerOver theme resource,
													// not from a literal.
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c178, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchStrokeOffPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c179 =>
									{
										// Each target delegate sets the name OuterBorder and also
										// the object read from nameScopeOwner._OuterBorderSubject
										// at the moment the delegate runs.
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c179, "OuterBorder");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c179, nameScopeOwner._OuterBorderSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c179, "(Microsoft.UI.Xaml.Shapes:Shape.Stroke).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames
									{
										// The second child uses the same pattern for OuterBorder's
										// fill color. It moves to ToggleSwitchFillOffPointerOver
										// over the ControlFasterAnimationDuration time, and
										// _component_19 holds the keyframe.
										KeyFrames =
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame(),
												c180 => {
													__that._component_19 = c180;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_19, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c180, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c180, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchFillOffPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c181 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c181, "OuterBorder");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c181, nameScopeOwner._OuterBorderSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c181, "(Microsoft.UI.Xaml.Shapes:Shape.Fill).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
									{
										// The third child replaces SwitchKnobOff's Fill brush with
										// the ToggleSwitchKnobFillOffPointerOver resource. A
										// discrete keyframe does no interpolation, so the new
										// brush appears in one step.
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
												{
													// A zero-tick KeyTime applies the swap the moment
													// the state starts. Because the time is a literal,
													// only Value is resolved from a resource.
													KeyTime = global::System.TimeSpan.FromTicks(0),
												},
												c182 => {
													__that._component_20 = c182;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_20, nameScopeOwner.__nameScope);
													// Object keyframes resolve only their Value, and the
													// resolved resource itself becomes the new Fill.
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c182, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchKnobFillOffPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c183 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c183, "SwitchKnobOff");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c183, nameScopeOwner._SwitchKnobOffSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c183, "Fill");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
									{
										// The fourth child swaps SwitchKnobOn's Background (not
										// Fill, as used for the other knob shape) for
										// ToggleSwitchKnobFillOnPointerOver at time zero, and
										// _component_21 holds the keyframe.
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
												{
													KeyTime = global::System.TimeSpan.FromTicks(0),
												},
												c184 => {
													__that._component_21 = c184;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_21, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c184, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchKnobFillOnPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c185 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c185, "SwitchKnobOn");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c185, nameScopeOwner._SwitchKnobOnSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c185, "Background");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
									{
										// The fifth child sets SwitchKnobBounds' Fill to
										// ToggleSwitchFillOnPointerOver at time zero, and
										// _component_22 holds the keyframe.
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
												{
													KeyTime = global::System.TimeSpan.FromTicks(0),
												},
												c186 => {
													__that._component_22 = c186;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_22, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c186, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchFillOnPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c187 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c187, "SwitchKnobBounds");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c187, nameScopeOwner._SwitchKnobBoundsSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c187, "Fill");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
									{
										// The sixth child sets the Stroke of the same
										// SwitchKnobBounds to ToggleSwitchStrokeOnPointerOver, and
										// _component_23 holds the keyframe. It targets a different
										// property than the fifth child, so the two never overlap.
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
												{
													KeyTime = global::System.TimeSpan.FromTicks(0),
												},
												c188 => {
													__that._component_23 = c188;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_23, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c188, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ToggleSwitchStrokeOnPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c189 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c189, "SwitchKnobBounds");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c189, nameScopeOwner._SwitchKnobBoundsSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c189, "Stroke");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.ColorAnimationUsingKeyFrames
									{
										// The seventh child retints SwitchAreaGrid's background
										// through Panel.Background into SolidColorBrush.Color. It
										// eases to ToggleSwitchContainerBackgroundPointerOver over
										// the ControlFasterAnimationDuration time, and as with
										// OuterBorder, the grid's Background must already be a
										// SolidColorBrush.
										KeyFrames =
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame(),
												c190 => {
													__that._component_24 = c190;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_24, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c190, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c190, global::Microsoft.UI.Xaml.Media.Animation.ColorKeyFrame.ValueProperty, "ToggleSwitchContainerBackgroundPointerOver", isThemeResourceExtension: true, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c191 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c191, "SwitchAreaGrid");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c191, nameScopeOwner._SwitchAreaGridSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c191, "(Microsoft.UI.Xaml.Controls:Panel.Background).(Microsoft.UI.Xaml.Media:SolidColorBrush.Color)");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
									{
										// Children eight to eleven each move one knob dimension to
										// 14, giving both SwitchKnobOn and SwitchKnobOff a 14 by
										// 14 size on hover. EnableDependentAnimation is true
										// because Width and Height affect layout, and such
										// dependent animations do not run without it.
										EnableDependentAnimation = true, 
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
												{
													// 14 is a literal, unlike the colors and brushes, so
													// it stays the same in every theme.
													Value = 14, 
												},
												c192 => {
													__that._component_25 = c192;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_25, nameScopeOwner.__nameScope);
													// The curve comes from ControlFastOutSlowInKeySpline
													// and the time from ControlFasterAnimationDuration,
													// both non-theme resources. So the width eases from
													// its value at the start of the state to 14 along
													// that curve and arrives at the resource's key time.
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c192, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c192, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c193 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c193, "SwitchKnobOn");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c193, nameScopeOwner._SwitchKnobOnSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c193, "Width");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
									{
										// The ninth child animates SwitchKnobOn's Height to 14
										// with the same spline and time, and _component_26 holds
										// the keyframe.
										EnableDependentAnimation = true, 
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
												{
													Value = 14, 
												},
												c194 => {
													__that._component_26 = c194;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_26, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c194, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c194, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c195 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c195, "SwitchKnobOn");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c195, nameScopeOwner._SwitchKnobOnSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c195, "Height");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
									{
										// The tenth child animates SwitchKnobOff's Width to 14,
										// and _component_27 holds the keyframe.
										EnableDependentAnimation = true, 
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
												{
													Value = 14, 
												},
												c196 => {
													__that._component_27 = c196;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_27, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c196, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c196, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c197 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c197, "SwitchKnobOff");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c197, nameScopeOwner._SwitchKnobOffSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c197, "Width");
									}),
								SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
									new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames
									{
										// The eleventh child animates SwitchKnobOff's Height, and
										// _component_28 holds the keyframe. All four size
										// animations repeat Value 14, so changing the hover knob
										// size means editing all four.
										EnableDependentAnimation = true, 
										KeyFrames = 
										{
											SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
												new global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame
												{
													Value = 14, 
												},
												c198 => {
													__that._component_28 = c198;
													global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_28, nameScopeOwner.__nameScope);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c198, global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
													global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c198, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false
													, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext()
													);
												}),
										}
									},
									c199 =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c199, "SwitchKnobOff");
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c199, nameScopeOwner._SwitchKnobOffSubject);
										global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c199, "Height");
									}),
							}
						};
					}
				);
			}
		}
	}
}
