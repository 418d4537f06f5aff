/*
 * Builds the checked and indeterminate visual states of the expander's toggle button part and
 * registers the CommonStates group. Each method first records its object in the shared name scope
 * of nameScopeOwner and in a matching field on __that. CheckedPressed and CheckedDisabled then
 * pass a callback to SetVisualStateLazy that adds an AnimatedIcon.State setter for the chevron and
 * a storyboard of zero-time key frames bound to theme resources. Target elements come from the
 * subject fields of nameScopeOwner, and handler delegates are cached in fields of the scope. The
 * four indeterminate states and the group are only registered, with no setters or storyboard
 * attached here.
 */
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private sealed partial class ToggleButtonPartsScope
		{
			/// <summary>
			/// CheckedPressed sets the chevron's icon state to "PressedOn" and switches four
			/// brushes at once, each from its own resource key. These are the ContentPresenter
			/// foreground, the ExpandCollapseChevron foreground, and the ToggleButtonGrid border
			/// and background.
			/// </summary>
			internal void BuildCheckedPressedState(global::Microsoft.UI.Xaml.VisualState c164)
			{
				// Register the visual state to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("CheckedPressed", c164);
				// Assigned before the lazy callback is set up, so __that.CheckedPressed refers to
				// the same VisualState object whether or not its setters and storyboard have been
				// built yet.
				__that.CheckedPressed = c164;
				
				// Lazy Initialization of 'VisualState'
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(c164, () =>
				{
					global::Uno.UI.Helpers.MarkupHelper.SetXName(c164, "CheckedPressed");
					// The Setter targets the attached AnimatedIcon.State property through a
					// TargetPropertyPath built from the chevron object itself, so no name lookup
					// is needed. Like the storyboard, the setter takes effect when the state is
					// entered.
					c164.Setters.Add(new global::Microsoft.UI.Xaml.Setter { Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(nameScopeOwner._ExpandCollapseChevronSubject, "(Microsoft.UI.Xaml.Controls:AnimatedIcon.State)"), Value = "PressedOn"});
					// The storyboard gets four children. Each is an ObjectAnimationUsingKeyFrames
					// holding one DiscreteObjectKeyFrame.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard storyboard6 = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines30 = storyboard6.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames19 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames19 = objectAnimationUsingKeyFrames19.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame58 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					// A KeyTime of zero ticks with a discrete frame means the brush changes the
					// moment the state starts, with no fade.
					discreteObjectKeyFrame58.KeyTime = global::System.TimeSpan.FromTicks(0);
					// The handler is read from its field first. Only when it is null is a new
					// lambda built and stored in both the field and the local. Example: the first
					// run finds null and creates the delegate; a second run finds the stored
					// delegate, skips the branch and passes the same instance to XamlApply.
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler187 = checkedPressedContentForegroundKeyFrameHandler;
					if (xamlApplyHandler187 == null)
					{
						checkedPressedContentForegroundKeyFrameHandler = xamlApplyHandler187 = c166 =>
						{
							// The key frame is kept on __that as _component_27 before it gets its
							// name scope and resource. The other blocks use _component_28 through
							// _component_33 the same way, one field per frame.
							__that._component_27 = c166;
							// The name scope is set on the frame before ApplyResource runs, so the
							// frame carries the template's scope when its Value is resolved.
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_27, nameScopeOwner.__nameScope);
							// Value is not a fixed brush. It is bound to the key
							// ExpanderHeaderForegroundPressed, looked up through the
							// SettingsExpander dictionary's parse context and flagged as a theme
							// resource.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c166, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderForegroundPressed", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					// The key frame passes through XamlApply with its handler before it is added
					// to the animation's KeyFrames, so it already has its resource when it joins
					// the collection.
					frames19.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame58, xamlApplyHandler187));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler188 = checkedPressedContentForegroundAnimationHandler;
					if (xamlApplyHandler188 == null)
					{
						checkedPressedContentForegroundAnimationHandler = xamlApplyHandler188 = c167 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c167, "ContentPresenter");
							// The target is given both by name and by the element object held in
							// nameScopeOwner, and the property is given as the plain name
							// Foreground.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c167, nameScopeOwner._ContentPresenterSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c167, "Foreground");
						}
						;
					}
					// The animation is added to the storyboard only after its target handler has
					// been applied through XamlApply.
					timelines30.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames19, xamlApplyHandler188));
					// Each block reads storyboard6.Children into a new local. All of them refer to
					// the same storyboard's collection, so the order of the Add calls is the order
					// of the children.
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines31 = storyboard6.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames20 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames20 = objectAnimationUsingKeyFrames20.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame59 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					discreteObjectKeyFrame59.KeyTime = global::System.TimeSpan.FromTicks(0);
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler189 = checkedPressedChevronForegroundKeyFrameHandler;
					if (xamlApplyHandler189 == null)
					{
						checkedPressedChevronForegroundKeyFrameHandler = xamlApplyHandler189 = c168 =>
						{
							__that._component_28 = c168;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_28, nameScopeOwner.__nameScope);
							// The chevron uses its own key, ExpanderChevronPressedForeground,
							// rather than the key used for the content foreground.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c168, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronPressedForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					frames20.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame59, xamlApplyHandler189));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler190 = checkedPressedChevronForegroundAnimationHandler;
					if (xamlApplyHandler190 == null)
					{
						checkedPressedChevronForegroundAnimationHandler = xamlApplyHandler190 = c169 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c169, "ExpandCollapseChevron");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c169, nameScopeOwner._ExpandCollapseChevronSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c169, "Foreground");
						}
						;
					}
					timelines31.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames20, xamlApplyHandler190));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines32 = storyboard6.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames21 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames21 = objectAnimationUsingKeyFrames21.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame60 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					discreteObjectKeyFrame60.KeyTime = global::System.TimeSpan.FromTicks(0);
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler191 = checkedPressedGridBorderBrushKeyFrameHandler;
					if (xamlApplyHandler191 == null)
					{
						checkedPressedGridBorderBrushKeyFrameHandler = xamlApplyHandler191 = c170 =>
						{
							__that._component_29 = c170;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_29, nameScopeOwner.__nameScope);
							// The grid's border and background are bound to SettingsCard keys,
							// while the two foregrounds use Expander keys.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c170, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBorderBrushPressed", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					frames21.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame60, xamlApplyHandler191));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler192 = checkedPressedGridBorderBrushAnimationHandler;
					if (xamlApplyHandler192 == null)
					{
						checkedPressedGridBorderBrushAnimationHandler = xamlApplyHandler192 = c171 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c171, "ToggleButtonGrid");
							// The border and background animations both target the same
							// ToggleButtonGrid object but different properties, so they do not
							// overwrite each other.
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c171, nameScopeOwner._ToggleButtonGridSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c171, "BorderBrush");
						}
						;
					}
					timelines32.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames21, xamlApplyHandler192));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines33 = storyboard6.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames22 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames22 = objectAnimationUsingKeyFrames22.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame61 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					discreteObjectKeyFrame61.KeyTime = global::System.TimeSpan.FromTicks(0);
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler193 = checkedPressedGridBackgroundKeyFrameHandler;
					if (xamlApplyHandler193 == null)
					{
						checkedPressedGridBackgroundKeyFrameHandler = xamlApplyHandler193 = c172 =>
						{
							__that._component_30 = c172;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_30, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c172, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBackgroundPressed", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					frames22.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame61, xamlApplyHandler193));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler194 = checkedPressedGridBackgroundAnimationHandler;
					if (xamlApplyHandler194 == null)
					{
						checkedPressedGridBackgroundAnimationHandler = xamlApplyHandler194 = c173 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c173, "ToggleButtonGrid");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c173, nameScopeOwner._ToggleButtonGridSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c173, "Background");
						}
						;
					}
					timelines33.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames22, xamlApplyHandler194));
					// The storyboard is attached last, once all four animations are in its
					// Children.
					c164.Storyboard = storyboard6;
				}
				);
			}
			/// <summary>
			/// CheckedDisabled sets the chevron icon state to "NormalOn" and animates three
			/// brushes. The content and chevron foregrounds both take
			/// ExpanderHeaderDisabledForeground, and the grid border takes
			/// SettingsCardBorderBrushDisabled. This storyboard has no Background animation.
			/// </summary>
			internal void BuildCheckedDisabledState(global::Microsoft.UI.Xaml.VisualState c174)
			{
				// Register the visual state to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("CheckedDisabled", c174);
				__that.CheckedDisabled = c174;
				
				// Lazy Initialization of 'VisualState'
				global::Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(c174, () =>
				{
					// The x:Name is set on the state object when the callback runs, in addition to
					// the name-scope registration made on the call.
					global::Uno.UI.Helpers.MarkupHelper.SetXName(c174, "CheckedDisabled");
					c174.Setters.Add(new global::Microsoft.UI.Xaml.Setter { Target = new global::Microsoft.UI.Xaml.TargetPropertyPath(nameScopeOwner._ExpandCollapseChevronSubject, "(Microsoft.UI.Xaml.Controls:AnimatedIcon.State)"), Value = "NormalOn"});
					// The same per-animation pattern as CheckedPressed is used, with its own
					// storyboard and its own handler fields.
					global::Microsoft.UI.Xaml.Media.Animation.Storyboard storyboard7 = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard();
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines34 = storyboard7.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames23 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames23 = objectAnimationUsingKeyFrames23.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame62 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					discreteObjectKeyFrame62.KeyTime = global::System.TimeSpan.FromTicks(0);
					// Handler fields are separate for each state and part, so the CheckedDisabled
					// handlers never reuse the CheckedPressed delegates even where target and
					// property match.
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler195 = checkedDisabledContentForegroundKeyFrameHandler;
					if (xamlApplyHandler195 == null)
					{
						checkedDisabledContentForegroundKeyFrameHandler = xamlApplyHandler195 = c176 =>
						{
							// _component_31 through _component_33 hold this state's three key
							// frames on __that.
							__that._component_31 = c176;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_31, nameScopeOwner.__nameScope);
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c176, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderDisabledForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					frames23.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame62, xamlApplyHandler195));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler196 = checkedDisabledContentForegroundAnimationHandler;
					if (xamlApplyHandler196 == null)
					{
						checkedDisabledContentForegroundAnimationHandler = xamlApplyHandler196 = c177 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c177, "ContentPresenter");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c177, nameScopeOwner._ContentPresenterSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c177, "Foreground");
						}
						;
					}
					// Added as the first child, so the content foreground animation comes before
					// the chevron animation in the storyboard.
					timelines34.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames23, xamlApplyHandler196));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines35 = storyboard7.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames24 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames24 = objectAnimationUsingKeyFrames24.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame63 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					discreteObjectKeyFrame63.KeyTime = global::System.TimeSpan.FromTicks(0);
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler197 = checkedDisabledChevronForegroundKeyFrameHandler;
					if (xamlApplyHandler197 == null)
					{
						checkedDisabledChevronForegroundKeyFrameHandler = xamlApplyHandler197 = c178 =>
						{
							__that._component_32 = c178;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_32, nameScopeOwner.__nameScope);
							// The chevron takes the same key as the content foreground, so both
							// resolve to one disabled value.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c178, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderDisabledForeground", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					frames24.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame63, xamlApplyHandler197));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler198 = checkedDisabledChevronForegroundAnimationHandler;
					if (xamlApplyHandler198 == null)
					{
						checkedDisabledChevronForegroundAnimationHandler = xamlApplyHandler198 = c179 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c179, "ExpandCollapseChevron");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c179, nameScopeOwner._ExpandCollapseChevronSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c179, "Foreground");
						}
						;
					}
					timelines35.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames24, xamlApplyHandler198));
					global::Microsoft.UI.Xaml.Media.Animation.TimelineCollection timelines36 = storyboard7.Children;
					global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames25 = new global::Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames();
					global::Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrameCollection frames25 = objectAnimationUsingKeyFrames25.KeyFrames;
					global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame discreteObjectKeyFrame64 = new global::Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame();
					discreteObjectKeyFrame64.KeyTime = global::System.TimeSpan.FromTicks(0);
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13 xamlApplyHandler199 = checkedDisabledGridBorderBrushKeyFrameHandler;
					if (xamlApplyHandler199 == null)
					{
						checkedDisabledGridBorderBrushKeyFrameHandler = xamlApplyHandler199 = c180 =>
						{
							__that._component_33 = c180;
							global::Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_33, nameScopeOwner.__nameScope);
							// The border key for this state is SettingsCardBorderBrushDisabled,
							// the disabled counterpart of the key used in CheckedPressed.
							global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(c180, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "SettingsCardBorderBrushDisabled", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
						}
						;
					}
					frames25.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(discreteObjectKeyFrame64, xamlApplyHandler199));
					global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14 xamlApplyHandler200 = checkedDisabledGridBorderBrushAnimationHandler;
					if (xamlApplyHandler200 == null)
					{
						checkedDisabledGridBorderBrushAnimationHandler = xamlApplyHandler200 = c181 =>
						{
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(c181, "ToggleButtonGrid");
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(c181, nameScopeOwner._ToggleButtonGridSubject);
							global::Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(c181, "BorderBrush");
						}
						;
					}
					timelines36.Add(global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(objectAnimationUsingKeyFrames25, xamlApplyHandler200));
					// Attached once its three children are in place.
					c174.Storyboard = storyboard7;
				}
				);
			}
			/// <summary>
			/// Indeterminate is only named in the scope and stored on __that. No lazy callback is
			/// attached, so this code gives it no setters or storyboard.
			/// </summary>
			internal void RegisterIndeterminateState(global::Microsoft.UI.Xaml.VisualState c182)
			{
				// Register the visual state to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("Indeterminate", c182);
				__that.Indeterminate = c182;
			}
			/// <summary>
			/// IndeterminatePointerOver is handled the same way: registered and stored only.
			/// </summary>
			internal void RegisterIndeterminatePointerOverState(global::Microsoft.UI.Xaml.VisualState c183)
			{
				// Register the visual state to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("IndeterminatePointerOver", c183);
				__that.IndeterminatePointerOver = c183;
			}
			/// <summary>
			/// IndeterminatePressed is registered and stored, with nothing built for it here.
			/// </summary>
			internal void RegisterIndeterminatePressedState(global::Microsoft.UI.Xaml.VisualState c184)
			{
				// Register the visual state to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("IndeterminatePressed", c184);
				__that.IndeterminatePressed = c184;
			}
			/// <summary>
			/// IndeterminateDisabled is registered and stored, with no setters or storyboard added
			/// here.
			/// </summary>
			internal void RegisterIndeterminateDisabledState(global::Microsoft.UI.Xaml.VisualState c185)
			{
				// Register the visual state to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("IndeterminateDisabled", c185);
				__that.IndeterminateDisabled = c185;
			}
			/// <summary>
			/// Registers the VisualStateGroup c186 under the name CommonStates and stores it as
			/// __that.CommonStates. No states are added to the group in this code.
			/// </summary>
			internal void RegisterCommonStates(global::Microsoft.UI.Xaml.VisualStateGroup c186)
			{
				// Register the visual state group to the name scope if it has a name.
				nameScopeOwner.__nameScope.RegisterName("CommonStates", c186);
				__that.CommonStates = c186;
			}
		}
	}
}
