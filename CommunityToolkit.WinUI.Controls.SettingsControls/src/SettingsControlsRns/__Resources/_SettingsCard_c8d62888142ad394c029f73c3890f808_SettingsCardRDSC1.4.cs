namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class ToggleSwitchPartsScope
		{
			internal void BuildDraggingToOffTransition(global::Microsoft.UI.Xaml.VisualTransition c273)
			{
				nameScopeOwner.__nameScope.RegisterName("DraggingToOffTransition", (c273));
				__that.DraggingToOffTransition = c273;
				Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c273, () =>
				{
					global::Microsoft.UI.Xaml.VisualTransition e = c273;
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard o = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection s = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames @as = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection by = (@as.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame @do = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					@do.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 @is = draggingToOffKnobBoundsOpacityKeyFrameHandler;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 c;
					if (@is == (null))
					{
						draggingToOffKnobBoundsOpacityKeyFrameHandler = c = (c274) =>
						{
							__that._component_58 = c274;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_58, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c274, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						@is = c;
					}
					by.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(@do, @is));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 @add = draggingToOffKnobBoundsOpacityAnimationHandler;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 d;
					if (@add == (null))
					{
						draggingToOffKnobBoundsOpacityAnimationHandler = d = (c275) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c275, "SwitchKnobBounds");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c275, nameScopeOwner._SwitchKnobBoundsSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c275, "Opacity");

						}
						;
						@add = d;
					}
					s.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(@as, @add));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection aic = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames aid = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection aie = (aid.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame aif = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					aif.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 aii = draggingToOffKnobOnOpacityKeyFrameHandler;
					if (aii == (null))
					{
						draggingToOffKnobOnOpacityKeyFrameHandler = c = (c276) =>
						{
							__that._component_59 = c276;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_59, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c276, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						aii = c;
					}
					aie.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aif, aii));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 ail = draggingToOffKnobOnOpacityAnimationHandler;
					if (ail == (null))
					{
						draggingToOffKnobOnOpacityAnimationHandler = d = (c277) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c277, "SwitchKnobOn");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c277, nameScopeOwner._SwitchKnobOnSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c277, "Opacity");

						}
						;
						ail = d;
					}
					aic.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aid, ail));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection aim = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames ain = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection aio = (ain.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame aip = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					aip.Value = 1D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 ais = draggingToOffKnobOffOpacityKeyFrameHandler;
					if (ais == (null))
					{
						draggingToOffKnobOffOpacityKeyFrameHandler = c = (c278) =>
						{
							__that._component_60 = c278;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_60, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c278, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						ais = c;
					}
					aio.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aip, ais));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 aiv = draggingToOffKnobOffOpacityAnimationHandler;
					if (aiv == (null))
					{
						draggingToOffKnobOffOpacityAnimationHandler = d = (c279) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c279, "SwitchKnobOff");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c279, nameScopeOwner._SwitchKnobOffSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c279, "Opacity");

						}
						;
						aiv = d;
					}
					aim.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(ain, aiv));
					e.Storyboard = o;
					return;
				}
				);
			}

			internal void BuildOnToOffTransition(global::Microsoft.UI.Xaml.VisualTransition c280)
			{
				nameScopeOwner.__nameScope.RegisterName("OnToOffTransition", (c280));
				__that.OnToOffTransition = c280;
				Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c280, () =>
				{
					c280.Storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					return;
				}
				);
			}

			internal void BuildOffToOnTransition(global::Microsoft.UI.Xaml.VisualTransition c281)
			{
				nameScopeOwner.__nameScope.RegisterName("OffToOnTransition", (c281));
				__that.OffToOnTransition = c281;
				Uno.UI.Helpers.MarkupHelper.SetVisualTransitionLazy(c281, () =>
				{
					global::Microsoft.UI.Xaml.VisualTransition e = c281;
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard o = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection s = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames @as = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection by = (@as.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame @do = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					@do.Value = 1D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 @is = offToOnKnobBoundsOpacityKeyFrameHandler;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 c;
					if (@is == (null))
					{
						offToOnKnobBoundsOpacityKeyFrameHandler = c = (c282) =>
						{
							__that._component_61 = c282;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_61, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c282, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						@is = c;
					}
					by.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(@do, @is));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 @add = offToOnKnobBoundsOpacityAnimationHandler;
					SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 d;
					if (@add == (null))
					{
						offToOnKnobBoundsOpacityAnimationHandler = d = (c283) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c283, "SwitchKnobBounds");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c283, nameScopeOwner._SwitchKnobBoundsSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c283, "Opacity");

						}
						;
						@add = d;
					}
					s.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(@as, @add));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection aic = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames aid = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection aie = (aid.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame aif = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					aif.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 aii = offToOnOuterBorderOpacityKeyFrameHandler;
					if (aii == (null))
					{
						offToOnOuterBorderOpacityKeyFrameHandler = c = (c284) =>
						{
							__that._component_62 = c284;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_62, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c284, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						aii = c;
					}
					aie.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aif, aii));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 ail = offToOnOuterBorderOpacityAnimationHandler;
					if (ail == (null))
					{
						offToOnOuterBorderOpacityAnimationHandler = d = (c285) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c285, "OuterBorder");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c285, nameScopeOwner._OuterBorderSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c285, "Opacity");

						}
						;
						ail = d;
					}
					aic.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aid, ail));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection aim = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames ain = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection aio = (ain.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame aip = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					aip.Value = 1D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 ais = offToOnKnobOnOpacityKeyFrameHandler;
					if (ais == (null))
					{
						offToOnKnobOnOpacityKeyFrameHandler = c = (c286) =>
						{
							__that._component_63 = c286;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_63, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c286, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						ais = c;
					}
					aio.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aip, ais));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 aiv = offToOnKnobOnOpacityAnimationHandler;
					if (aiv == (null))
					{
						offToOnKnobOnOpacityAnimationHandler = d = (c287) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c287, "SwitchKnobOn");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c287, nameScopeOwner._SwitchKnobOnSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c287, "Opacity");

						}
						;
						aiv = d;
					}
					aim.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(ain, aiv));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection aiw = o.Children;
					global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames aix = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrameCollection aiy = (aix.KeyFrames);
					global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame aiz = new global::Microsoft.UI.Xaml.Media.Animation.LinearDoubleKeyFrame();
					aiz.Value = 0D;
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 ajc = offToOnKnobOffOpacityKeyFrameHandler;
					if (ajc == (null))
					{
						offToOnKnobOffOpacityKeyFrameHandler = c = (c288) =>
						{
							__that._component_64 = c288;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_64, nameScopeOwner.__nameScope);

							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c288, global::Microsoft.UI.Xaml.Media.Animation.DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
						}
						;
						ajc = c;
					}
					aiy.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aiz, ajc));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 ajf = offToOnKnobOffOpacityAnimationHandler;
					if (ajf == (null))
					{
						offToOnKnobOffOpacityAnimationHandler = d = (c289) =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c289, "SwitchKnobOff");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c289, nameScopeOwner._SwitchKnobOffSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c289, "Opacity");

						}
						;
						ajf = d;
					}
					aiw.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(aix, ajf));
					e.Storyboard = o;
					return;
				}
				);
			}

			internal void RegisterDraggingState(global::Microsoft.UI.Xaml.VisualState c290)
			{
				nameScopeOwner.__nameScope.RegisterName("Dragging", (c290));
				__that.Dragging = c290;
			}

			internal void RegisterOffState(global::Microsoft.UI.Xaml.VisualState c291)
			{
				nameScopeOwner.__nameScope.RegisterName("Off", (c291));
				__that.Off = c291;
			}
		}
	}
}
