/*
 * Registers and lazily builds the XAML resource dictionaries of the settings controls library for
 * the Uno runtime: a theme dictionary named Generic, plus one dictionary each for SettingsCard and
 * SettingsExpander resources. The static constructor creates one parse context, which every nested
 * singleton copies, and then runs Initialize, which brings up Uno's own resource sets.
 * RegisterDefaultStyles and RegisterResourceDictionariesBySource are each guarded by a flag. They
 * hand the singletons to the resolver as default-style providers and as dictionaries addressed by
 * URI. Each singleton builds its dictionary only on first request, and most styles inside it are
 * wrapped in weak initializers, so a Get_ method builds a style only when its key is looked up.
 * The Generic dictionary merges the other two, and the SettingsExpander dictionary merges the
 * SettingsCard one, using the same URIs that RegisterResourceDictionariesBySource registers.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using System.ComponentModel;
using System;
using Windows.UI;
using Microsoft.UI.Xaml.Media.Animation;
using Uno;
using Uno.UI.Helpers.Xaml;
using BindingMode = Microsoft.UI.Xaml.Data.BindingMode;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using FocusState = Microsoft.UI.Xaml.FocusState;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns
{
	/// <summary>
	/// Holds only static members. Each public entry point checks its own flag, so Initialize,
	/// RegisterDefaultStyles and RegisterResourceDictionariesBySource can be called in any order
	/// and more than once; only the first call of each does any work.
	/// </summary>
	public sealed class GlobalStaticResources
	{
		/// <summary>
		/// The Never browsable attribute keeps these private URI constants out of editor completion
		/// lists. Each file has a prefix constant and a full-path constant that share the suffix
		/// used by its singleton class and dictionary property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private const string __baseUri_prefix_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/";

		/// <summary>
		/// Full ms-appx URI of Generic.xaml inside this assembly's package folder.
		/// RegisterResourceDictionariesBySource uses it as the lookup key for the Generic
		/// dictionary.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private const string __baseUri_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/Themes/Generic.xaml";

		[EditorBrowsable(EditorBrowsableState.Never)]
		private const string __baseUri_prefix_SettingsCard_c8d62888142ad394c029f73c3890f808 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/";

		/// <summary>
		/// Full URI of SettingsCard.xaml. It is used in three places: as its registration key, and
		/// as the first argument when the Generic and SettingsExpander dictionaries fetch the
		/// SettingsCard dictionary to merge it. Changing it means all three uses must still agree.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private const string __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/SettingsCard/SettingsCard.xaml";

		[EditorBrowsable(EditorBrowsableState.Never)]
		private const string __baseUri_prefix_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/";

		/// <summary>
		/// Full URI of SettingsExpander.xaml. It serves as its registration key and is also how the
		/// Generic dictionary finds this dictionary to merge it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private const string __baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1 = "ms-appx:///CommunityToolkit.WinUI.Controls.SettingsControls/SettingsExpander/SettingsExpander.xaml";

		/// <summary>
		/// Set by Initialize before it calls into Uno, so a call that comes back into Initialize
		/// while that work is still running returns at once instead of starting over.
		/// </summary>
		private static bool _initialized;
		/// <summary>
		/// Guards RegisterDefaultStyles. It is set before either registration runs, so each control
		/// type is registered at most once per process.
		/// </summary>
		private static bool _stylesRegistered;
		/// <summary>
		/// Guards RegisterResourceDictionariesBySource in the same way, so each of the three URIs
		/// is registered only once.
		/// </summary>
		private static bool _dictionariesRegistered;


		/// <summary>
		/// Each of these three properties goes through its singleton's provider interface on every
		/// read. The singleton caches the dictionary in a field, so repeated reads return the same
		/// ResourceDictionary object, built on the first read.
		/// </summary>
		internal static ResourceDictionary Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary => ResourceDictionarySingleton__Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d.Instance.GetResourceDictionary();
		internal static ResourceDictionary SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary => ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.Instance.GetResourceDictionary();
		internal static ResourceDictionary SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary => ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.Instance.GetResourceDictionary();

		/// <summary>
		/// The single parse context for this assembly, assigned once in the static constructor.
		/// Every singleton constructor copies it, and every resource lookup in the Get_ methods
		/// passes it, so lookups run in the context of this assembly's name.
		/// </summary>
		internal static Uno.UI.Xaml.XamlParseContext __ParseContext_ { get; }
		/// <summary>
		/// Runs the first time any static member of this class is touched. This includes a nested
		/// singleton's constructor reading __ParseContext_, so the context exists before any
		/// singleton copies it.
		/// </summary>
		static GlobalStaticResources()
		{
			// The assembly name must match the folder segment in the ms-appx URIs above.
			// Otherwise, lookups made with this context would not relate to the registered
			// sources.
			__ParseContext_ = new Uno.UI.Xaml.XamlParseContext() { AssemblyName = "CommunityToolkit.WinUI.Controls.SettingsControls" };
			// Because Initialize runs from the static constructor, touching any static member of
			// this class also initializes Uno's base and Extras resource sets.
			Initialize();
		}

		/// <summary>
		/// Initializes Uno's base and Extras resource sets in three phases: initialization, default
		/// style registration, and by-source dictionary registration. The base set goes first in
		/// each phase. It does not call this class's own RegisterDefaultStyles or
		/// RegisterResourceDictionariesBySource; those stay separate entry points.
		/// </summary>
		public static void Initialize()
		{
			if (_initialized)
			{
				return;
			}
			// Setting the flag before the work, rather than after it, is what makes a nested call
			// from inside the Uno initializers a no-op.
			_initialized = true;

			// Both resource sets are fully initialized before any default style or dictionary
			// source is registered, so later registrations can rely on their resources.
			Uno.UI.GlobalStaticResources.Initialize();
			Uno.UI.Extras.GlobalStaticResources.Initialize();

			// Default styles are registered before dictionaries by source, in the same
			// base-then-Extras order as the first phase.
			Uno.UI.GlobalStaticResources.RegisterDefaultStyles();
			Uno.UI.Extras.GlobalStaticResources.RegisterDefaultStyles();

			Uno.UI.GlobalStaticResources.RegisterResourceDictionariesBySource();
			Uno.UI.Extras.GlobalStaticResources.RegisterResourceDictionariesBySource();
		}

		/// <summary>
		/// Registers the SettingsCard and SettingsExpander singletons as the providers of the
		/// default style for their control types. Only the provider objects are handed over; their
		/// dictionaries stay unbuilt until something asks for them.
		/// </summary>
		public static void RegisterDefaultStyles()
		{
			if (_stylesRegistered)
			{
				return;
			}
			_stylesRegistered = true;

			// Order here only decides which registration call runs first. Each registration
			// targets a different control type, so the two calls do not overlap.
			RegisterDefaultStyles_SettingsCard_c8d62888142ad394c029f73c3890f808();
			RegisterDefaultStyles_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1();
		}

		/// <summary>
		/// Maps each of the three ms-appx URIs to a callback that returns the matching dictionary
		/// property. Registration therefore costs nothing up front; a dictionary is built only when
		/// the resolver first invokes its callback.
		/// </summary>
		public static void RegisterResourceDictionariesBySource()
		{
			if (_dictionariesRegistered)
			{
				return;
			}
			_dictionariesRegistered = true;

			// All three registrations pass __ParseContext_, so a dictionary requested through
			// these full URIs is associated with this assembly's context.
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource(__baseUri_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d, __ParseContext_, () => Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource(__baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808, __ParseContext_, () => SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource(__baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1, __ParseContext_, () => SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary);

		}

		internal static void RegisterResourceDictionariesBySourceLocal()
		{
			// Each file gets two entries pointing at the same property. A lookup by either key
			// yields the same cached dictionary object.
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource("ms-resource:///Files/Themes/Generic.xaml", null, () => Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary, null);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource("ms-appx:///Themes/Generic.xaml", null, () => Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource("ms-resource:///Files/SettingsCard/SettingsCard.xaml", null, () => SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary, null);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource("ms-appx:///SettingsCard/SettingsCard.xaml", null, () => SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource("ms-resource:///Files/SettingsExpander/SettingsExpander.xaml", null, () => SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary, null);
			Uno.UI.ResourceResolver.RegisterResourceDictionaryBySource("ms-appx:///SettingsExpander/SettingsExpander.xaml", null, () => SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary);
		}

		/// <summary>
		/// Private forwarder to the SettingsCard singleton's static registration method. It keeps
		/// RegisterDefaultStyles as a flat list of one call per file that has a default style.
		/// </summary>
		private static void RegisterDefaultStyles_SettingsCard_c8d62888142ad394c029f73c3890f808()
		{
			ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808
				.RegisterDefaultStyles_SettingsCard_c8d62888142ad394c029f73c3890f808();
		}
		/// <summary>
		/// Same forwarder for SettingsExpander. Generic.xaml has no forwarder because its
		/// dictionary defines no default style of its own.
		/// </summary>
		private static void RegisterDefaultStyles_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1()
		{
			ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1
				.RegisterDefaultStyles_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1();
		}
		/// <summary>
		/// Lazily builds the Generic dictionary, which holds no resources of its own. It only
		/// merges the SettingsCard and SettingsExpander dictionaries, so a lookup through it finds
		/// keys from both.
		/// </summary>
		internal sealed class ResourceDictionarySingleton__Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d
			: Uno.UI.IXamlResourceDictionaryProvider
		{
			/// <summary>
			/// Backing field for Instance, typed as the provider interface. It stays null until
			/// Instance is first read.
			/// </summary>
			private static Uno.UI.IXamlResourceDictionaryProvider __that;
			/// <summary>
			/// Copied from the outer class in the constructor and read-only afterwards.
			/// </summary>
			private readonly Uno.UI.Xaml.XamlParseContext __ParseContext_;
			private ResourceDictionary _Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary;

			internal static Uno.UI.IXamlResourceDictionaryProvider Instance
			{
				// Creates the singleton on first read with ??=, then returns the same object on
				// every later read. No lock is taken.
				get { return __that ??= new ResourceDictionarySingleton__Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d(); }
			}

			internal static Uno.UI.Xaml.XamlParseContext GetParseContext()
			{
				// Instance is typed as the interface, so the cast to the concrete class is needed
				// to reach the private parse context field.
				return ((ResourceDictionarySingleton__Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d)Instance).__ParseContext_;
			}

			public ResourceDictionarySingleton__Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d()
			{
				// Reading the outer static property here forces the outer static constructor to
				// run first, if it has not yet, so the value copied is never the unset default.
				__ParseContext_ = global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.__ParseContext_;
			}

			/// <summary>
			/// Builds the dictionary once, while the field is null, and returns the cached object
			/// afterwards.
			/// </summary>
			internal ResourceDictionary Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary
			{
				get
				{
					if (_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary == null)
					{
						// The dictionary is created with IsParsing set, and both merged
						// dictionaries are fetched from the resolver by their registered URIs. The
						// second argument of each call names Themes/Generic.xaml, the file doing
						// the merging.
						_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary = new ResourceDictionary() { IsParsing = true, MergedDictionaries = { Uno.UI.ResourceResolver.RetrieveDictionaryForSource(__baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808, "Themes/Generic.xaml"),Uno.UI.ResourceResolver.RetrieveDictionaryForSource(__baseUri_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1, "Themes/Generic.xaml"), } };
						// Source is set to the ms-resource form, which is one of the keys
						// RegisterResourceDictionariesBySourceLocal registers for this same
						// dictionary.
						_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary.Source = new global::System.Uri("ms-resource:///Files/Themes/Generic.xaml");
						// CreationComplete is called only after the merges and Source are in
						// place, and it closes the IsParsing phase that began at creation.
						_Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary.CreationComplete();
					}
					return _Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary;
				}
			}

			/// <summary>
			/// The resolver and the outer static property reach the dictionary through this
			/// interface method. The method just forwards to the lazy property, so calling it also
			/// triggers the build.
			/// </summary>
			ResourceDictionary Uno.UI.IXamlResourceDictionaryProvider.GetResourceDictionary() { return Generic_10c4b426e46ac4e1701fd6ee4b4c5a8d_ResourceDictionary; }

			private static NameScope __nameScope = new NameScope();
		}

		/// <summary>
		/// Lazily builds the SettingsCard dictionary: brushes for each theme, size constants, the
		/// card's implicit and default styles, and a compact right-aligned ToggleSwitch style. Its
		/// default-style registration lets SettingsCard controls pick up the implicit style without
		/// an explicit Style.
		/// </summary>
		internal sealed class ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808
			: Uno.UI.IXamlResourceDictionaryProvider
		{
			private static Uno.UI.IXamlResourceDictionaryProvider __that;
			private readonly Uno.UI.Xaml.XamlParseContext __ParseContext_;
			private ResourceDictionary _SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary;

			internal static Uno.UI.IXamlResourceDictionaryProvider Instance
			{
				get { return __that ??= new ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808(); }
			}

			internal static Uno.UI.Xaml.XamlParseContext GetParseContext()
			{
				return ((ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808)Instance).__ParseContext_;
			}

			public ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808()
			{
				__ParseContext_ = global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.__ParseContext_;
			}

			/// <summary>
			/// Implicit SettingsCard style, keyed by the type. It adds no setters and only points
			/// BasedOn at DefaultSettingsCardStyle, so visual changes belong in Get_17. The base
			/// style is looked up by key when this style is built.
			/// </summary>
			object Get_16(object __ResourceOwner_1) => new Style() { TargetType = typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard) }.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply( c0 =>
			{
				c0.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultSettingsCardStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
			}
			);
			/// <summary>
			/// Builds DefaultSettingsCardStyle. Most properties are bound to keys in this
			/// dictionary or to platform theme keys, a few are literal values, and the control
			/// template comes from a separate builder class. Setters are added one by one, and the
			/// template setter is added last.
			/// </summary>
			object Get_17(object __ResourceOwner_1)
			{
				var s = new Style() { TargetType = typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard) };
				// This pattern repeats for most setters. ApplyThemeResourceUpdateValues ties the
				// setter to the key as a theme resource, so it can be refreshed on theme change,
				// and the lambda resolves the key once to give the setter its starting value.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardBackground", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c1 =>
							{
								c1.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardBackground", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.ForegroundProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardForeground", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c2 =>
							{
								c2.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardForeground", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderBrushProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardBorderBrush", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c3 =>
							{
								c3.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardBorderBrush", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderThicknessProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardBorderThickness", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c4 =>
							{
								c4.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardBorderThickness", typeof(object), __ParseContext_);
							})
				);
				// Corner radius comes from the platform-wide ControlCornerRadius key, not from a
				// key in this dictionary, so it follows the app's general control radius.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.CornerRadiusProperty }
						.ApplyThemeResourceUpdateValues("ControlCornerRadius", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c5 =>
							{
								c5.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ControlCornerRadius", typeof(object), __ParseContext_);
							})
				);
				// SettingsCardMinHeight and SettingsCardMinWidth resolve to the double constants
				// 68.0 and 148.0 defined in this dictionary.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinHeightProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardMinHeight", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c6 =>
							{
								c6.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardMinHeight", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardMinWidth", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c7 =>
							{
								c7.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardMinWidth", typeof(object), __ParseContext_);
							})
				);
				// The card itself is kept out of the Tab order. Keyboard focus, if any, comes from
				// elements its template builds.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.UIElement.IsTabStopProperty, Value = false }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.HorizontalAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Stretch }
				);
				// Content is right-aligned by default, placing the card's content at the far end
				// of the row. The SettingsExpander default style in Get_14 uses Stretch instead.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.HorizontalContentAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Right }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.VerticalAlignmentProperty, Value = global::Microsoft.UI.Xaml.VerticalAlignment.Center }
				);
				// InnerBorderEdge limits the background to the area inside the border, so the
				// background does not paint under the border brush.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundSizingProperty, Value = global::Microsoft.UI.Xaml.Controls.BackgroundSizing.InnerBorderEdge }
				);
				// SettingsCardPadding resolves to Thickness(16,16,16,16), which is 16 on left,
				// top, right and bottom.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.PaddingProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardPadding", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c13 =>
							{
								c13.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardPadding", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.FontFamilyProperty }
						.ApplyThemeResourceUpdateValues("ContentControlThemeFontFamily", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c14 =>
							{
								c14.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ContentControlThemeFontFamily", typeof(object), __ParseContext_);
							})
				);
				// FontWeight is a literal Normal rather than a resource key, so it does not change
				// with the theme.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.FontWeightProperty, Value = global::Microsoft.UI.Text.FontWeights.Normal }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.FontSizeProperty }
						.ApplyThemeResourceUpdateValues("ControlContentThemeFontSize", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
							c16 =>
							{
								c16.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ControlContentThemeFontSize", typeof(object), __ParseContext_);
							})
				);
				// Unlike the setters above, this one has no ApplyThemeResourceUpdateValues call.
				// The UseSystemFocusVisuals value is resolved once when the style is built and is
				// not refreshed on theme change.
				s.Setters.Add( new Setter() { Property = global::Microsoft.UI.Xaml.UIElement.UseSystemFocusVisualsProperty }.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c17 => { c17.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("UseSystemFocusVisuals", typeof(object), __ParseContext_); }));
				// A uniform margin of -3 pushes the focus visual 3 units outside the card's bounds
				// on every side.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.FocusVisualMarginProperty, Value = new global::Microsoft.UI.Xaml.Thickness(-3) }
				);
				// Attaches a small resource dictionary to the style through
				// StyleExtensions.ResourcesProperty. It holds implicit styles for ToggleSwitch,
				// Slider, ComboBox and TextBox. Each entry is present only when the linker hint
				// reports that control type available; otherwise both its key and its value are
				// null. Each style is wrapped in a weak initializer tied to the same resource
				// owner.
				s.Setters.Add(
					new Setter() { Property = StyleExtensions.ResourcesProperty, Value = new ResourceDictionary() { IsParsing = true,
					[__LinkerHints.Is_Microsoft_UI_Xaml_Controls_ToggleSwitch_Available ? typeof(global::Microsoft.UI.Xaml.Controls.ToggleSwitch) : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_ToggleSwitch_Available ? new Uno.UI.Xaml.WeakResourceInitializer(__ResourceOwner_1, __ResolvedParent_2 => new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.ToggleSwitch) }.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply( c19 =>
					{
						// The ToggleSwitch gets no setters here. It simply takes
						// RightAlignedCompactToggleSwitchStyle, defined by Get_18 in this same
						// dictionary, as its base.
						c19.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("RightAlignedCompactToggleSwitchStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
					}
					)) : null,
					[__LinkerHints.Is_Microsoft_UI_Xaml_Controls_Slider_Available ? typeof(global::Microsoft.UI.Xaml.Controls.Slider) : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_Slider_Available ? new Uno.UI.Xaml.WeakResourceInitializer(__ResourceOwner_1, __ResolvedParent_2 => new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.Slider),
						Setters = { new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty }.ApplyThemeResourceUpdateValues("SettingsCardContentMinWidth", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c20 => { c20.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardContentMinWidth", typeof(object), __ParseContext_); }) } }
						.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply( c21 =>
					{
						// Slider, ComboBox and TextBox each get MinWidth from
						// SettingsCardContentMinWidth, which is 120.0 in this dictionary, and keep
						// their platform default style as the base.
						c21.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultSliderStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
					}
					)) : null,
					[__LinkerHints.Is_Microsoft_UI_Xaml_Controls_ComboBox_Available ? typeof(global::Microsoft.UI.Xaml.Controls.ComboBox) : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_ComboBox_Available ? new Uno.UI.Xaml.WeakResourceInitializer(__ResourceOwner_1, __ResolvedParent_2 => new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.ComboBox),
						Setters = { new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty }.ApplyThemeResourceUpdateValues("SettingsCardContentMinWidth", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c22 => { c22.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardContentMinWidth", typeof(object), __ParseContext_); }) } }
						.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply( c23 =>
					{
						c23.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultComboBoxStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
					}
					)) : null,
					[__LinkerHints.Is_Microsoft_UI_Xaml_Controls_TextBox_Available ? typeof(global::Microsoft.UI.Xaml.Controls.TextBox) : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_TextBox_Available ? new Uno.UI.Xaml.WeakResourceInitializer(__ResourceOwner_1, __ResolvedParent_2 => new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.TextBox),
						Setters = { new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty }.ApplyThemeResourceUpdateValues("SettingsCardContentMinWidth", __ParseContext_, true, false).SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c24 => { c24.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardContentMinWidth", typeof(object), __ParseContext_); }) } }
						.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply( c25 =>
					{
						c25.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultTextBoxStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
					}
					)) : null,
			}
						.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(c26 =>
				{
					// CreationComplete runs on the nested dictionary once all four entries have
					// been added, ending the parsing phase that IsParsing began.
					c26.CreationComplete();
				}
				) }
				);
				// The template is built on demand by the first template builder class in the
				// __Resources namespace, with the style's resource owner passed through to it.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.TemplateProperty, Value = global::Uno.UI.Helpers.MarkupHelper.CreateControlTemplate(__ResourceOwner_1, (__owner, __settings) => new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC0().Build(__owner, __settings)) }
				);
				return s;
			}

			/// <summary>
			/// Builds RightAlignedCompactToggleSwitchStyle, based on DefaultToggleSwitchStyle. It
			/// overrides size, alignment and template so the switch fits inside a card.
			/// </summary>
			object Get_18(object __ResourceOwner_1)
			{
				var s = new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.ToggleSwitch) };
				// Literal double values: MinWidth 0 removes any minimum width the base style may
				// impose, and Height is fixed at 36. Both are written as doubles because these
				// properties are doubles.
				s.Setters.Add( new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty, Value = 0d });
				s.Setters.Add( new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.HeightProperty, Value = 36d });
				s.Setters.Add( new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.HorizontalContentAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Right });
				// Replaces the ToggleSwitch template with the second template builder class for
				// this file.
				s.Setters.Add( new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.TemplateProperty, Value = global::Uno.UI.Helpers.MarkupHelper.CreateControlTemplate(__ResourceOwner_1, (__owner, __settings) => new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1().Build(__owner, __settings)) });
				return s.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply( c34 =>
				{
					// BasedOn is assigned last and resolved by key at build time. Setters added
					// above take precedence over the base style for the same properties.
					c34.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultToggleSwitchStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
				}
				);
			}

			/// <summary>
			/// Builds the SettingsCard dictionary once and caches it. Theme brushes, constants and
			/// the three styles are all added in one initializer, then Source is set and
			/// CreationComplete is called.
			/// </summary>
			internal ResourceDictionary SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary
			{
				get
				{
					if (_SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary == null)
					{
						// The three theme dictionaries alias each SettingsCard brush key to a
						// platform brush through ResolveStaticResourceAlias. The Default and Light
						// entries have the same mappings; HighContrast maps to system colour
						// brushes. With no Dark key, Default serves any theme that has no entry of
						// its own. Sizes are written as double literals such as 148.0, so they
						// match double properties like MinWidth. Style keys are added only when
						// their target type is available.
						_SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary = new ResourceDictionary() { IsParsing = true, ThemeDictionaries = { ["Default"] = new Uno.UI.Xaml.WeakResourceInitializer(this, __ResolvedParent_1 => new ResourceDictionary() { ["SettingsCardBackground"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("CardBackgroundFillColorDefaultBrush", __ParseContext_), ["SettingsCardBackgroundPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlFillColorSecondaryBrush", __ParseContext_), ["SettingsCardBackgroundPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlFillColorTertiaryBrush", __ParseContext_), ["SettingsCardBackgroundDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlFillColorDisabledBrush", __ParseContext_), ["SettingsCardForeground"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorPrimaryBrush", __ParseContext_), ["SettingsCardForegroundPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorPrimaryBrush", __ParseContext_), ["SettingsCardForegroundPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorSecondaryBrush", __ParseContext_), ["SettingsCardForegroundDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorDisabledBrush", __ParseContext_), ["SettingsCardBorderBrush"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("CardStrokeColorDefaultBrush", __ParseContext_), ["SettingsCardBorderBrushPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlElevationBorderBrush", __ParseContext_), ["SettingsCardBorderBrushPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlStrokeColorDefaultBrush", __ParseContext_), ["SettingsCardBorderBrushDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlStrokeColorDefaultBrush", __ParseContext_), }), ["Light"] = new Uno.UI.Xaml.WeakResourceInitializer(this, __ResolvedParent_1 => new ResourceDictionary() { ["SettingsCardBackground"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("CardBackgroundFillColorDefaultBrush", __ParseContext_), ["SettingsCardBackgroundPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlFillColorSecondaryBrush", __ParseContext_), ["SettingsCardBackgroundPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlFillColorTertiaryBrush", __ParseContext_), ["SettingsCardBackgroundDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlFillColorDisabledBrush", __ParseContext_), ["SettingsCardForeground"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorPrimaryBrush", __ParseContext_), ["SettingsCardForegroundPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorPrimaryBrush", __ParseContext_), ["SettingsCardForegroundPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorSecondaryBrush", __ParseContext_), ["SettingsCardForegroundDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("TextFillColorDisabledBrush", __ParseContext_), ["SettingsCardBorderBrush"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("CardStrokeColorDefaultBrush", __ParseContext_), ["SettingsCardBorderBrushPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlElevationBorderBrush", __ParseContext_), ["SettingsCardBorderBrushPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlStrokeColorDefaultBrush", __ParseContext_), ["SettingsCardBorderBrushDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("ControlStrokeColorDefaultBrush", __ParseContext_), }), ["HighContrast"] = new Uno.UI.Xaml.WeakResourceInitializer(this, __ResolvedParent_1 => new ResourceDictionary() { ["SettingsCardBackground"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorButtonFaceColorBrush", __ParseContext_), ["SettingsCardBackgroundPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorHighlightTextColorBrush", __ParseContext_), ["SettingsCardBackgroundPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorHighlightTextColorBrush", __ParseContext_), ["SettingsCardBackgroundDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemControlBackgroundBaseLowBrush", __ParseContext_), ["SettingsCardForeground"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorButtonTextColorBrush", __ParseContext_), ["SettingsCardForegroundPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorHighlightColorBrush", __ParseContext_), ["SettingsCardForegroundPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorHighlightColorBrush", __ParseContext_), ["SettingsCardForegroundDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemControlDisabledBaseMediumLowBrush", __ParseContext_), ["SettingsCardBorderBrush"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorButtonTextColorBrush", __ParseContext_), ["SettingsCardBorderBrushPointerOver"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorHighlightColorBrush", __ParseContext_), ["SettingsCardBorderBrushPressed"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemColorHighlightTextColorBrush", __ParseContext_), ["SettingsCardBorderBrushDisabled"] = Uno.UI.ResourceResolverSingleton.Instance.ResolveStaticResourceAlias("SystemControlDisabledTransparentBrush", __ParseContext_), }), }, ["SettingsCardBorderThickness"] = new global::Microsoft.UI.Xaml.Thickness(1), ["SettingsCardPadding"] = new global::Microsoft.UI.Xaml.Thickness(16, 16, 16, 16), ["SettingsCardMinWidth"] = 148.0, ["SettingsCardMinHeight"] = 68.0, ["SettingsCardDescriptionFontSize"] = 12.0, ["SettingsCardHeaderIconMaxSize"] = 20.0, ["SettingsCardLeftIndention"] = 0.0, ["SettingsCardContentMinWidth"] = 120.0, ["SettingsCardHeaderIconMargin"] = new global::Microsoft.UI.Xaml.Thickness(2, 0, 20, 0), ["SettingsCardActionIconMargin"] = new global::Microsoft.UI.Xaml.Thickness(14, 0, 0, 0), ["SettingsCardActionIconMaxSize"] = 13.0, ["SettingsCardVerticalHeaderContentSpacing"] = 8.0, ["SettingsCardWrapThreshold"] = 476.0, ["SettingsCardWrapNoIconThreshold"] = 286.0, ["SettingsCardBitmapIconDisabledOpacity"] = 0.4, [__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard) : null] = __LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_16) : null, [__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? "DefaultSettingsCardStyle" : null] = __LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_17) : null, [__LinkerHints.Is_Microsoft_UI_Xaml_Controls_ToggleSwitch_Available ? "RightAlignedCompactToggleSwitchStyle" : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_ToggleSwitch_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_18) : null, }; _SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary.Source = new global::System.Uri("ms-resource:///Files/SettingsCard/SettingsCard.xaml");
						// CreationComplete follows the Source assignment at the end of the line
						// above, closing the parsing phase after every key and the Source are set.
						_SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary.CreationComplete();
					}
					return _SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary;
				}
			}

			/// <summary>
			/// Static entry point used by the outer forwarder. The cast is needed because Instance
			/// is typed as the interface while the registration logic is a private instance method.
			/// </summary>
			public static void RegisterDefaultStyles_SettingsCard_c8d62888142ad394c029f73c3890f808()
			{
				((ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808)Instance)
					.RegisterDefaultStyles_SettingsCard_c8d62888142ad394c029f73c3890f808_Core();
			}

			/// <summary>
			/// Registers this singleton as the default-style provider for SettingsCard, but only
			/// when the linker hint says the type is present. When it is absent, nothing is
			/// registered and the call does nothing.
			/// </summary>
			private void RegisterDefaultStyles_SettingsCard_c8d62888142ad394c029f73c3890f808_Core()
			{
				if (__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available)
				{
					// Passes this provider object rather than its dictionary, so the SettingsCard
					// dictionary is still unbuilt at registration and is built only when
					// GetResourceDictionary is first called.
					global::Microsoft.UI.Xaml.Style.RegisterDefaultStyleForType(typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard), this, false);
				}
			}

			/// <summary>
			/// Interface entry point. It forwards to the lazy property, so the first call builds
			/// the dictionary.
			/// </summary>
			ResourceDictionary Uno.UI.IXamlResourceDictionaryProvider.GetResourceDictionary() { return SettingsCard_c8d62888142ad394c029f73c3890f808_ResourceDictionary; }

			private static NameScope __nameScope = new NameScope();
		}

		/// <summary>
		/// Lazily builds the SettingsExpander dictionary. It merges the SettingsCard dictionary and
		/// adds the expander's styles, its item styles, an item style selector, and styles for the
		/// inner Expander and header ToggleButton. Its default-style registration covers the
		/// SettingsExpander type only.
		/// </summary>
		internal sealed class ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1
			: Uno.UI.IXamlResourceDictionaryProvider
		{
			private static Uno.UI.IXamlResourceDictionaryProvider __that;
			private readonly Uno.UI.Xaml.XamlParseContext __ParseContext_;
			private ResourceDictionary _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary;

			internal static Uno.UI.IXamlResourceDictionaryProvider Instance
			{
				get { return __that ??= new ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1(); }
			}

			internal static Uno.UI.Xaml.XamlParseContext GetParseContext()
			{
				return ((ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1)Instance).__ParseContext_;
			}

			public ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1()
			{
				__ParseContext_ = global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.GlobalStaticResources.__ParseContext_;
			}

			/// <summary>
			/// Builds DefaultSettingsExpanderItemStyle, a SettingsCard style based on
			/// DefaultSettingsCardStyle. It restyles cards shown as expander items: a top-only
			/// border, a lower minimum height, item padding and square corners.
			/// </summary>
			object Get_10(object __ResourceOwner_1)
			{
				var s = new Style() { TargetType = typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard) };
				// SettingsExpanderItemBorderThickness is Thickness(0,1,0,0), a 1-unit line on the
				// top edge only, which replaces the card's 1-unit border on all sides.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderThicknessProperty }
						.ApplyThemeResourceUpdateValues("SettingsExpanderItemBorderThickness", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c0 =>
							{
								c0.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsExpanderItemBorderThickness", typeof(object), __ParseContext_);
							})
				);
				// A literal 52.0 overrides the 68.0 minimum height that the base style binds
				// through SettingsCardMinHeight.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinHeightProperty, Value = 52.0 }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.PaddingProperty }
						.ApplyThemeResourceUpdateValues("SettingsExpanderItemPadding", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c2 =>
							{
								c2.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsExpanderItemPadding", typeof(object), __ParseContext_);
							})
				);
				// CornerRadius 0 replaces ControlCornerRadius from the base style, giving items
				// square corners.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.CornerRadiusProperty, Value = new global::Microsoft.UI.Xaml.CornerRadius(0) }
				);
				// The base is DefaultSettingsCardStyle from the merged SettingsCard dictionary, so
				// item cards inherit every card setter not overridden above, including the
				// template.
				return s.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply( c4 =>
				{
					c4.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultSettingsCardStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
				}
				);
			}

			/// <summary>
			/// ClickableSettingsExpanderItemStyle changes only Padding and is based on the default
			/// item style, making the chain clickable item, then default item, then
			/// DefaultSettingsCardStyle. Item padding is (58,8,44,8) and clickable padding is
			/// (58,8,16,8), so only the right side differs: 16 instead of 44.
			/// </summary>
			object Get_11(object __ResourceOwner_1) => new Style() { TargetType = typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard), Setters = { new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.PaddingProperty }.ApplyThemeResourceUpdateValues("ClickableSettingsExpanderItemPadding", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(c5 => { c5.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ClickableSettingsExpanderItemPadding", typeof(object), __ParseContext_); }) } }.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply( c6 =>
			{
				c6.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultSettingsExpanderItemStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
			}
			);
			/// <summary>
			/// Builds the item style selector and fills its two style properties by key when it is
			/// built. This entry is not gated by a linker hint, unlike the two item styles it
			/// refers to.
			/// </summary>
			object Get_12(object __ResourceOwner_1) => new global::CommunityToolkit.WinUI.Controls.SettingsExpanderItemStyleSelector()
				.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(c7 =>
				{
					// Both styles are resolved once when the selector is built, so the selector
					// keeps references to those style objects rather than keys.
					c7.ClickableStyle = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ClickableSettingsExpanderItemStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
					c7.DefaultStyle = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultSettingsExpanderItemStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
				}
				);
			/// <summary>
			/// Implicit SettingsExpander style keyed by the type. It only sets BasedOn to
			/// DefaultSettingsExpanderStyle, which Get_14 builds.
			/// </summary>
			object Get_13(object __ResourceOwner_1) => new Style() { TargetType = typeof(global::CommunityToolkit.WinUI.Controls.SettingsExpander) }.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply( c8 =>
			{
				c8.BasedOn = (Microsoft.UI.Xaml.Style)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("DefaultSettingsExpanderStyle", typeof(global::Microsoft.UI.Xaml.Style), __ParseContext_);
			}
			);
			/// <summary>
			/// Builds DefaultSettingsExpanderStyle. It reuses the SettingsCard brush, border, size
			/// and font keys from the merged dictionary, adds expander-specific padding and the
			/// item style selector, and sets the expander's template.
			/// </summary>
			object Get_14(object __ResourceOwner_1)
			{
				var s = new Style() { TargetType = typeof(global::CommunityToolkit.WinUI.Controls.SettingsExpander) };
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardBackground", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c9 =>
							{
								c9.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardBackground", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.ForegroundProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardForeground", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c10 =>
							{
								c10.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardForeground", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderBrushProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardBorderBrush", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c11 =>
							{
								c11.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardBorderBrush", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderThicknessProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardBorderThickness", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c12 =>
							{
								c12.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardBorderThickness", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.CornerRadiusProperty }
						.ApplyThemeResourceUpdateValues("ControlCornerRadius", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c13 =>
							{
								c13.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ControlCornerRadius", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinHeightProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardMinHeight", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c14 =>
							{
								c14.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardMinHeight", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty }
						.ApplyThemeResourceUpdateValues("SettingsCardMinWidth", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c15 =>
							{
								c15.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsCardMinWidth", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.UIElement.IsTabStopProperty, Value = false }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.HorizontalAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Stretch }
				);
				// Content stretches across the expander, unlike the card's Right alignment in
				// DefaultSettingsCardStyle.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.HorizontalContentAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Stretch }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.VerticalAlignmentProperty, Value = global::Microsoft.UI.Xaml.VerticalAlignment.Center }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundSizingProperty, Value = global::Microsoft.UI.Xaml.Controls.BackgroundSizing.InnerBorderEdge }
				);
				// Header padding is Thickness(16,16,4,16), which matches the card's 16 on left,
				// top and bottom but uses only 4 on the right.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.PaddingProperty }
						.ApplyThemeResourceUpdateValues("SettingsExpanderHeaderPadding", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c21 =>
							{
								c21.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsExpanderHeaderPadding", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.FontFamilyProperty }
						.ApplyThemeResourceUpdateValues("ContentControlThemeFontFamily", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c22 =>
							{
								c22.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ContentControlThemeFontFamily", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.FontWeightProperty, Value = global::Microsoft.UI.Text.FontWeights.Normal }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.FontSizeProperty }
						.ApplyThemeResourceUpdateValues("ControlContentThemeFontSize", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c24 =>
							{
								c24.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ControlContentThemeFontSize", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add( new Setter() { Property = global::Microsoft.UI.Xaml.UIElement.UseSystemFocusVisualsProperty }.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(c25 => { c25.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("UseSystemFocusVisuals", typeof(object), __ParseContext_); }));
				// The item container style selector is resolved once by key, so every expander
				// using this style shares the single selector object built by Get_12.
				s.Setters.Add( new Setter() { Property = global::CommunityToolkit.WinUI.Controls.SettingsExpander.ItemContainerStyleSelectorProperty }.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(c26 => { c26.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("SettingsExpanderItemStyleSelector", typeof(object), __ParseContext_); }));
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.FocusVisualMarginProperty, Value = new global::Microsoft.UI.Xaml.Thickness(-3) }
				);
				// The template comes from the first SettingsExpander template builder class, with
				// the resource owner passed through.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.TemplateProperty, Value = global::Uno.UI.Helpers.MarkupHelper.CreateControlTemplate(__ResourceOwner_1, (__owner, __settings) => new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC0().Build(__owner, __settings)) }
				);
				return s;
			}

			/// <summary>
			/// Builds SettingsExpanderExpanderStyle for the platform Expander. It has no BasedOn
			/// and no template setter, so it sets only the listed properties over whatever default
			/// the Expander otherwise gets.
			/// </summary>
			object Get_15(object __ResourceOwner_1)
			{
				var s = new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.Expander) };
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundProperty }
						.ApplyThemeResourceUpdateValues("ExpanderContentBackground", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c30 =>
							{
								c30.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ExpanderContentBackground", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundSizingProperty, Value = global::Microsoft.UI.Xaml.Controls.BackgroundSizing.InnerBorderEdge }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinWidthProperty }
						.ApplyThemeResourceUpdateValues("FlyoutThemeMinWidth", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c32 =>
							{
								c32.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FlyoutThemeMinWidth", typeof(object), __ParseContext_);
							})
				);
				// MinHeight is resolved once from ExpanderMinHeight without
				// ApplyThemeResourceUpdateValues, so it is not refreshed on theme change, unlike
				// the neighbouring setters.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.MinHeightProperty }
						.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(c33 => { c33.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ExpanderMinHeight", typeof(object), __ParseContext_); })
				);
				// The border thickness and brush come from the platform's expander content keys,
				// not from the SettingsCard keys.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderThicknessProperty }
						.ApplyThemeResourceUpdateValues("ExpanderContentDownBorderThickness", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c34 =>
							{
								c34.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ExpanderContentDownBorderThickness", typeof(object), __ParseContext_);
							})
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BorderBrushProperty }
						.ApplyThemeResourceUpdateValues("ExpanderContentBorderBrush", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c35 =>
							{
								c35.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ExpanderContentBorderBrush", typeof(object), __ParseContext_);
							})
				);
				// Zero padding and Left horizontal alignment are literal values, so they do not
				// follow any resource key.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.PaddingProperty, Value = new global::Microsoft.UI.Xaml.Thickness(0) }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.HorizontalAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Left }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.FrameworkElement.VerticalAlignmentProperty, Value = global::Microsoft.UI.Xaml.VerticalAlignment.Center }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.CornerRadiusProperty }
						.ApplyThemeResourceUpdateValues("ControlCornerRadius", __ParseContext_, true, false).SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
							c39 =>
							{
								c39.Value = global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("ControlCornerRadius", typeof(object), __ParseContext_);
							})
				);
				return s;
			}

			/// <summary>
			/// Builds SettingsExpanderHeaderDownStyle for a ToggleButton. It sets zero padding,
			/// left-aligned content and an inner-edge background, and replaces the template; it has
			/// no BasedOn.
			/// </summary>
			object Get_16(object __ResourceOwner_1)
			{
				var s = new Style() { TargetType = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton) };
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.PaddingProperty, Value = new global::Microsoft.UI.Xaml.Thickness(0) }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.HorizontalContentAlignmentProperty, Value = global::Microsoft.UI.Xaml.HorizontalAlignment.Left }
				);
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.BackgroundSizingProperty, Value = global::Microsoft.UI.Xaml.Controls.BackgroundSizing.InnerBorderEdge }
				);
				// The template comes from the third SettingsExpander template builder class, which
				// is passed the same resource owner as the other template setters.
				s.Setters.Add(
					new Setter() { Property = global::Microsoft.UI.Xaml.Controls.Control.TemplateProperty, Value = global::Uno.UI.Helpers.MarkupHelper.CreateControlTemplate(__ResourceOwner_1, (__owner, __settings) => new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources._SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2().Build(__owner, __settings)) }
				);
				return s;
			}

			/// <summary>
			/// Builds the SettingsExpander dictionary once and caches it. The merged SettingsCard
			/// dictionary comes first, followed by literal constants, a converter instance and the
			/// deferred styles.
			/// </summary>
			internal ResourceDictionary SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary
			{
				get
				{
					if (_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary == null)
					{
						// The SettingsCard dictionary is fetched by its registered URI and merged,
						// so keys such as SettingsCardBackground and DefaultSettingsCardStyle
						// resolve from here. Each styled entry is keyed only when the linker hint
						// for its target type holds. SettingsExpanderItemStyleSelector is always
						// added.
						_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary = new ResourceDictionary() { IsParsing = true, MergedDictionaries = { Uno.UI.ResourceResolver.RetrieveDictionaryForSource(__baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808, "SettingsExpander/SettingsExpander.xaml"),  }, ["SettingsExpanderChevronToolTip"] = "Show all settings", ["SettingsExpanderHeaderPadding"] = new global::Microsoft.UI.Xaml.Thickness(16, 16, 4, 16), ["SettingsExpanderItemPadding"] = new global::Microsoft.UI.Xaml.Thickness(58, 8, 44, 8), ["SettingsExpanderItemBorderThickness"] = new global::Microsoft.UI.Xaml.Thickness(0, 1, 0, 0), ["ClickableSettingsExpanderItemPadding"] = new global::Microsoft.UI.Xaml.Thickness(58, 8, 16, 8), ["SettingsExpanderContentMinHeight"] = 16.0, ["SettingsExpanderChevronButtonWidth"] = 32.0, ["SettingsExpanderChevronButtonHeight"] = 32.0, ["CornerRadiusConverter"] = new global::CommunityToolkit.WinUI.Controls.CornerRadiusConverter(), [__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? "DefaultSettingsExpanderItemStyle" : null] = __LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_10) : null, [__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? "ClickableSettingsExpanderItemStyle" : null] = __LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsCard_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_11) : null, ["SettingsExpanderItemStyleSelector"] = new Uno.UI.Xaml.WeakResourceInitializer(this, Get_12), [__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsExpander_Available ? typeof(global::CommunityToolkit.WinUI.Controls.SettingsExpander) : null] = __LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsExpander_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_13) : null, [__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsExpander_Available ? "DefaultSettingsExpanderStyle" : null] = __LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsExpander_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_14) : null, [__LinkerHints.Is_Microsoft_UI_Xaml_Controls_Expander_Available ? "SettingsExpanderExpanderStyle" : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_Expander_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_15) : null, [__LinkerHints.Is_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_Available ? "SettingsExpanderHeaderDownStyle" : null] = __LinkerHints.Is_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_Available ? new Uno.UI.Xaml.WeakResourceInitializer(this, Get_16) : null, }; _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary.Source = new global::System.Uri("ms-resource:///Files/SettingsExpander/SettingsExpander.xaml");
						// CreationComplete follows the Source assignment on the line above, ending
						// the parsing phase once all keys are present.
						_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary.CreationComplete();
					}
					return _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary;
				}
			}

			/// <summary>
			/// Static entry point called from the outer forwarder. It casts Instance to the
			/// concrete class to reach the private registration method.
			/// </summary>
			public static void RegisterDefaultStyles_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1()
			{
				((ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1)Instance)
					.RegisterDefaultStyles_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_Core();
			}

			/// <summary>
			/// Registers this singleton as the default-style provider for SettingsExpander, only
			/// when the linker hint reports that type available. SettingsCard's default style is
			/// registered by the other singleton, not here.
			/// </summary>
			private void RegisterDefaultStyles_SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_Core()
			{
				if (__LinkerHints.Is_CommunityToolkit_WinUI_Controls_SettingsExpander_Available)
				{
					// Like the SettingsCard registration, this passes the provider object, so the
					// dictionary stays unbuilt until GetResourceDictionary is called.
					global::Microsoft.UI.Xaml.Style.RegisterDefaultStyleForType(typeof(global::CommunityToolkit.WinUI.Controls.SettingsExpander), this, false);
				}
			}

			/// <summary>
			/// Forwards to the lazy property, so the first call from the resolver builds and caches
			/// this dictionary.
			/// </summary>
			ResourceDictionary Uno.UI.IXamlResourceDictionaryProvider.GetResourceDictionary() { return SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_ResourceDictionary; }

			private static NameScope __nameScope = new NameScope();
		}
	}
}
