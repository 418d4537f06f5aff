#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
#pragma warning disable 164 // CS0164: This label has not been referenced
#pragma warning disable 219 // 'Variable assigned but never used
#pragma warning disable 414 // Variable assigned but never used
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private const string __baseUri_prefix_SettingsCard_c8d62888142ad394c029f73c3890f808 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/";
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private const string __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/SettingsCard/SettingsCard.xaml";
		// Another version of Build: it leaves out the header presenter and the visual states, so toggles stay hidden. Not built; the one in _SettingsCard_…_SettingsCardRDSC1.Build.cs is.
#if SETTINGSCARD_XSG_BUILD
		public global::Microsoft.UI.Xaml.UIElement Build(object __ResourceOwner_1)
		{
			var __rootInstance = this;
			var __that = this;
			global::Microsoft.UI.Xaml.Controls.Grid SettingsCard_c8d62888142ad394c029f73c3890f808; // Root 
			global::Microsoft.UI.Xaml.Controls.Grid SwitchAreaGrid;
			global::Microsoft.UI.Xaml.Controls.ContentPresenter OffContentPresenter;
			global::Microsoft.UI.Xaml.Controls.ContentPresenter OnContentPresenter;
			global::Microsoft.UI.Xaml.Shapes.Rectangle OuterBorder;
			global::Microsoft.UI.Xaml.Shapes.Rectangle SwitchKnobBounds;
			global::Microsoft.UI.Xaml.Controls.Grid SwitchKnob;
			global::Microsoft.UI.Xaml.Media.TranslateTransform SwitchKnobTranslate;
			global::Microsoft.UI.Xaml.Controls.Border SwitchKnobOn;
			global::Microsoft.UI.Xaml.Shapes.Rectangle SwitchKnobOff;
			global::Microsoft.UI.Xaml.Controls.Primitives.Thumb SwitchThumb;
			SettingsCard_c8d62888142ad394c029f73c3890f808 = new global::Microsoft.UI.Xaml.Controls.Grid()
			{IsParsing = true, VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Stretch, Children =
			{
						new global::Microsoft.UI.Xaml.ElementStub(() =>
						{
							__that._component_0 = new global::Microsoft.UI.Xaml.Controls.ContentPresenter()
							{IsParsing = true}.Binding("Content", "PrimaryContent", global::Microsoft.UI.Xaml.BindingMode.OneTime).Binding("ContentTemplate", "PrimaryContentTemplate", global::Microsoft.UI.Xaml.BindingMode.OneTime);
							global::Uno.UI.FrameworkElementHelper.SetBaseUri(__that._component_0, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
							return __that._component_0;
						}).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x => global::Microsoft.UI.Xaml.Controls.Grid.SetRow(x, 0)),
						new global::Microsoft.UI.Xaml.Controls.Grid()
						{IsParsing = true, HorizontalAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Right, VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center, ColumnDefinitions =
						{
							new global::Microsoft.UI.Xaml.Controls.ColumnDefinition() { Width=new global::Microsoft.UI.Xaml.GridLength(1, global::Microsoft.UI.Xaml.GridUnitType.Auto) },
							new global::Microsoft.UI.Xaml.Controls.ColumnDefinition() { Width=new global::Microsoft.UI.Xaml.GridLength(12, global::Microsoft.UI.Xaml.GridUnitType.Pixel), MaxWidth=12 },
							new global::Microsoft.UI.Xaml.Controls.ColumnDefinition() { Width=new global::Microsoft.UI.Xaml.GridLength(1, global::Microsoft.UI.Xaml.GridUnitType.Auto) },
						}, Children =
						{
							(SwitchAreaGrid = new global::Microsoft.UI.Xaml.Controls.Grid()
							{IsParsing = true, Name = "SwitchAreaGrid", Margin = new global::Microsoft.UI.Xaml.Thickness(0,5,0,5)}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("SwitchAreaGrid", x);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
							(OffContentPresenter = new global::Microsoft.UI.Xaml.Controls.ContentPresenter()
							{IsParsing = true, Name = "OffContentPresenter", IsHitTestVisible = false, Opacity = 0}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("OffContentPresenter", x);
								x.Binding("Content", "OffContent", global::Microsoft.UI.Xaml.BindingMode.OneTime).Binding("ContentTemplate", "OffContentTemplate", global::Microsoft.UI.Xaml.BindingMode.OneTime);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
							(OnContentPresenter = new global::Microsoft.UI.Xaml.Controls.ContentPresenter()
							{IsParsing = true, Name = "OnContentPresenter", IsHitTestVisible = false, Opacity = 0}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("OnContentPresenter", x);
								x.Binding("Content", "OnContent", global::Microsoft.UI.Xaml.BindingMode.OneTime).Binding("ContentTemplate", "OnContentTemplate", global::Microsoft.UI.Xaml.BindingMode.OneTime);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
							(OuterBorder = new global::Microsoft.UI.Xaml.Shapes.Rectangle()
							{IsParsing = true, Name = "OuterBorder", Width = 40, Height = 20, RadiusX = 10, RadiusY = 10}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("OuterBorder", x);
								x.Binding("Stroke", "BorderBrush", global::Microsoft.UI.Xaml.BindingMode.OneWay).Binding("Fill", "Background", global::Microsoft.UI.Xaml.BindingMode.OneWay);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
							(SwitchKnobBounds = new global::Microsoft.UI.Xaml.Shapes.Rectangle()
							{IsParsing = true, Name = "SwitchKnobBounds", Width = 40, Height = 20, Opacity = 0, RadiusX = 10, RadiusY = 10}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("SwitchKnobBounds", x);
								x.Binding("Fill", "Background", global::Microsoft.UI.Xaml.BindingMode.OneWay);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
							(SwitchKnob = new global::Microsoft.UI.Xaml.Controls.Grid()
							{IsParsing = true, Name = "SwitchKnob", Width = 20, Height = 20, HorizontalAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Left, RenderTransform = SwitchKnobTranslate = new global::Microsoft.UI.Xaml.Media.TranslateTransform()
							{}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x => __nameScope.RegisterName("SwitchKnobTranslate", x)), Children =
							{
								(SwitchKnobOn = new global::Microsoft.UI.Xaml.Controls.Border()
								{IsParsing = true, Name = "SwitchKnobOn", Width = 12, Height = 12, Margin = new global::Microsoft.UI.Xaml.Thickness(0,0,3,0), HorizontalAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Right, BackgroundSizing = global::Microsoft.UI.Xaml.Controls.BackgroundSizing.OuterBorderEdge, CornerRadius = new global::Microsoft.UI.Xaml.CornerRadius(7), Opacity = 0, RenderTransformOrigin = new global::Windows.Foundation.Point(0.5,0.5), RenderTransform = new global::Microsoft.UI.Xaml.Media.CompositeTransform()
								{}}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
								{
									__nameScope.RegisterName("SwitchKnobOn", x);
									x.Binding("Background", "OnBackground", global::Microsoft.UI.Xaml.BindingMode.OneWay);
									global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
									x.CreationComplete();
								})),
								(SwitchKnobOff = new global::Microsoft.UI.Xaml.Shapes.Rectangle()
								{IsParsing = true, Name = "SwitchKnobOff", Width = 12, Height = 12, Margin = new global::Microsoft.UI.Xaml.Thickness(3,0,0,0), HorizontalAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Left, RadiusX = 7, RadiusY = 7, RenderTransformOrigin = new global::Windows.Foundation.Point(0.5,0.5), RenderTransform = new global::Microsoft.UI.Xaml.Media.CompositeTransform()
								{}}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
								{
									__nameScope.RegisterName("SwitchKnobOff", x);
									x.Binding("Fill", "OffBackground", global::Microsoft.UI.Xaml.BindingMode.OneWay);
									global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
									x.CreationComplete();
								})),
							}}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("SwitchKnob", x);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
							(SwitchThumb = new global::Microsoft.UI.Xaml.Controls.Primitives.Thumb()
							{IsParsing = true, Name = "SwitchThumb", Template = new global::Microsoft.UI.Xaml.Controls.ControlTemplate(__ResourceOwner_1, new global::Microsoft.UI.Xaml.FrameworkTemplateBuilder((__owner) => (new _SettingsCard_c8d62888142ad394c029f73c3890f808_CommunityToolkitWinUIControlsSettingsControlsRns__Resources_SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1SettingsCardRDSC2(){}).Build(__owner)))}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
							{
								__nameScope.RegisterName("SwitchThumb", x);
								global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
								x.CreationComplete();
							})),
						}}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x =>
						{
							global::Microsoft.UI.Xaml.Controls.Grid.SetRow(x, 1);
							global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
							x.CreationComplete();
						}),
					}}.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(x => global::Uno.UI.FrameworkElementHelper.SetBaseUri(x, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808));
			SettingsCard_c8d62888142ad394c029f73c3890f808.CreationComplete();
			global::Microsoft.UI.Xaml.FrameworkElement SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsFE = SettingsCard_c8d62888142ad394c029f73c3890f808 as global::Microsoft.UI.Xaml.FrameworkElement;
			if(SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsFE != null) SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsFE.Loading += (obj, e) =>
			{
				foreach (var component in new global::Microsoft.UI.Xaml.DependencyObject[]
				{
					__that._component_0, __that._component_1, __that._component_2, __that._component_3, __that._component_4, __that._component_5,
					__that._component_6, __that._component_7, __that._component_8, __that._component_9, __that._component_10, __that._component_11,
					__that._component_12, __that._component_13, __that._component_14, __that._component_15, __that._component_16, __that._component_17,
					__that._component_18, __that._component_19, __that._component_20, __that._component_21, __that._component_22, __that._component_23,
					__that._component_24, __that._component_25, __that._component_26, __that._component_27, __that._component_28, __that._component_29,
					__that._component_30, __that._component_31, __that._component_32, __that._component_33, __that._component_34, __that._component_35,
					__that._component_36, __that._component_37, __that._component_38, __that._component_39, __that._component_40, __that._component_41,
					__that._component_42, __that._component_43, __that._component_44,
				})
				{
					component?.UpdateResourceBindings();
				}
			};
			global::Microsoft.UI.Xaml.DependencyObject SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsDO = SettingsCard_c8d62888142ad394c029f73c3890f808 as global::Microsoft.UI.Xaml.DependencyObject;
			if(SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsDO != null)
			{
				if(global::Microsoft.UI.Xaml.NameScope.GetNameScope(SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsDO) == null) { global::Microsoft.UI.Xaml.NameScope.SetNameScope(SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsDO, __nameScope); __nameScope.Owner = SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsDO; }
				global::Uno.UI.FrameworkElementHelper.AddObjectReference(SettingsCard_c8d62888142ad394c029f73c3890f808ElementAsDO, this);
			}
			return SettingsCard_c8d62888142ad394c029f73c3890f808;
		}
#endif
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter _component_0 { get => (global::Microsoft.UI.Xaml.Controls.ContentPresenter)_component_0_Holder.Instance; set => _component_0_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Controls.Grid _component_1 { get => (global::Microsoft.UI.Xaml.Controls.Grid)_component_1_Holder.Instance; set => _component_1_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_2 { get => (global::Microsoft.UI.Xaml.Shapes.Rectangle)_component_2_Holder.Instance; set => _component_2_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_3 { get => (global::Microsoft.UI.Xaml.Shapes.Rectangle)_component_3_Holder.Instance; set => _component_3_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Controls.Border _component_4 { get => (global::Microsoft.UI.Xaml.Controls.Border)_component_4_Holder.Instance; set => _component_4_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_5 { get => (global::Microsoft.UI.Xaml.Shapes.Rectangle)_component_5_Holder.Instance; set => _component_5_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_6 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_6_Holder.Instance; set => _component_6_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Controls.Grid _component_7 { get => (global::Microsoft.UI.Xaml.Controls.Grid)_component_7_Holder.Instance; set => _component_7_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_8 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_8_Holder.Instance; set => _component_8_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_9 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_9_Holder.Instance; set => _component_9_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_10 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_10_Holder.Instance; set => _component_10_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_11 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_11_Holder.Instance; set => _component_11_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_12 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_12_Holder.Instance; set => _component_12_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_13 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_13_Holder.Instance; set => _component_13_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_14 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_14_Holder.Instance; set => _component_14_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_15 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_15_Holder.Instance; set => _component_15_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_16 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_16_Holder.Instance; set => _component_16_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_17 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_17_Holder.Instance; set => _component_17_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_18 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_18_Holder.Instance; set => _component_18_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_19 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_19_Holder.Instance; set => _component_19_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_20 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_20_Holder.Instance; set => _component_20_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_21 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_21_Holder.Instance; set => _component_21_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_22 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_22_Holder.Instance; set => _component_22_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_23 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_23_Holder.Instance; set => _component_23_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_24 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_24_Holder.Instance; set => _component_24_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_25 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_25_Holder.Instance; set => _component_25_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_26 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_26_Holder.Instance; set => _component_26_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_27 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_27_Holder.Instance; set => _component_27_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_28 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_28_Holder.Instance; set => _component_28_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_29 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_29_Holder.Instance; set => _component_29_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_30 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_30_Holder.Instance; set => _component_30_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_31 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_31_Holder.Instance; set => _component_31_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_32 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_32_Holder.Instance; set => _component_32_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_33 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_33_Holder.Instance; set => _component_33_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_34 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_34_Holder.Instance; set => _component_34_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_35 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_35_Holder.Instance; set => _component_35_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_36 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_36_Holder.Instance; set => _component_36_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_37 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_37_Holder.Instance; set => _component_37_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_38 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_38_Holder.Instance; set => _component_38_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame _component_39 { get => (global::Microsoft.UI.Xaml.Media.Animation.SplineDoubleKeyFrame)_component_39_Holder.Instance; set => _component_39_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_40 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_40_Holder.Instance; set => _component_40_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_41 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_41_Holder.Instance; set => _component_41_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_42 { get => (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_42_Holder.Instance; set => _component_42_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_43 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_43_Holder.Instance; set => _component_43_Holder.Instance = value; }
		private global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame _component_44 { get => (global::Microsoft.UI.Xaml.Media.Animation.LinearColorKeyFrame)_component_44_Holder.Instance; set => _component_44_Holder.Instance = value; }
	}
}
#pragma warning restore 108
#pragma warning restore 114
#pragma warning restore 164
#pragma warning restore 219
#pragma warning restore 414
