/*
 * Declares the shared state of the expander template's builder class and the toggle-button part
 * setters that run as those parts are created. Warnings CS0108 and CS0114, about members hiding
 * inherited ones, are switched off for the rest of the file. The outer class owns one NameScope,
 * thirty-four ComponentHolder fields created with isWeak: true, and seventeen ElementNameSubject
 * fields. ToggleButtonPartsScope reaches these through nameScopeOwner, while __that receives the
 * named element properties and _component_N values. Element setups register the name, apply
 * bindings or resources, set the base URI and end with CreationComplete. The scope also caches one
 * delegate per visual-state animation, key frame and state; the state builders, such as
 * BuildCheckedState, fill these fields on first use.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		/// <summary>
		/// Single name scope shared by every ToggleButtonPartsScope method through nameScopeOwner.
		/// Named elements and visual states are registered into it, and the glyph source and the
		/// Checked key frames are attached to it with NameScope.SetNameScope. Because it is created
		/// inline, it exists before any scope method can run.
		/// </summary>
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
		/// <summary>
		/// Thirty-four holders, indices 0 to 33, each created with isWeak: true at construction.
		/// </summary>
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_1_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_2_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_3_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_4_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_5_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_6_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_7_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_8_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_9_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_10_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_11_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_12_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_13_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_14_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_15_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_16_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_17_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_18_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_19_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_20_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_21_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_22_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_23_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_24_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_25_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_26_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_27_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_28_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_29_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_30_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_31_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_32_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_33_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isWeak: true);
		/// <summary>
		/// Subjects let setters and storyboards refer to a named part through a shared object.
		/// BuildCheckedState passes _ContentPresenterSubject, _ExpandCollapseChevronSubject and
		/// _ExpandCollapseChevronBorderSubject to Storyboard.SetTarget and TargetPropertyPath,
		/// alongside the string name of the same part.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentPresenterSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronBorderSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ToggleButtonGridSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		/// <summary>
		/// There is one subject for each toggle-button visual state, plus _CommonStatesSubject.
		/// Their names match the state handler fields declared in ToggleButtonPartsScope.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NormalSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerOverSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PressedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CheckedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CheckedPointerOverSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CheckedPressedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CheckedDisabledSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IndeterminateSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IndeterminatePointerOverSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IndeterminatePressedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IndeterminateDisabledSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CommonStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// Empty because every field is set by its initializer, and those initializers run before
		/// this body.
		/// </summary>
		public _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2()
		{
		}

		private sealed partial class ToggleButtonPartsScope
		{
			/// <summary>
			/// Supplies the name scope and the ElementNameSubject fields. It must be assigned
			/// before any Apply or Build method runs, because each of them dereferences it without
			/// a null check.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 nameScopeOwner;
			/// <summary>
			/// Receives the created parts: named properties such as ContentPresenter,
			/// ExpandCollapseChevron and Checked, plus the _component_N values. It must also be set
			/// before those methods run.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 __that;
			/// <summary>
			/// Cached delegates, one per animation and one per key frame, named by state, target
			/// and property. Each starts null. BuildCheckedState shows the pattern: it creates the
			/// delegate on the first build with ?? plus an assignment and reuses it afterward, so a
			/// later build of the same state allocates no new handlers.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 normalContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 normalContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 normalGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 normalGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 normalChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 normalChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 normalGridBackgroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 normalGridBackgroundAnimationHandler;
			/// <summary>
			/// Each state also gets one XamlApplyHandler12 field, separate from the
			/// XamlApplyHandler13 and XamlApplyHandler14 pairs used for its key frames and
			/// animations.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 normalStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pointerOverContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pointerOverContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pointerOverGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pointerOverGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pointerOverChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pointerOverChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pointerOverGridBackgroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pointerOverGridBackgroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 pointerOverStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pressedContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pressedContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pressedGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pressedGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pressedChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pressedChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 pressedGridBackgroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 pressedGridBackgroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 pressedStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 disabledContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 disabledContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 disabledGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 disabledGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 disabledChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 disabledChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 disabledStateHandler;
			/// <summary>
			/// These eight fields match BuildCheckedState's four animations: content Foreground,
			/// chevron Foreground, and the chevron border's BorderBrush and Background. Unlike
			/// Normal, PointerOver and CheckedPointerOver, Checked has no Grid BorderBrush or
			/// Background pair.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedChevronBorderBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedChevronBorderBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedChevronBorderBackgroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedChevronBorderBackgroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 checkedStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPointerOverContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPointerOverContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPointerOverChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPointerOverChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPointerOverGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPointerOverGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPointerOverGridBackgroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPointerOverGridBackgroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 checkedPointerOverStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPressedContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPressedContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPressedChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPressedChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPressedGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPressedGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedPressedGridBackgroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedPressedGridBackgroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 checkedPressedStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedDisabledContentForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedDisabledContentForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedDisabledChevronForegroundKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedDisabledChevronForegroundAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 checkedDisabledGridBorderBrushKeyFrameHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 checkedDisabledGridBorderBrushAnimationHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 checkedDisabledStateHandler;
			/// <summary>
			/// The four Indeterminate states have only a state handler, with no key-frame or
			/// animation handlers.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 indeterminateStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 indeterminatePointerOverStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 indeterminatePressedStateHandler;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 indeterminateDisabledStateHandler;
			/// <summary>
			/// The only field of type XamlApplyHandler18 in this scope.
			/// </summary>
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler18 commonStatesHandler;

			/// <summary>
			/// Sets up the presenter that shows the expander's content. Unlike the other Apply
			/// methods, it stores no _component_N value, only the name registration and
			/// __that.ContentPresenter.
			/// </summary>
			internal void ApplyContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter)
			{
				// This name should stay equal to the "ContentPresenter" that BuildCheckedState
				// passes to Storyboard.SetTargetName.
				nameScopeOwner.__nameScope.RegisterName(@"ContentPresenter", presenter);
				__that.ContentPresenter = presenter;
				// All six bindings use RelativeSourceMode.TemplatedParent, so each one mirrors the
				// same-named property of the control the template is applied to.
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.HorizontalContentAlignmentProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "HorizontalContentAlignment", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.VerticalContentAlignmentProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "VerticalContentAlignment", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				// Content and ContentTemplate both come from the control, so a template set on the
				// control decides how its Content is shown here.
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "Content", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentTemplateProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "ContentTemplate", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentTransitionsProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "ContentTransitions", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				// This binding is the base Foreground. While the Checked state is active, its
				// storyboard animates ContentPresenter.Foreground to ExpanderHeaderForeground, and
				// leaving the state returns the property to the bound value.
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.ForegroundProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "Foreground", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				// The base URI is set after every binding, and CreationComplete comes last, as in
				// the other element setups; new setup steps belong above these two lines.
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(presenter, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				presenter.CreationComplete();
			}

			/// <summary>
			/// Sets up the chevron's FontIconSource. It gets no name, no base URI and no
			/// CreationComplete call; it is only recorded as _component_0 and attached to the
			/// owner's name scope.
			/// </summary>
			internal void ApplyChevronGlyphSource(global::Microsoft.UI.Xaml.Controls.FontIconSource glyphSource)
			{
				__that._component_0 = glyphSource;
				global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_0, nameScopeOwner.__nameScope);
				// Both glyph resources pass isThemeResourceExtension false, unlike the chevron and
				// border brushes below, which pass true.
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					glyphSource,
					global::Microsoft.UI.Xaml.Controls.FontIconSource.FontFamilyProperty,
					"SymbolThemeFontFamily",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					glyphSource,
					global::Microsoft.UI.Xaml.Controls.FontIconSource.GlyphProperty,
					"ExpanderChevronDownGlyph",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
			}

			/// <summary>
			/// Sets up the AnimatedIcon chevron. It is stored as _component_1 and as
			/// __that.ExpandCollapseChevron, and it is registered under the name that the Checked
			/// storyboard targets.
			/// </summary>
			internal void ApplyExpandCollapseChevron(global::Microsoft.UI.Xaml.Controls.AnimatedIcon chevron)
			{
				__that._component_1 = chevron;
				nameScopeOwner.__nameScope.RegisterName(@"ExpandCollapseChevron", chevron);
				__that.ExpandCollapseChevron = chevron;
				// The starting State is "NormalOff". The Checked setter switches the same attached
				// property to "NormalOn", and leaving that state restores this value.
				global::Microsoft.UI.Xaml.Controls.AnimatedIcon.SetState(chevron, "NormalOff");
				// The base Foreground uses the same ExpanderChevronForeground key that the Checked
				// storyboard's chevron key frame reads.
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevron,
					global::Microsoft.UI.Xaml.Controls.IconElement.ForegroundProperty,
					"ExpanderChevronForeground",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(chevron, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				chevron.CreationComplete();
			}

			/// <summary>
			/// Sets up the ContentControl that frames the chevron. It is recorded as _component_2,
			/// registered as ExpandCollapseChevronBorder and exposed as
			/// __that.ExpandCollapseChevronBorder.
			/// </summary>
			internal void ApplyExpandCollapseChevronBorder(global::Microsoft.UI.Xaml.Controls.ContentControl chevronBorder)
			{
				__that._component_2 = chevronBorder;
				nameScopeOwner.__nameScope.RegisterName(@"ExpandCollapseChevronBorder", chevronBorder);
				__that.ExpandCollapseChevronBorder = chevronBorder;
				// Columns are zero-based, so index 1 places it in the second column of its parent
				// Grid.
				global::Microsoft.UI.Xaml.Controls.Grid.SetColumn(chevronBorder, 1);
				// Width and Height come from resources applied with isThemeResourceExtension
				// false, while the brushes, thickness and corner radius below pass true.
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.FrameworkElement.WidthProperty,
					"SettingsExpanderChevronButtonWidth",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.FrameworkElement.HeightProperty,
					"SettingsExpanderChevronButtonHeight",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				// Background here and BorderBrush below use the same keys that BuildCheckedState's
				// two chevron-border key frames apply. In the Checked state, those animations
				// write values from these keys over these base values.
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.BackgroundProperty,
					"ExpanderChevronBackground",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.BorderBrushProperty,
					"ExpanderChevronBorderBrush",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.BorderThicknessProperty,
					"ExpanderChevronBorderThickness",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.CornerRadiusProperty,
					"ControlCornerRadius",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				// ToolTipService.ToolTip is an attached property, so the tooltip resource goes
				// through the resolver like any other dependency property.
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.ToolTipService.ToolTipProperty,
					"SettingsExpanderChevronToolTip",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(chevronBorder, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				// The final call, after the base URI, matching the other element setups.
				chevronBorder.CreationComplete();
			}
		}
	}
}
