/*
 * Builds the visual tree of a compact toggle switch with a header above it and returns the root
 * Grid. Build creates each element in a fixed order, reports it through TemplateMember, and hands
 * it to an Apply method on one of two scope objects; the switch-area and content presenters go to
 * HeaderSwitchTemplateScope, and the track, knob, thumb and root go to ToggleSwitchPartsScope.
 * Both scopes point back at this instance, whose component holders, element-name subjects, states
 * and transitions they share. Children are built before the Grid that lists them, and the name
 * scope is attached last, once the root exists.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using Uno.UI;
using Uno.UI.Helpers;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources;

// The ToggleSwitch template of RightAlignedCompactToggleSwitchStyle: the declarations its pieces share and the Build that joins them.
internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
{
	/// <summary>
	/// One name scope per instance; Build attaches it to the root it returns and makes that root
	/// its owner.
	/// </summary>
	private NameScope __nameScope = new NameScope();
	/// <summary>
	/// Sixty-nine holders, numbered 0 to 68, each created with isWeak set to true. The typed
	/// properties below read and write holders 45 to 68 through Instance.
	/// </summary>
	private ComponentHolder
		_component_0_Holder = new(isWeak: true), _component_1_Holder = new(isWeak: true), _component_2_Holder = new(isWeak: true), _component_3_Holder = new(isWeak: true), _component_4_Holder = new(isWeak: true), _component_5_Holder = new(isWeak: true), _component_6_Holder = new(isWeak: true), _component_7_Holder = new(isWeak: true),
		_component_8_Holder = new(isWeak: true), _component_9_Holder = new(isWeak: true), _component_10_Holder = new(isWeak: true), _component_11_Holder = new(isWeak: true), _component_12_Holder = new(isWeak: true), _component_13_Holder = new(isWeak: true), _component_14_Holder = new(isWeak: true), _component_15_Holder = new(isWeak: true),
		_component_16_Holder = new(isWeak: true), _component_17_Holder = new(isWeak: true), _component_18_Holder = new(isWeak: true), _component_19_Holder = new(isWeak: true), _component_20_Holder = new(isWeak: true), _component_21_Holder = new(isWeak: true), _component_22_Holder = new(isWeak: true), _component_23_Holder = new(isWeak: true),
		_component_24_Holder = new(isWeak: true), _component_25_Holder = new(isWeak: true), _component_26_Holder = new(isWeak: true), _component_27_Holder = new(isWeak: true), _component_28_Holder = new(isWeak: true), _component_29_Holder = new(isWeak: true), _component_30_Holder = new(isWeak: true), _component_31_Holder = new(isWeak: true),
		_component_32_Holder = new(isWeak: true), _component_33_Holder = new(isWeak: true), _component_34_Holder = new(isWeak: true), _component_35_Holder = new(isWeak: true), _component_36_Holder = new(isWeak: true), _component_37_Holder = new(isWeak: true), _component_38_Holder = new(isWeak: true), _component_39_Holder = new(isWeak: true),
		_component_40_Holder = new(isWeak: true), _component_41_Holder = new(isWeak: true), _component_42_Holder = new(isWeak: true), _component_43_Holder = new(isWeak: true), _component_44_Holder = new(isWeak: true), _component_45_Holder = new(isWeak: true), _component_46_Holder = new(isWeak: true), _component_47_Holder = new(isWeak: true),
		_component_48_Holder = new(isWeak: true), _component_49_Holder = new(isWeak: true), _component_50_Holder = new(isWeak: true), _component_51_Holder = new(isWeak: true), _component_52_Holder = new(isWeak: true), _component_53_Holder = new(isWeak: true), _component_54_Holder = new(isWeak: true), _component_55_Holder = new(isWeak: true),
		_component_56_Holder = new(isWeak: true), _component_57_Holder = new(isWeak: true), _component_58_Holder = new(isWeak: true), _component_59_Holder = new(isWeak: true), _component_60_Holder = new(isWeak: true), _component_61_Holder = new(isWeak: true), _component_62_Holder = new(isWeak: true), _component_63_Holder = new(isWeak: true),
		_component_64_Holder = new(isWeak: true), _component_65_Holder = new(isWeak: true), _component_66_Holder = new(isWeak: true), _component_67_Holder = new(isWeak: true), _component_68_Holder = new(isWeak: true);
	/// <summary>
	/// Each accessor casts Instance on read, so a null Instance reads as null and an object of
	/// another type throws InvalidCastException. Writes store the value into the holder without a
	/// cast.
	/// </summary>
	private DiscreteObjectKeyFrame _component_45 { get => (DiscreteObjectKeyFrame)_component_45_Holder.Instance; set => _component_45_Holder.Instance = value; }
	private DiscreteObjectKeyFrame _component_46 { get => (DiscreteObjectKeyFrame)_component_46_Holder.Instance; set => _component_46_Holder.Instance = value; }
	private DiscreteObjectKeyFrame _component_47 { get => (DiscreteObjectKeyFrame)_component_47_Holder.Instance; set => _component_47_Holder.Instance = value; }
	private DiscreteObjectKeyFrame _component_48 { get => (DiscreteObjectKeyFrame)_component_48_Holder.Instance; set => _component_48_Holder.Instance = value; }
	/// <summary>
	/// Holder 49 is the only one typed as a linear color key frame. Holders 45 to 48 hold discrete
	/// object frames.
	/// </summary>
	private LinearColorKeyFrame _component_49 { get => (LinearColorKeyFrame)_component_49_Holder.Instance; set => _component_49_Holder.Instance = value; }
	/// <summary>
	/// Holders 50 to 53 hold spline double key frames, and holders 54 to 68 hold linear double key
	/// frames.
	/// </summary>
	private SplineDoubleKeyFrame _component_50 { get => (SplineDoubleKeyFrame)_component_50_Holder.Instance; set => _component_50_Holder.Instance = value; }
	private SplineDoubleKeyFrame _component_51 { get => (SplineDoubleKeyFrame)_component_51_Holder.Instance; set => _component_51_Holder.Instance = value; }
	private SplineDoubleKeyFrame _component_52 { get => (SplineDoubleKeyFrame)_component_52_Holder.Instance; set => _component_52_Holder.Instance = value; }
	private SplineDoubleKeyFrame _component_53 { get => (SplineDoubleKeyFrame)_component_53_Holder.Instance; set => _component_53_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_54 { get => (LinearDoubleKeyFrame)_component_54_Holder.Instance; set => _component_54_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_55 { get => (LinearDoubleKeyFrame)_component_55_Holder.Instance; set => _component_55_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_56 { get => (LinearDoubleKeyFrame)_component_56_Holder.Instance; set => _component_56_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_57 { get => (LinearDoubleKeyFrame)_component_57_Holder.Instance; set => _component_57_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_58 { get => (LinearDoubleKeyFrame)_component_58_Holder.Instance; set => _component_58_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_59 { get => (LinearDoubleKeyFrame)_component_59_Holder.Instance; set => _component_59_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_60 { get => (LinearDoubleKeyFrame)_component_60_Holder.Instance; set => _component_60_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_61 { get => (LinearDoubleKeyFrame)_component_61_Holder.Instance; set => _component_61_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_62 { get => (LinearDoubleKeyFrame)_component_62_Holder.Instance; set => _component_62_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_63 { get => (LinearDoubleKeyFrame)_component_63_Holder.Instance; set => _component_63_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_64 { get => (LinearDoubleKeyFrame)_component_64_Holder.Instance; set => _component_64_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_65 { get => (LinearDoubleKeyFrame)_component_65_Holder.Instance; set => _component_65_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_66 { get => (LinearDoubleKeyFrame)_component_66_Holder.Instance; set => _component_66_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_67 { get => (LinearDoubleKeyFrame)_component_67_Holder.Instance; set => _component_67_Holder.Instance = value; }
	private LinearDoubleKeyFrame _component_68 { get => (LinearDoubleKeyFrame)_component_68_Holder.Instance; set => _component_68_Holder.Instance = value; }
	/// <summary>
	/// One subject per named part. The typed properties below go through the subject's
	/// ElementInstance, not through a plain field.
	/// </summary>
	private ElementNameSubject _OuterBorderSubject = new ElementNameSubject();
	private ElementNameSubject _SwitchKnobBoundsSubject = new ElementNameSubject();
	private ElementNameSubject _SwitchKnobOnSubject = new ElementNameSubject();
	private ElementNameSubject _SwitchKnobOffSubject = new ElementNameSubject();
	private ElementNameSubject _SwitchAreaGridSubject = new ElementNameSubject();
	private ElementNameSubject _KnobTranslateTransformSubject = new ElementNameSubject();
	private ElementNameSubject _OffContentPresenterSubject = new ElementNameSubject();
	private ElementNameSubject _OnContentPresenterSubject = new ElementNameSubject();
	private ElementNameSubject _HeaderContentPresenterSubject = new ElementNameSubject();
	/// <summary>
	/// As with the holders, each read casts ElementInstance to the part's type. Two of the parts
	/// are Border and Grid and another is a TranslateTransform, so each cast must match the type of
	/// the element that was stored.
	/// </summary>
	private Rectangle OuterBorder { get => (Rectangle)_OuterBorderSubject.ElementInstance; set => _OuterBorderSubject.ElementInstance = value; }
	private Rectangle SwitchKnobBounds { get => (Rectangle)_SwitchKnobBoundsSubject.ElementInstance; set => _SwitchKnobBoundsSubject.ElementInstance = value; }
	private Border SwitchKnobOn { get => (Border)_SwitchKnobOnSubject.ElementInstance; set => _SwitchKnobOnSubject.ElementInstance = value; }
	private Rectangle SwitchKnobOff { get => (Rectangle)_SwitchKnobOffSubject.ElementInstance; set => _SwitchKnobOffSubject.ElementInstance = value; }
	private Grid SwitchAreaGrid { get => (Grid)_SwitchAreaGridSubject.ElementInstance; set => _SwitchAreaGridSubject.ElementInstance = value; }
	private TranslateTransform KnobTranslateTransform { get => (TranslateTransform)_KnobTranslateTransformSubject.ElementInstance; set => _KnobTranslateTransformSubject.ElementInstance = value; }
	private ContentPresenter OffContentPresenter { get => (ContentPresenter)_OffContentPresenterSubject.ElementInstance; set => _OffContentPresenterSubject.ElementInstance = value; }
	private ContentPresenter OnContentPresenter { get => (ContentPresenter)_OnContentPresenterSubject.ElementInstance; set => _OnContentPresenterSubject.ElementInstance = value; }
	private ContentPresenter HeaderContentPresenter { get => (ContentPresenter)_HeaderContentPresenterSubject.ElementInstance; set => _HeaderContentPresenterSubject.ElementInstance = value; }
	/// <summary>
	/// Nine visual states and three groups to hold them. Their Apply methods in
	/// ToggleSwitchPartsScope fill them in.
	/// </summary>
	private VisualState Normal, PointerOver, Pressed, Disabled, Dragging, Off, On, OffContent, OnContent;
	private VisualStateGroup CommonStates, ToggleStates, ContentStates;
	/// <summary>
	/// Five transitions, which the Apply methods hand to build methods or to XamlApply setters.
	/// </summary>
	private VisualTransition DraggingToOnTransition, OnToDraggingTransition, DraggingToOffTransition, OnToOffTransition, OffToOnTransition;
	/// <summary>
	/// Unlike the parts above, the knob Grid and the thumb are plain fields with no subject behind
	/// them.
	/// </summary>
	private Grid SwitchKnob;
	private Thumb SwitchThumb;

	/// <summary>
	/// Returns the finished root Grid. __ResourceOwner_1 is used only to create the thumb's control
	/// template, while __settings reaches every element through TemplateMember.
	/// </summary>
	public UIElement Build(object __ResourceOwner_1, TemplateMaterializationSettings __settings)
	{
		// Reports a new element with this call's settings and returns the same instance, so a
		// constructor expression can be wrapped in place.
		T TemplateMember<T>(T member) where T : DependencyObject
		{
			MarkupHelper.OnTemplateMemberCreated(member, __settings);
			return member;
		}
		// Both scopes get this instance as __that and as nameScopeOwner, so everything they apply
		// lands in the same holders, subjects and name scope.
		var parts = new ToggleSwitchPartsScope { __that = this, nameScopeOwner = this };
		var headerSwitch = new HeaderSwitchTemplateScope { __that = this, nameScopeOwner = this };
		// Of all the elements, only these three carry IsParsing = true, and all three go to
		// headerSwitch. The margin adds 5 above and 5 below the switch area.
		var switchArea = TemplateMember(new Grid { IsParsing = true, Name = "SwitchAreaGrid", Margin = new Thickness(0, 5, 0, 5) });
		headerSwitch.ApplySwitchAreaGrid(switchArea);
		// Both content presenters start fully transparent and ignore hit testing, so neither one
		// shows or takes input until a state changes that.
		var offContent = TemplateMember(new ContentPresenter { IsParsing = true, Name = "OffContentPresenter", IsHitTestVisible = false, Opacity = 0 });
		headerSwitch.ApplyOffContentPresenter(offContent);
		var onContent = TemplateMember(new ContentPresenter { IsParsing = true, Name = "OnContentPresenter", IsHitTestVisible = false, Opacity = 0 });
		headerSwitch.ApplyOnContentPresenter(onContent);
		// A 40 by 20 track with corner radius 10, half its height, so both ends come out as
		// semicircles.
		var outerBorder = TemplateMember(new Rectangle { Name = "OuterBorder", Width = 40, Height = 20, RadiusX = 10, RadiusY = 10 });
		parts.ApplyOuterBorder(outerBorder);
		// Same size and rounding as the outer border but starting at opacity 0. It sits just above
		// the border in the children list, so when it is shown it covers the border.
		var knobBounds = TemplateMember(new Rectangle { Name = "SwitchKnobBounds", Width = 40, Height = 20, Opacity = 0, RadiusX = 10, RadiusY = 10 });
		parts.ApplySwitchKnobBounds(knobBounds);
		// The transform is created before the knob because the same instance is both the knob's
		// RenderTransform and the object handed to ApplyKnobTranslateTransform. Moving it moves
		// both knob shapes together.
		var knobTransform = TemplateMember(new TranslateTransform());
		parts.ApplyKnobTranslateTransform(knobTransform);
		// The on-knob is 12 by 12, aligned right with a right margin of 3. Inside the 20-wide knob
		// Grid its left edge is 20 - 12 - 3 = 5. It starts at opacity 0, so the off-knob is what
		// first shows. Its centered origin and CompositeTransform let it scale about its middle.
		var knobOn = TemplateMember(new Border { Name = "SwitchKnobOn", Width = 12, Height = 12, Margin = new Thickness(0, 0, 3, 0), HorizontalAlignment = HorizontalAlignment.Right, BackgroundSizing = BackgroundSizing.OuterBorderEdge, CornerRadius = new CornerRadius(7), Opacity = 0, RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5), RenderTransform = new CompositeTransform() });
		parts.ApplySwitchKnobOn(knobOn);
		// The off-knob is aligned left with a left margin of 3, so it spans 3 to 15 inside the
		// knob Grid. That overlaps the on-knob's span of 5 to 17.
		var knobOff = TemplateMember(new Rectangle { Name = "SwitchKnobOff", Width = 12, Height = 12, Margin = new Thickness(3, 0, 0, 0), HorizontalAlignment = HorizontalAlignment.Left, RadiusX = 7, RadiusY = 7, RenderTransformOrigin = new Windows.Foundation.Point(0.5, 0.5), RenderTransform = new CompositeTransform() });
		parts.ApplySwitchKnobOff(knobOff);
		// A 20-wide knob fits inside the 40-wide track. The off-knob is listed after the on-knob,
		// so the off-knob draws on top where they overlap.
		var knob = TemplateMember(new Grid { Name = "SwitchKnob", Width = 20, Height = 20, HorizontalAlignment = HorizontalAlignment.Left, RenderTransform = knobTransform, Children = { knobOn, knobOff } });
		parts.ApplySwitchKnob(knob);
		// The thumb only catches drags, so its template is a transparent hit area.
		var thumb = TemplateMember(new Thumb { Name = "SwitchThumb", Template = MarkupHelper.CreateControlTemplate(__ResourceOwner_1, (_, s) => { var area = new Rectangle { Fill = new SolidColorBrush(Microsoft.UI.Colors.Transparent) }; MarkupHelper.OnTemplateMemberCreated(area, s); return area; }) });
		// The thumb is handed over only after its Template is set. Its template lambda makes a new
		// rectangle each time it runs and reports it with the settings passed to that run.
		parts.ApplySwitchThumb(thumb);
		// The star, auto and star rows center the middle row vertically. The middle column is held
		// at 12 by both Width and MaxWidth. Children draw in list order, so the thumb is drawn
		// last and sits on top of the knob and track.
		var switchRow = TemplateMember(new Grid
		{
			HorizontalAlignment = HorizontalAlignment.Right,
			VerticalAlignment = VerticalAlignment.Center,
			RowDefinitions = { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }, new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } },
			ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = new GridLength(12), MaxWidth = 12 }, new ColumnDefinition { Width = GridLength.Auto } },
			Children = { switchArea, offContent, onContent, outerBorder, knobBounds, knob, thumb },
		});
		// Row 1 of the root is the star row, so the switch row gets the height left over after the
		// header.
		Grid.SetRow(switchRow, 1);
		// The result of CreateHeaderContentPresenter is cast to ContentPresenter, and the cast
		// throws if it returns any other type.
		var header = TemplateMember((ContentPresenter)headerSwitch.CreateHeaderContentPresenter());
		// The root stretches vertically. Row 0 sizes to the header, and row 1 takes the remaining
		// space.
		var root = TemplateMember(new Grid
		{
			VerticalAlignment = VerticalAlignment.Stretch,
			RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } },
			Children = { header, switchRow },
		});
		// The root is applied only after its whole child tree is attached.
		parts.ApplyRootGrid(root);
		// The name scope is attached after the tree is complete. Its owner becomes the root that
		// Build returns.
		NameScope.SetNameScope(root, __nameScope);
		__nameScope.Owner = root;
		// The root is the only object returned, so this call is what links the returned tree back
		// to this instance and the holders and subjects it owns.
		FrameworkElementHelper.AddObjectReference(root, this);
		return root;
	}

	private sealed partial class ToggleSwitchPartsScope
	{
		/// <summary>
		/// Build sets this field and nameScopeOwner to the same outer instance. The scope reaches
		/// shared state through them.
		/// </summary>
		public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 __that;
		public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 nameScopeOwner;
			/// <summary>
			/// Handler fields are grouped by visual state and target part. Each key-frame handler
			/// group has a matching animation handler group of the same size, for example seven of
			/// each for Normal colors.
			/// </summary>
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 normalOuterBorderStrokeKeyFrameHandler, normalOuterBorderFillKeyFrameHandler, normalKnobOffFillKeyFrameHandler, normalKnobOnBackgroundKeyFrameHandler, normalKnobBoundsFillKeyFrameHandler, normalKnobBoundsStrokeKeyFrameHandler, normalSwitchAreaBackgroundKeyFrameHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 normalOuterBorderStrokeAnimationHandler, normalOuterBorderFillAnimationHandler, normalKnobOffFillAnimationHandler, normalKnobOnBackgroundAnimationHandler, normalKnobBoundsFillAnimationHandler, normalKnobBoundsStrokeAnimationHandler, normalSwitchAreaBackgroundAnimationHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 normalKnobOnWidthKeyFrameHandler, normalKnobOnHeightKeyFrameHandler, normalKnobOffWidthKeyFrameHandler, normalKnobOffHeightKeyFrameHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 normalKnobOnWidthAnimationHandler, normalKnobOnHeightAnimationHandler, normalKnobOffWidthAnimationHandler, normalKnobOffHeightAnimationHandler;
			/// <summary>
			/// Disabled splits the same color targets into two delegate types. Header, content,
			/// knob-bounds and knob fills use one pair, and the outer border and switch area use
			/// another.
			/// </summary>
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 disabledHeaderForegroundKeyFrameHandler, disabledOffContentForegroundKeyFrameHandler, disabledOnContentForegroundKeyFrameHandler, disabledKnobBoundsFillKeyFrameHandler, disabledKnobBoundsStrokeKeyFrameHandler, disabledKnobOffFillKeyFrameHandler, disabledKnobOnBackgroundKeyFrameHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 disabledHeaderForegroundAnimationHandler, disabledOffContentForegroundAnimationHandler, disabledOnContentForegroundAnimationHandler, disabledKnobBoundsFillAnimationHandler, disabledKnobBoundsStrokeAnimationHandler, disabledKnobOffFillAnimationHandler, disabledKnobOnBackgroundAnimationHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler23 disabledOuterBorderStrokeKeyFrameHandler, disabledOuterBorderFillKeyFrameHandler, disabledSwitchAreaBackgroundKeyFrameHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler24 disabledOuterBorderStrokeAnimationHandler, disabledOuterBorderFillAnimationHandler, disabledSwitchAreaBackgroundAnimationHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 disabledKnobOnWidthKeyFrameHandler, disabledKnobOnHeightKeyFrameHandler, disabledKnobOffWidthKeyFrameHandler, disabledKnobOffHeightKeyFrameHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 disabledKnobOnWidthAnimationHandler, disabledKnobOnHeightAnimationHandler, disabledKnobOffWidthAnimationHandler, disabledKnobOffHeightAnimationHandler;
			/// <summary>
			/// Opacity key-frame handlers cover the DraggingToOff and OffToOn transitions and the
			/// On state. There are eleven of them, matched one to one by the eleven animation
			/// handlers on the next line.
			/// </summary>
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 draggingToOffKnobBoundsOpacityKeyFrameHandler, draggingToOffKnobOnOpacityKeyFrameHandler, draggingToOffKnobOffOpacityKeyFrameHandler, offToOnKnobBoundsOpacityKeyFrameHandler, offToOnOuterBorderOpacityKeyFrameHandler, offToOnKnobOnOpacityKeyFrameHandler, offToOnKnobOffOpacityKeyFrameHandler, onStateKnobBoundsOpacityKeyFrameHandler, onStateOuterBorderOpacityKeyFrameHandler, onStateKnobOnOpacityKeyFrameHandler, onStateKnobOffOpacityKeyFrameHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 draggingToOffKnobBoundsOpacityAnimationHandler, draggingToOffKnobOnOpacityAnimationHandler, draggingToOffKnobOffOpacityAnimationHandler, offToOnKnobBoundsOpacityAnimationHandler, offToOnOuterBorderOpacityAnimationHandler, offToOnKnobOnOpacityAnimationHandler, offToOnKnobOffOpacityAnimationHandler, onStateKnobBoundsOpacityAnimationHandler, onStateOuterBorderOpacityAnimationHandler, onStateKnobOnOpacityAnimationHandler, onStateKnobOffOpacityAnimationHandler;
			/// <summary>
			/// Three handlers of another delegate type cover the knob's X animation in the On state
			/// and the opacity of each content state. Hit-test handlers for the two content states
			/// follow.
			/// </summary>
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler3 onStateKnobTranslateXAnimationHandler, offContentStateOpacityAnimationHandler, onContentStateOpacityAnimationHandler;
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 offContentStateHitTestAnimationHandler, onContentStateHitTestAnimationHandler;

		/// <summary>
		/// Each Apply method forwards to a matching Build or Register method, or to a setter on a
		/// fresh XamlApply object. The states, transitions and groups are routed one by one.
		/// </summary>
		private void ApplyNormalState(VisualState state) => BuildNormalState(state);
		private void ApplyPointerOverState(VisualState state) => BuildPointerOverState(state);
		/// <summary>
		/// Pressed is the one state built on a new ToggleSwitchTemplateScope. That scope receives
		/// nameScopeOwner as its templateScope.
		/// </summary>
		private void ApplyPressedState(VisualState state) => new ToggleSwitchTemplateScope { __that = __that, templateScope = nameScopeOwner }.BuildPressedState(state);
		private void ApplyDisabledState(VisualState state) => BuildDisabledState(state);
		/// <summary>
		/// Each setter call goes through a new XamlApply object, so handler fields set on one call
		/// are not seen by the next.
		/// </summary>
		private void ApplyCommonStates(VisualStateGroup group) => XamlApply().set_CommonStates(group);
		private void ApplyDraggingToOnTransition(VisualTransition transition) => XamlApply().set_DraggingToOnTransition(transition);
		private void ApplyOnToDraggingTransition(VisualTransition transition) => XamlApply().set_OnToDraggingTransition(transition);
		/// <summary>
		/// DraggingToOff, OnToOff and OffToOn are built inside this scope. DraggingToOn and
		/// OnToDragging go through XamlApply instead.
		/// </summary>
		private void ApplyDraggingToOffTransition(VisualTransition transition) => BuildDraggingToOffTransition(transition);
		private void ApplyOnToOffTransition(VisualTransition transition) => BuildOnToOffTransition(transition);
		private void ApplyOffToOnTransition(VisualTransition transition) => BuildOffToOnTransition(transition);
		/// <summary>
		/// Dragging and Off are registered rather than built, unlike On, which is built.
		/// </summary>
		private void ApplyDraggingState(VisualState state) => RegisterDraggingState(state);
		private void ApplyOffState(VisualState state) => RegisterOffState(state);
		private void ApplyOnState(VisualState state) => BuildOnState(state);
		private void ApplyToggleStates(VisualStateGroup group) => RegisterToggleStates(group);
		private void ApplyOffContentState(VisualState state) => BuildOffContentState(state);
		private void ApplyOnContentState(VisualState state) => BuildOnContentState(state);
		private void ApplyContentStates(VisualStateGroup group) => RegisterContentStates(group);

		/// <summary>
		/// Copies both back-references into a new object on each call. Nothing is cached between
		/// calls.
		/// </summary>
		private _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1_XamlApply XamlApply() => new() { __that = __that, nameScopeOwner = nameScopeOwner };
	}

	private sealed partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1_XamlApply
	{
		/// <summary>
		/// Same pairing as in ToggleSwitchPartsScope: both fields are meant to carry the one outer
		/// instance.
		/// </summary>
		public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 __that;
		public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 nameScopeOwner;
			/// <summary>
			/// Handlers for the DraggingToOn transition, four key-frame handlers matched by the
			/// first four animation handlers on the next line.
			/// </summary>
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler26 draggingToOnKnobBoundsOpacityKeyFrameHandler, draggingToOnOuterBorderOpacityKeyFrameHandler, draggingToOnKnobOnOpacityKeyFrameHandler, draggingToOnKnobOffOpacityKeyFrameHandler;
			/// <summary>
			/// The last three animation handlers serve OnToDragging, which has no key-frame handler
			/// fields here.
			/// </summary>
			public SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 draggingToOnKnobBoundsOpacityAnimationHandler, draggingToOnOuterBorderOpacityAnimationHandler, draggingToOnKnobOnOpacityAnimationHandler, draggingToOnKnobOffOpacityAnimationHandler, onToDraggingKnobBoundsOpacityAnimationHandler, onToDraggingKnobOnOpacityAnimationHandler, onToDraggingKnobOffOpacityAnimationHandler;
	}

	private sealed partial class ToggleSwitchTemplateScope
	{
		/// <summary>
		/// Carries the outer instance as __that. Its templateScope is filled from nameScopeOwner
		/// when Pressed is applied.
		/// </summary>
		public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 __that;
		public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 templateScope;
	}
}
