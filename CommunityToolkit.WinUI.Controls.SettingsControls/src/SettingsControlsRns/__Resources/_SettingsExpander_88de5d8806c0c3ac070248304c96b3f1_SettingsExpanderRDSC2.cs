/*
 * Creates a two-column Grid that holds a ContentPresenter and a ContentControl, and the
 * ContentControl wraps a 16 by 16 AnimatedIcon with a font icon fallback. Handlers passed to
 * XamlApply copy each created element into properties of this instance. Those properties keep
 * their values in holder or subject objects rather than in plain fields. After the tree exists,
 * Build reports its members to template handling, hooks the root's Loading event to refresh
 * resource bindings, and attaches this instance's name scope to the root. Build does not assign
 * the thirty DiscreteObjectKeyFrame components, the twelve visual-state properties or the state
 * group.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using CommunityToolkit.WinUI;
using CommunityToolkit.WinUI.Controls;
using Uno.UI.Xaml;
using Microsoft.UI.Xaml.Controls.AnimatedVisuals;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		/// <summary>
		/// These two ms-appx URIs point into this control library's package folder. The full one
		/// names SettingsExpander.xaml, and ApplyToggleButtonGrid sets it as the grid's base URI.
		/// EditorBrowsable Never hides both constants from IntelliSense.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private const string __baseUri_prefix_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/";
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private const string __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/SettingsExpander/SettingsExpander.xaml";

		/// <summary>
		/// Each _component_N property is a typed view over its own holder. The getter casts
		/// holder.Instance, so a null Instance reads as null, while an Instance of some other type
		/// throws InvalidCastException on read. The setter stores the value into the holder
		/// unchecked.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.FontIconSource _component_0
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.FontIconSource)_component_0_Holder.Instance;
			}
			set
			{
				_component_0_Holder.Instance = value;
			}
		}
		/// <summary>
		/// _component_1 receives the same AnimatedIcon as ExpandCollapseChevron in Build, so one
		/// element is reachable through two separate storage paths.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.AnimatedIcon _component_1
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)_component_1_Holder.Instance;
			}
			set
			{
				_component_1_Holder.Instance = value;
			}
		}
		/// <summary>
		/// _component_2 and ExpandCollapseChevronBorder are both set to the same ContentControl in
		/// Build's handler.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.ContentControl _component_2
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.ContentControl)_component_2_Holder.Instance;
			}
			set
			{
				_component_2_Holder.Instance = value;
			}
		}
		/// <summary>
		/// _component_3 holds the root Grid. It is written both by Build's root handler and by
		/// ApplyToggleButtonGrid, and it is the last component refreshed on Loading.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.Grid _component_3
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.Grid)_component_3_Holder.Instance;
			}
			set
			{
				_component_3_Holder.Instance = value;
			}
		}
		/// <summary>
		/// _component_4 through _component_33 are all typed as DiscreteObjectKeyFrame, thirty
		/// properties in all. Build assigns none of them, and the Loading handler refreshes
		/// resource bindings only for _component_0 to _component_3.
		/// </summary>
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_4
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_4_Holder.Instance;
			}
			set
			{
				_component_4_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_5
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_5_Holder.Instance;
			}
			set
			{
				_component_5_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_6
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_6_Holder.Instance;
			}
			set
			{
				_component_6_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_7
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_7_Holder.Instance;
			}
			set
			{
				_component_7_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_8
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_8_Holder.Instance;
			}
			set
			{
				_component_8_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_9
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_9_Holder.Instance;
			}
			set
			{
				_component_9_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_10
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_10_Holder.Instance;
			}
			set
			{
				_component_10_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_11
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_11_Holder.Instance;
			}
			set
			{
				_component_11_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_12
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_12_Holder.Instance;
			}
			set
			{
				_component_12_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_13
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_13_Holder.Instance;
			}
			set
			{
				_component_13_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_14
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_14_Holder.Instance;
			}
			set
			{
				_component_14_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_15
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_15_Holder.Instance;
			}
			set
			{
				_component_15_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_16
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_16_Holder.Instance;
			}
			set
			{
				_component_16_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_17
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_17_Holder.Instance;
			}
			set
			{
				_component_17_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_18
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_18_Holder.Instance;
			}
			set
			{
				_component_18_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_19
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_19_Holder.Instance;
			}
			set
			{
				_component_19_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_20
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_20_Holder.Instance;
			}
			set
			{
				_component_20_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_21
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_21_Holder.Instance;
			}
			set
			{
				_component_21_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_22
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_22_Holder.Instance;
			}
			set
			{
				_component_22_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_23
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_23_Holder.Instance;
			}
			set
			{
				_component_23_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_24
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_24_Holder.Instance;
			}
			set
			{
				_component_24_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_25
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_25_Holder.Instance;
			}
			set
			{
				_component_25_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_26
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_26_Holder.Instance;
			}
			set
			{
				_component_26_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_27
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_27_Holder.Instance;
			}
			set
			{
				_component_27_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_28
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_28_Holder.Instance;
			}
			set
			{
				_component_28_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_29
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_29_Holder.Instance;
			}
			set
			{
				_component_29_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_30
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_30_Holder.Instance;
			}
			set
			{
				_component_30_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_31
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_31_Holder.Instance;
			}
			set
			{
				_component_31_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_32
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_32_Holder.Instance;
			}
			set
			{
				_component_32_Holder.Instance = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame _component_33
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame)_component_33_Holder.Instance;
			}
			set
			{
				_component_33_Holder.Instance = value;
			}
		}

		/// <summary>
		/// The named-element properties use the same typed-wrapper pattern as the components, but
		/// they read and write a subject's ElementInstance. A null instance reads as null, and an
		/// instance of another type throws on the cast.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter ContentPresenter
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.ContentPresenter)_ContentPresenterSubject.ElementInstance;
			}
			set
			{
				_ContentPresenterSubject.ElementInstance = value;
			}
		}
		/// <summary>
		/// ExpandCollapseChevron is the AnimatedIcon inside the ContentControl, and it is also
		/// reachable as _component_1.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.AnimatedIcon ExpandCollapseChevron
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.AnimatedIcon)_ExpandCollapseChevronSubject.ElementInstance;
			}
			set
			{
				_ExpandCollapseChevronSubject.ElementInstance = value;
			}
		}
		/// <summary>
		/// ExpandCollapseChevronBorder is the ContentControl that hosts the chevron, and it is also
		/// reachable as _component_2.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.ContentControl ExpandCollapseChevronBorder
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.ContentControl)_ExpandCollapseChevronBorderSubject.ElementInstance;
			}
			set
			{
				_ExpandCollapseChevronBorderSubject.ElementInstance = value;
			}
		}
		/// <summary>
		/// Two places assign ToggleButtonGrid: Build's root handler and ApplyToggleButtonGrid. It
		/// always goes together with _component_3.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.Grid ToggleButtonGrid
		{
			get
			{
				return (global::Microsoft.UI.Xaml.Controls.Grid)_ToggleButtonGridSubject.ElementInstance;
			}
			set
			{
				_ToggleButtonGridSubject.ElementInstance = value;
			}
		}
		/// <summary>
		/// The twelve VisualState properties and CommonStates carry the same names that
		/// ApplyToggleButtonGrid gives to the states and the group it creates with SetXName.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualState Normal
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_NormalSubject.ElementInstance;
			}
			set
			{
				_NormalSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState PointerOver
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_PointerOverSubject.ElementInstance;
			}
			set
			{
				_PointerOverSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Pressed
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_PressedSubject.ElementInstance;
			}
			set
			{
				_PressedSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Disabled
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_DisabledSubject.ElementInstance;
			}
			set
			{
				_DisabledSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Checked
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_CheckedSubject.ElementInstance;
			}
			set
			{
				_CheckedSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState CheckedPointerOver
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_CheckedPointerOverSubject.ElementInstance;
			}
			set
			{
				_CheckedPointerOverSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState CheckedPressed
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_CheckedPressedSubject.ElementInstance;
			}
			set
			{
				_CheckedPressedSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState CheckedDisabled
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_CheckedDisabledSubject.ElementInstance;
			}
			set
			{
				_CheckedDisabledSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Indeterminate
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_IndeterminateSubject.ElementInstance;
			}
			set
			{
				_IndeterminateSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState IndeterminatePointerOver
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_IndeterminatePointerOverSubject.ElementInstance;
			}
			set
			{
				_IndeterminatePointerOverSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState IndeterminatePressed
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_IndeterminatePressedSubject.ElementInstance;
			}
			set
			{
				_IndeterminatePressedSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState IndeterminateDisabled
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualState)_IndeterminateDisabledSubject.ElementInstance;
			}
			set
			{
				_IndeterminateDisabledSubject.ElementInstance = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualStateGroup CommonStates
		{
			get
			{
				return (global::Microsoft.UI.Xaml.VisualStateGroup)_CommonStatesSubject.ElementInstance;
			}
			set
			{
				_CommonStatesSubject.ElementInstance = value;
			}
		}

		/// <summary>
		/// Creates the element tree and returns its root Grid. The order of the steps matters. The
		/// XamlApply handlers must already have filled ContentPresenter, _component_1 and
		/// _component_2 before the foreach reads them. The Loading handler is attached before the
		/// root can load. The name scope is attached last, once every named element exists.
		/// __settings is passed to each OnTemplateMemberCreated call.
		/// </summary>
		public global::Microsoft.UI.Xaml.UIElement Build(object __ResourceOwner_1, global::Uno.UI.TemplateMaterializationSettings __settings)
		{
			// The lambdas below capture this local, so every handler writes into this instance
			// through __that, the same name that ApplyToggleButtonGrid uses.
			var __that = this;
			// IsParsing is set to true on each element created in Build. The root's Name matches
			// the key that ApplyToggleButtonGrid registers in the name scope.
			var __rootInstance = new global::Microsoft.UI.Xaml.Controls.Grid
			{
				IsParsing = true,
				Name = "ToggleButtonGrid",
				ColumnDefinitions =
				{
					new global::Microsoft.UI.Xaml.Controls.ColumnDefinition
					{
						// Column 0 takes all the width that remains (1*), and column 1 is sized to
						// its content. For example, in a 300 px wide grid whose Auto column holds
						// a 24 px item, column 0 gets 276 px.
						Width = new global::Microsoft.UI.Xaml.GridLength(1, global::Microsoft.UI.Xaml.GridUnitType.Star),
					},
					new global::Microsoft.UI.Xaml.Controls.ColumnDefinition
					{
						Width = new global::Microsoft.UI.Xaml.GridLength(1, global::Microsoft.UI.Xaml.GridUnitType.Auto),
					},
				},
				Children =
				{
					new global::Microsoft.UI.Xaml.Controls.ContentPresenter
					{
						// Apart from its name, the ContentPresenter gets no properties here. Its
						// handler only stores the instance in the ContentPresenter property.
						IsParsing = true,
						Name = "ContentPresenter",
					}.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply((SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler5)(c =>
					{
						__that.ContentPresenter = c;
					})),
					new global::Microsoft.UI.Xaml.Controls.ContentControl
					{
						IsParsing = true,
						Name = "ExpandCollapseChevronBorder",
						Margin = new global::Microsoft.UI.Xaml.Thickness(0, 0, 8, 0),
						HorizontalAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Center,
						VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center,
						HorizontalContentAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Center,
						VerticalContentAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center,
						FocusVisualMargin = new global::Microsoft.UI.Xaml.Thickness(-3),
						IsTabStop = false,
						UseSystemFocusVisuals = true,
						Content = new global::Microsoft.UI.Xaml.Controls.AnimatedIcon
						{
							IsParsing = true,
							Name = "ExpandCollapseChevron",
							Width = 16,
							Height = 16,
							HorizontalAlignment = global::Microsoft.UI.Xaml.HorizontalAlignment.Center,
							VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center,
							RenderTransformOrigin = new global::Windows.Foundation.Point(0.5, 0.5),
							FallbackIconSource = new global::Microsoft.UI.Xaml.Controls.FontIconSource
							{
								FontSize = 16,
								IsTextScaleFactorEnabled = false,
							}.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply((SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler20)(c =>
							{
								__that._component_0 = c;
							})),
							Source = new global::Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedChevronUpDownSmallVisualSource(),
						}.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply((SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler21)(c =>
						{
							// The same AnimatedIcon is stored twice, once as the named element and
							// once as a component.
							__that.ExpandCollapseChevron = c;
							__that._component_1 = c;
						})),
					}.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply((SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler22)(c =>
					{
						__that.ExpandCollapseChevronBorder = c;
						__that._component_2 = c;
					})),
				}
			}.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply((SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler8)(c =>
			{
				__that.ToggleButtonGrid = c;
				__that._component_3 = c;
			}));
			// Reports four members to template handling: the root grid, the ContentPresenter, the
			// AnimatedIcon and the ContentControl. The array reads properties that the handlers
			// above set, so it depends on those handlers having already run.
			foreach (var __member in new global::Microsoft.UI.Xaml.DependencyObject[] { __rootInstance, __that.ContentPresenter, __that._component_1, __that._component_2 }) global::Uno.UI.Helpers.MarkupHelper.OnTemplateMemberCreated(__member, __settings);
			// Grid derives from FrameworkElement, so this test always succeeds for the root
			// created above. The pattern match only supplies the typed __fe variable.
			if (__rootInstance is global::Microsoft.UI.Xaml.FrameworkElement __fe)
			{
				// Runs every time the root raises Loading, not just once. Each of the first four
				// components refreshes its resource bindings, and ?. skips any component whose
				// holder has no instance yet.
				__fe.Loading += new global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.FrameworkElement, object>((sender, e) =>
				{
					__that._component_0?.UpdateResourceBindings();
					__that._component_1?.UpdateResourceBindings();
					__that._component_2?.UpdateResourceBindings();
					__that._component_3?.UpdateResourceBindings();
				});
			}
			// The root owns the name scope. If it already has a scope, that scope is kept and this
			// instance's __nameScope is not attached. Only when it has none does __nameScope
			// become its scope, with the root recorded as the owner.
			global::Microsoft.UI.Xaml.DependencyObject __scopeOwner = __rootInstance;
			if (__scopeOwner != null)
			{
				if (global::Microsoft.UI.Xaml.NameScope.GetNameScope(__scopeOwner) == null)
				{
					global::Microsoft.UI.Xaml.NameScope.SetNameScope(__scopeOwner, __nameScope);
					__nameScope.Owner = __scopeOwner;
				}
				// Runs whether or not the name scope was attached, passing the root together with
				// this instance to AddObjectReference.
				global::Uno.UI.FrameworkElementHelper.AddObjectReference(__scopeOwner, this);
			}
			// Returns the root grid. The named parts created under it stay reachable through this
			// instance's properties.
			return __rootInstance;
		}
	}
}
