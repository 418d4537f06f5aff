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
			internal void BuildNormalState(global::Microsoft.UI.Xaml.VisualState visualState)
			{
				nameScopeOwner.__nameScope.RegisterName(@"Normal", (object)visualState); __that.Normal = visualState;global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(visualState, () => { global::Uno.UI.Helpers.MarkupHelper.SetXName(visualState, "Normal");global::Microsoft.UI.Xaml.VisualState _owner = visualState;
				global::Microsoft.UI.Xaml.Media.Animation.Storyboard _c2 = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection _c3 = _c2.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames _c4 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection _c5 = _c4.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _c6 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				_c6.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 _c6_XamlApply = normalContentForegroundKeyFrameHandler ??= (keyFrame => { __that._component_4 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_4, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"ExpanderHeaderForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				_c5.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c6, _c6_XamlApply));
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 _c4_XamlApply = normalContentForegroundAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ContentPresenter"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ContentPresenterSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"Foreground"); });
				_c3.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c4, _c4_XamlApply));
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection _c7 = _c2.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames _c8 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection _c9 = _c8.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _c10 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				_c10.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 _c10_XamlApply = normalGridBorderBrushKeyFrameHandler ??= (keyFrame => { __that._component_5 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_5, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"SettingsCardBorderBrush", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				_c9.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c10, _c10_XamlApply));
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 _c8_XamlApply = normalGridBorderBrushAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ToggleButtonGrid"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"BorderBrush"); });
				_c7.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c8, _c8_XamlApply));
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection _c11 = _c2.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames _c12 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection _c13 = _c12.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _c14 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				_c14.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 _c14_XamlApply = normalChevronForegroundKeyFrameHandler ??= (keyFrame => { __that._component_6 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_6, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"ExpanderChevronForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				_c13.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c14, _c14_XamlApply));
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 _c12_XamlApply = normalChevronForegroundAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ExpandCollapseChevron"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"Foreground"); });
				_c11.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c12, _c12_XamlApply));
				global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection _c15 = _c2.Children;
				global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames _c16 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
				global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection _c17 = _c16.KeyFrames;
				global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _c18 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
				_c18.KeyTime = global::System.TimeSpan.FromTicks(0L);
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 _c18_XamlApply = normalGridBackgroundKeyFrameHandler ??= (keyFrame => { __that._component_7 = keyFrame; global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_7, nameScopeOwner.__nameScope);global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, @"SettingsCardBackground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()); });
				_c17.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c18, _c18_XamlApply));
				SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 _c16_XamlApply = normalGridBackgroundAnimationHandler ??= (animation => { global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, @"ToggleButtonGrid"); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ToggleButtonGridSubject); global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, @"Background"); });
				_c15.Add(SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(_c16, _c16_XamlApply));
				_owner.Storyboard = _c2; }); }
		}
		#endregion 
    }
}
#pragma warning restore CS0105
