#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_1_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_2_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_3_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_4_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_5_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_6_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_7_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_8_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_9_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_10_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_11_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_12_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_13_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_14_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_15_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_16_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_17_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_18_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_19_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_20_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_21_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_22_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_23_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_24_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_25_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_26_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_27_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_28_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_29_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_30_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_31_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_32_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_33_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isTopLevelComponent: true);
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentPresenterSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronBorderSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ToggleButtonGridSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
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

		public _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2()
		{
		}

		private sealed partial class TemplateScope
		{
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 owner;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 __that;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler01;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler02;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler03;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler04;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler05;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler06;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler07;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler08;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler09;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler10;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler11;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler12;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler13;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler14;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler15;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler16;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler17;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler18;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler19;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler20;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler21;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler22;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler23;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler24;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler25;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler26;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler27;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler28;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler29;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler30;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler31;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler32;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler33;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler34;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler35;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler36;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler37;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler38;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler39;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler40;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler41;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler42;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler43;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler44;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler45;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler46;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler47;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler48;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler49;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler50;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler51;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler52;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler53;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler54;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler55;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler56;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler57;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler58;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler59;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler60;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler61;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler62;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler63;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler64;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler65;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 applyHandler66;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 applyHandler67;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler68;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler69;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler70;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler71;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 applyHandler72;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler18 applyHandler73;

			internal void ApplyContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter)
			{
				owner.__nameScope.RegisterName(@"ContentPresenter", presenter);
				__that.ContentPresenter = presenter;
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.HorizontalContentAlignmentProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "HorizontalContentAlignment", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.VerticalContentAlignmentProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "VerticalContentAlignment", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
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
				presenter.SetBinding(
					global::Microsoft.UI.Xaml.Controls.ContentPresenter.ForegroundProperty,
					new global::Microsoft.UI.Xaml.Data.Binding { Path = "Foreground", RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(mode: global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent) }
				);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(presenter, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				presenter.CreationComplete();
			}

			internal void ApplyChevronGlyphSource(global::Microsoft.UI.Xaml.Controls.FontIconSource glyphSource)
			{
				__that._component_0 = glyphSource;
				global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_0, owner.__nameScope);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					glyphSource,
					global::Microsoft.UI.Xaml.Controls.FontIconSource.FontFamilyProperty,
					"SymbolThemeFontFamily",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					glyphSource,
					global::Microsoft.UI.Xaml.Controls.FontIconSource.GlyphProperty,
					"ExpanderChevronDownGlyph",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
			}

			internal void ApplyExpandCollapseChevron(global::Microsoft.UI.Xaml.Controls.AnimatedIcon chevron)
			{
				__that._component_1 = chevron;
				owner.__nameScope.RegisterName(@"ExpandCollapseChevron", chevron);
				__that.ExpandCollapseChevron = chevron;
				global::Microsoft.UI.Xaml.Controls.AnimatedIcon.SetState(chevron, "NormalOff");
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevron,
					global::Microsoft.UI.Xaml.Controls.IconElement.ForegroundProperty,
					"ExpanderChevronForeground",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(chevron, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				chevron.CreationComplete();
			}

			internal void ApplyExpandCollapseChevronBorder(global::Microsoft.UI.Xaml.Controls.ContentControl chevronBorder)
			{
				__that._component_2 = chevronBorder;
				owner.__nameScope.RegisterName(@"ExpandCollapseChevronBorder", chevronBorder);
				__that.ExpandCollapseChevronBorder = chevronBorder;
				global::Microsoft.UI.Xaml.Controls.Grid.SetColumn(chevronBorder, 1);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.FrameworkElement.WidthProperty,
					"SettingsExpanderChevronButtonWidth",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.FrameworkElement.HeightProperty,
					"SettingsExpanderChevronButtonHeight",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.FrameworkElement.BackgroundProperty,
					"ExpanderChevronBackground",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.BorderBrushProperty,
					"ExpanderChevronBorderBrush",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.BorderThicknessProperty,
					"ExpanderChevronBorderThickness",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.Control.CornerRadiusProperty,
					"ControlCornerRadius",
					isThemeResourceExtension: true,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.ToolTipService.ToolTipProperty,
					"SettingsExpanderChevronToolTip",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: global::GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(chevronBorder, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				chevronBorder.CreationComplete();
			}
		}
	}
}
