/*
 * Lets resource-building code set up an object inside an expression. Each overload passes the
 * instance to a handler and then returns that same instance, so a call like
 * KeyFrames.Add(…_XamlApply(frame, handler)) adds a frame the handler has already configured. Each
 * of the two classes serves its own resource file and nests its own delegate types, so handlers
 * with the same name in both never clash. The instance's static type picks the overload, and with
 * it the delegate type the handler must match.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns;

/// <summary>Apply helpers of the SettingsCard resource file: run a handler on an instance and return it.</summary>
internal static class SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions
{
	/// <summary>
	/// Each delegate takes the instance and returns nothing, so a handler works only by changing
	/// that instance. The Disabled visual-state builder does this when it registers a key frame in
	/// the name scope, applies theme resources to it or sets storyboard targets.
	/// </summary>
	public delegate void XamlApplyHandler0(Style instance);
	public delegate void XamlApplyHandler1(Setter instance);
	public delegate void XamlApplyHandler2(ResourceDictionary instance);
	public delegate void XamlApplyHandler3(DoubleAnimation instance);
	public delegate void XamlApplyHandler5(ContentPresenter instance);
	public delegate void XamlApplyHandler10(DiscreteObjectKeyFrame instance);
	public delegate void XamlApplyHandler11(ObjectAnimationUsingKeyFrames instance);
	public delegate void XamlApplyHandler21(SplineDoubleKeyFrame instance);
	public delegate void XamlApplyHandler22(DoubleAnimationUsingKeyFrames instance);
	public delegate void XamlApplyHandler23(LinearColorKeyFrame instance);
	public delegate void XamlApplyHandler24(ColorAnimationUsingKeyFrames instance);
	public delegate void XamlApplyHandler26(LinearDoubleKeyFrame instance);

	/// <summary>
	/// The handler runs before the return, so the caller receives the instance only after the
	/// handler's changes. A null handler throws NullReferenceException at the call, while a null
	/// instance is passed to the handler and returned as null. The shown callers cache a handler in
	/// a field and reuse it each time the state is built, so one handler can run on many instances.
	/// </summary>
	public static Style SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this Style instance, XamlApplyHandler0 handler) { handler(instance); return instance; }
	public static Setter SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this Setter instance, XamlApplyHandler1 handler) { handler(instance); return instance; }
	public static ResourceDictionary SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this ResourceDictionary instance, XamlApplyHandler2 handler) { handler(instance); return instance; }
	public static DoubleAnimation SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this DoubleAnimation instance, XamlApplyHandler3 handler) { handler(instance); return instance; }
	public static ContentPresenter SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this ContentPresenter instance, XamlApplyHandler5 handler) { handler(instance); return instance; }
	public static DiscreteObjectKeyFrame SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this DiscreteObjectKeyFrame instance, XamlApplyHandler10 handler) { handler(instance); return instance; }
	public static ObjectAnimationUsingKeyFrames SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this ObjectAnimationUsingKeyFrames instance, XamlApplyHandler11 handler) { handler(instance); return instance; }
	public static SplineDoubleKeyFrame SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this SplineDoubleKeyFrame instance, XamlApplyHandler21 handler) { handler(instance); return instance; }
	/// <summary>
	/// In the Disabled state, the handler sets the target name, target object and target property
	/// before storyboard.Children.Add receives the animation. The storyboard therefore never holds
	/// an animation without its target.
	/// </summary>
	public static DoubleAnimationUsingKeyFrames SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this DoubleAnimationUsingKeyFrames instance, XamlApplyHandler22 handler) { handler(instance); return instance; }
	public static LinearColorKeyFrame SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this LinearColorKeyFrame instance, XamlApplyHandler23 handler) { handler(instance); return instance; }
	public static ColorAnimationUsingKeyFrames SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this ColorAnimationUsingKeyFrames instance, XamlApplyHandler24 handler) { handler(instance); return instance; }
	public static LinearDoubleKeyFrame SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(this LinearDoubleKeyFrame instance, XamlApplyHandler26 handler) { handler(instance); return instance; }
}

/// <summary>Apply helpers of the SettingsExpander resource file: run a handler on an instance and return it.</summary>
internal static class SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions
{
	/// <summary>
	/// Same pattern for the SettingsExpander resources, adding types such as
	/// SettingsExpanderItemStyleSelector, Grid, VisualState, VisualStateGroup and the icon sources.
	/// These delegates are distinct types from the SettingsCard ones despite their matching names.
	/// </summary>
	public delegate void XamlApplyHandler0(Style instance);
	public delegate void XamlApplyHandler1(Setter instance);
	public delegate void XamlApplyHandler2(ResourceDictionary instance);
	public delegate void XamlApplyHandler3(SettingsExpanderItemStyleSelector instance);
	public delegate void XamlApplyHandler5(ContentPresenter instance);
	public delegate void XamlApplyHandler8(Grid instance);
	public delegate void XamlApplyHandler12(VisualState instance);
	public delegate void XamlApplyHandler13(DiscreteObjectKeyFrame instance);
	public delegate void XamlApplyHandler14(ObjectAnimationUsingKeyFrames instance);
	public delegate void XamlApplyHandler18(VisualStateGroup instance);
	public delegate void XamlApplyHandler20(FontIconSource instance);
	public delegate void XamlApplyHandler21(AnimatedIcon instance);
	public delegate void XamlApplyHandler22(ContentControl instance);

	/// <summary>
	/// The return type equals the instance type, so the call can stand wherever that type is
	/// expected without a cast. Putting the file key in the method name keeps extension-style calls
	/// on a type both classes cover, such as Style, from becoming ambiguous when both classes are
	/// in scope.
	/// </summary>
	public static Style SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this Style instance, XamlApplyHandler0 handler) { handler(instance); return instance; }
	public static Setter SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this Setter instance, XamlApplyHandler1 handler) { handler(instance); return instance; }
	public static ResourceDictionary SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this ResourceDictionary instance, XamlApplyHandler2 handler) { handler(instance); return instance; }
	public static SettingsExpanderItemStyleSelector SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this SettingsExpanderItemStyleSelector instance, XamlApplyHandler3 handler) { handler(instance); return instance; }
	public static ContentPresenter SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this ContentPresenter instance, XamlApplyHandler5 handler) { handler(instance); return instance; }
	public static Grid SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this Grid instance, XamlApplyHandler8 handler) { handler(instance); return instance; }
	public static VisualState SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this VisualState instance, XamlApplyHandler12 handler) { handler(instance); return instance; }
	public static DiscreteObjectKeyFrame SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this DiscreteObjectKeyFrame instance, XamlApplyHandler13 handler) { handler(instance); return instance; }
	public static ObjectAnimationUsingKeyFrames SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this ObjectAnimationUsingKeyFrames instance, XamlApplyHandler14 handler) { handler(instance); return instance; }
	public static VisualStateGroup SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this VisualStateGroup instance, XamlApplyHandler18 handler) { handler(instance); return instance; }
	public static FontIconSource SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this FontIconSource instance, XamlApplyHandler20 handler) { handler(instance); return instance; }
	public static AnimatedIcon SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this AnimatedIcon instance, XamlApplyHandler21 handler) { handler(instance); return instance; }
	public static ContentControl SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(this ContentControl instance, XamlApplyHandler22 handler) { handler(instance); return instance; }
}
