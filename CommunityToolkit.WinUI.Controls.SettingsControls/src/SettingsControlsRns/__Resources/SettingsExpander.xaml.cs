#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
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

		private sealed partial class ToggleButtonPartsScope
		{
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 nameScopeOwner;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2 __that;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 abp;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 abq;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 abr;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 abs;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 abt;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 abu;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 abv;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 abw;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 abx;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 aby;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 abz;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 aca;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acb;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acc;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acd;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 ace;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acf;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 acg;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 ach;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 aci;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acj;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 ack;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acl;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acm;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acn;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 aco;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 acp;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acq;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acr;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acs;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 act;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acu;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acv;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 acw;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acx;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 acy;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 acz;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 ada;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adb;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adc;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 ade;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adf;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 adg;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adh;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adi;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adj;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adk;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adl;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adm;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adn;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 ado;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 adp;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adq;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adr;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 ads;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adt;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adu;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adv;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adw;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 adx;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 ady;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 adz;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 aea;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 aeb;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 aec;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 aed;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 aee;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 aef;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 aeg;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 aeh;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 aei;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler12 aej;
			public global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler18 aek;

			internal void ApplyContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter)
			{
				nameScopeOwner.__nameScope.RegisterName(@"ContentPresenter", presenter);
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
				global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_0, nameScopeOwner.__nameScope);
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

			internal void ApplyExpandCollapseChevron(global::Microsoft.UI.Xaml.Controls.AnimatedIcon chevron)
			{
				__that._component_1 = chevron;
				nameScopeOwner.__nameScope.RegisterName(@"ExpandCollapseChevron", chevron);
				__that.ExpandCollapseChevron = chevron;
				global::Microsoft.UI.Xaml.Controls.AnimatedIcon.SetState(chevron, "NormalOff");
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

			internal void ApplyExpandCollapseChevronBorder(global::Microsoft.UI.Xaml.Controls.ContentControl chevronBorder)
			{
				__that._component_2 = chevronBorder;
				nameScopeOwner.__nameScope.RegisterName(@"ExpandCollapseChevronBorder", chevronBorder);
				__that.ExpandCollapseChevronBorder = chevronBorder;
				global::Microsoft.UI.Xaml.Controls.Grid.SetColumn(chevronBorder, 1);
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
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(
					chevronBorder,
					global::Microsoft.UI.Xaml.Controls.ToolTipService.ToolTipProperty,
					"SettingsExpanderChevronToolTip",
					isThemeResourceExtension: false,
					isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext()
				);
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(chevronBorder, __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1);
				chevronBorder.CreationComplete();
			}
		}
	}
}
