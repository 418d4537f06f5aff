/*
 * Builds the Checked visual state of the expander's toggle button. The state is registered under
 * "Checked" right away, while its one setter and four-animation storyboard are built inside a
 * delegate handed to MarkupHelper.SetVisualStateLazy. The setter switches the chevron
 * AnimatedIcon's State to "NormalOn". Each animation is a single discrete key frame at time zero
 * that reads a brush from a resource key into the Foreground, BorderBrush or Background of
 * ContentPresenter, ExpandCollapseChevron or ExpandCollapseChevronBorder. Targets are reached
 * through ElementNameSubject fields on nameScopeOwner, and every key-frame and animation delegate
 * is cached in a ToggleButtonPartsScope field on first build.
 */
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC2
	{
		private sealed partial class ToggleButtonPartsScope
		{
			/// <summary>
			/// Requires both __that and nameScopeOwner to be set on this scope first;
			/// nameScopeOwner is dereferenced on the first line, so a null throws before anything
			/// is registered.
			/// </summary>
			internal void BuildCheckedState(Microsoft.UI.Xaml.VisualState visualState)
			{
				// Registration happens here, outside the delegate, so the state can be found by
				// name even before its setters and storyboard exist.
				nameScopeOwner.__nameScope.RegisterName("Checked", visualState);
				__that.Checked = visualState;
				// Everything in this lambda is passed as a delegate rather than run inline. It
				// captures this scope, so the cached handler fields and subjects it reads are the
				// ones present when it actually runs.
				Uno.UI.Helpers.MarkupHelper.SetVisualStateLazy(visualState, () =>
				{
					#region Name
					// Sets x:Name on the state object itself, separately from the name-scope
					// registration above.
					global::Uno.UI.Helpers.MarkupHelper.SetXName(visualState, "Checked");
					#endregion

					#region Setters
					// Targets the attached AnimatedIcon.State property on the chevron through its
					// subject; "NormalOn" pairs with the "NormalOff" that
					// ApplyExpandCollapseChevron assigns as the starting value.
					visualState.Setters.Add(new Microsoft.UI.Xaml.Setter
					{
						Target = new Microsoft.UI.Xaml.TargetPropertyPath(nameScopeOwner._ExpandCollapseChevronSubject, "(Microsoft.UI.Xaml.Controls:AnimatedIcon.State)"),
						Value = ("NormalOn")
					});
					#endregion

					#region Storyboard
					// The four animations each write a different element and property pair, so
					// none overrides another and their order in Children does not change the
					// result.
					visualState.Storyboard = new Microsoft.UI.Xaml.Media.Animation.Storyboard
					{
						Children =
						{
							new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
							{
								KeyFrames =
								{
									new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
									{
										// A zero-tick KeyTime on a discrete frame applies the
										// value as soon as the state starts, with no
										// interpolation. The handler below is created on the first
										// build and stored in
										// checkedContentForegroundKeyFrameHandler, and later
										// builds reuse that delegate.
										KeyTime = global::System.TimeSpan.FromTicks(0),
									}
									.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
										checkedContentForegroundKeyFrameHandler ?? (checkedContentForegroundKeyFrameHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(
											(keyFrame) =>
											{
												// The key frame is kept as _component_19 and given
												// the owner's name scope, because it is not
												// registered by name itself; the next three
												// animations do the same with _component_20 to
												// _component_22.
												__that._component_19 = keyFrame;
												Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_19, nameScopeOwner.__nameScope);
												// ExpanderHeaderForeground takes over from the
												// templated-parent Foreground binding that
												// ApplyContentPresenter sets, for as long as this
												// state is active.
												Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderHeaderForeground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
											}
										))
									)
								}
							}
							.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								checkedContentForegroundAnimationHandler ?? (checkedContentForegroundAnimationHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(
									(animation) =>
									{
										// Targeted both by the name "ContentPresenter", which
										// ApplyContentPresenter registers, and by
										// _ContentPresenterSubject.
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ContentPresenter");
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ContentPresenterSubject);
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
									}
								))
							),
							new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
							{
								KeyFrames =
								{
									new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
									{
										KeyTime = global::System.TimeSpan.FromTicks(0),
									}
									.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
										checkedChevronForegroundKeyFrameHandler ?? (checkedChevronForegroundKeyFrameHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(
											(keyFrame) =>
											{
												__that._component_20 = keyFrame;
												Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_20, nameScopeOwner.__nameScope);
												Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronForeground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
											}
										))
									)
								}
							}
							.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								checkedChevronForegroundAnimationHandler ?? (checkedChevronForegroundAnimationHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(
									(animation) =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ExpandCollapseChevron");
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronSubject);
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Foreground");
									}
								))
							),
							new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
							{
								KeyFrames =
								{
									new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
									{
										KeyTime = global::System.TimeSpan.FromTicks(0),
									}
									.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
										checkedChevronBorderBorderBrushKeyFrameHandler ?? (checkedChevronBorderBorderBrushKeyFrameHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(
											(keyFrame) =>
											{
												__that._component_21 = keyFrame;
												Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_21, nameScopeOwner.__nameScope);
												// Uses the same resource key that
												// ApplyExpandCollapseChevronBorder applies as the
												// border's base BorderBrush.
												Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronBorderBrush", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
											}
										))
									)
								}
							}
							.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								checkedChevronBorderBorderBrushAnimationHandler ?? (checkedChevronBorderBorderBrushAnimationHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(
									(animation) =>
									{
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ExpandCollapseChevronBorder");
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronBorderSubject);
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "BorderBrush");
									}
								))
							),
							new Microsoft.UI.Xaml.Media.Animation.ObjectAnimationUsingKeyFrames
							{
								KeyFrames =
								{
									new Microsoft.UI.Xaml.Media.Animation.DiscreteObjectKeyFrame
									{
										KeyTime = global::System.TimeSpan.FromTicks(0),
									}
									.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
										checkedChevronBorderBackgroundKeyFrameHandler ?? (checkedChevronBorderBackgroundKeyFrameHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler13(
											(keyFrame) =>
											{
												__that._component_22 = keyFrame;
												Microsoft.UI.Xaml.NameScope.SetNameScope(__that._component_22, nameScopeOwner.__nameScope);
												Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(keyFrame, Microsoft.UI.Xaml.Media.Animation.ObjectKeyFrame.ValueProperty, "ExpanderChevronBackground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsExpander_88de5d8806c0c3ac070248304c96b3f1.GetParseContext());
											}
										))
									)
								}
							}
							.SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_XamlApply(
								checkedChevronBorderBackgroundAnimationHandler ?? (checkedChevronBorderBackgroundAnimationHandler = new SettingsExpander_88de5d8806c0c3ac070248304c96b3f1XamlApplyExtensions.XamlApplyHandler14(
									(animation) =>
									{
										// Same element as the previous animation but the
										// Background property, so the two do not conflict.
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetName(animation, "ExpandCollapseChevronBorder");
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTarget(animation, nameScopeOwner._ExpandCollapseChevronBorderSubject);
										Microsoft.UI.Xaml.Media.Animation.Storyboard.SetTargetProperty(animation, "Background");
									}
								))
							),
						}
					};
					#endregion
				});
			}
		}
	}
}
