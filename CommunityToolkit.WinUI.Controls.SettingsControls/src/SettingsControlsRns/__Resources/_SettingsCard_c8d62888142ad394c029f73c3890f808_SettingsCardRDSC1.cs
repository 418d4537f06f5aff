/*
 * Builds the Normal visual state of a toggle switch part inside a SettingsCard resource scope. The
 * state is named and stored as soon as the method is called, but its storyboard is assembled only
 * inside the callback handed to SetVisualStateLazy. That storyboard gets seven zero-time key
 * frames for brush-valued properties, each bound to a theme resource by key, and four eased size
 * key frames whose curve and duration come from resources. CreateObjectAnimation and
 * CreateSizeAnimation build the animation shells, per-part handlers fill in value and target, and
 * ApplyThemeValue or ApplyAnimationTiming attach the resources. Handlers are cached in fields of
 * the scope, and each key frame is also kept on __that.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media.Animation;
using Uno.UI;
using Uno.UI.Helpers;
namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources;
internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
{
    private sealed partial class ToggleSwitchPartsScope
    {
        /// <summary>
        /// The work happens in two phases. Registering "Normal" in the shared name scope and
        /// assigning __that.Normal happen on the call itself, so the state can be found by name
        /// before it is built. Everything inside the lambda is deferred until that callback runs.
        /// </summary>
        internal void BuildNormalState(VisualState normalState)
        {
            nameScopeOwner.__nameScope.RegisterName("Normal", normalState);
            __that.Normal = normalState;
            MarkupHelper.SetVisualStateLazy(normalState, () =>
            {
                global::Uno.UI.Helpers.MarkupHelper.SetXName(normalState, "Normal");
                // A new storyboard is created each time the callback runs. It is attached to the
                // state only at the end, after all eleven children have been added.
                var storyboard = new Storyboard();

                // Each ??= keeps the first delegate in a field of the scope, so a later run of the
                // callback reuses it instead of allocating a new closure. The delegates capture
                // this scope, so they act on its nameScopeOwner and __that.
                storyboard.Children.Add(CreateObjectAnimation(
                    normalOuterBorderStrokeKeyFrameHandler ??= keyFrame =>
                    {
                        // Each key frame handler saves its frame in a numbered __that field before
                        // resolving the value: _component_6 here, then _component_8 through
                        // _component_17 for the later frames.
                        __that._component_6 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchStrokeOff");
                    },
                    normalOuterBorderStrokeAnimationHandler ??= animation =>
                    {
                        // The target is given both as the name OuterBorder and as the element
                        // object held by nameScopeOwner, so the animation carries a direct
                        // reference as well as the name.
                        Storyboard.SetTargetName(animation, "OuterBorder");
                        Storyboard.SetTarget(animation, nameScopeOwner._OuterBorderSubject);
                        Storyboard.SetTargetProperty(animation, "Stroke");
                    }));

                storyboard.Children.Add(CreateObjectAnimation(
                    normalOuterBorderFillKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_8 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchFillOff");
                    },
                    normalOuterBorderFillAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "OuterBorder");
                        Storyboard.SetTarget(animation, nameScopeOwner._OuterBorderSubject);
                        Storyboard.SetTargetProperty(animation, "Fill");
                    }));

                storyboard.Children.Add(CreateObjectAnimation(
                    normalKnobOffFillKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_9 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchKnobFillOff");
                    },
                    normalKnobOffFillAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobOff");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
                        Storyboard.SetTargetProperty(animation, "Fill");
                    }));

                // SwitchKnobOn is animated through Background, while SwitchKnobOff and
                // SwitchKnobBounds use Fill.
                storyboard.Children.Add(CreateObjectAnimation(
                    normalKnobOnBackgroundKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_10 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchKnobFillOn");
                    },
                    normalKnobOnBackgroundAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobOn");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
                        Storyboard.SetTargetProperty(animation, "Background");
                    }));

                storyboard.Children.Add(CreateObjectAnimation(
                    normalKnobBoundsFillKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_11 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchFillOn");
                    },
                    normalKnobBoundsFillAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobBounds");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobBoundsSubject);
                        Storyboard.SetTargetProperty(animation, "Fill");
                    }));

                storyboard.Children.Add(CreateObjectAnimation(
                    normalKnobBoundsStrokeKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_12 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchStrokeOn");
                    },
                    normalKnobBoundsStrokeAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobBounds");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobBoundsSubject);
                        Storyboard.SetTargetProperty(animation, "Stroke");
                    }));

                storyboard.Children.Add(CreateObjectAnimation(
                    normalSwitchAreaBackgroundKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_13 = keyFrame;
                        ApplyThemeValue(keyFrame, "ToggleSwitchContainerBackground");
                    },
                    normalSwitchAreaBackgroundAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchAreaGrid");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchAreaGridSubject);
                        Storyboard.SetTargetProperty(animation, "Background");
                    }));

                // The four size animations differ only in target element and property. Each ends
                // at the value 12 set in CreateSizeAnimation, following the resource spline over
                // the resource key time.
                storyboard.Children.Add(CreateSizeAnimation(
                    normalKnobOnWidthKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_14 = keyFrame;
                        ApplyAnimationTiming(keyFrame);
                    },
                    normalKnobOnWidthAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobOn");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
                        Storyboard.SetTargetProperty(animation, "Width");
                    }));

                storyboard.Children.Add(CreateSizeAnimation(
                    normalKnobOnHeightKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_15 = keyFrame;
                        ApplyAnimationTiming(keyFrame);
                    },
                    normalKnobOnHeightAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobOn");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOnSubject);
                        Storyboard.SetTargetProperty(animation, "Height");
                    }));

                storyboard.Children.Add(CreateSizeAnimation(
                    normalKnobOffWidthKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_16 = keyFrame;
                        ApplyAnimationTiming(keyFrame);
                    },
                    normalKnobOffWidthAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobOff");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
                        Storyboard.SetTargetProperty(animation, "Width");
                    }));

                storyboard.Children.Add(CreateSizeAnimation(
                    normalKnobOffHeightKeyFrameHandler ??= keyFrame =>
                    {
                        __that._component_17 = keyFrame;
                        ApplyAnimationTiming(keyFrame);
                    },
                    normalKnobOffHeightAnimationHandler ??= animation =>
                    {
                        Storyboard.SetTargetName(animation, "SwitchKnobOff");
                        Storyboard.SetTarget(animation, nameScopeOwner._SwitchKnobOffSubject);
                        Storyboard.SetTargetProperty(animation, "Height");
                    }));

                normalState.Storyboard = storyboard;
            });
        }

        /// <summary>
        /// Wraps one DiscreteObjectKeyFrame at KeyTime zero in an ObjectAnimationUsingKeyFrames, so
        /// the target property switches to the resolved value as soon as the storyboard starts. The
        /// key frame goes through XamlApply with its handler before it is added. The animation goes
        /// through XamlApply with its handler after the frame is in place, and that result is what
        /// the caller adds to the storyboard.
        /// </summary>
        private static ObjectAnimationUsingKeyFrames CreateObjectAnimation(
            SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler10 applyKeyFrame,
            SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler11 applyAnimation)
        {
            var animation = new ObjectAnimationUsingKeyFrames();
            var keyFrame = new DiscreteObjectKeyFrame();
            keyFrame.KeyTime = TimeSpan.FromTicks(0L);
            animation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(keyFrame, applyKeyFrame));
            return SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(animation, applyAnimation);
        }

        /// <summary>
        /// Builds a one-frame DoubleAnimationUsingKeyFrames whose SplineDoubleKeyFrame targets 12.
        /// KeyTime and KeySpline are left to the handler, which in BuildNormalState sets them
        /// through ApplyAnimationTiming.
        /// </summary>
        private static DoubleAnimationUsingKeyFrames CreateSizeAnimation(
            SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler21 applyKeyFrame,
            SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler22 applyAnimation)
        {
            // In WinUI, Width and Height animations are dependent animations and do not run unless
            // EnableDependentAnimation is true.
            var animation = new DoubleAnimationUsingKeyFrames { EnableDependentAnimation = true };
            var keyFrame = new SplineDoubleKeyFrame();
            keyFrame.Value = 12d;
            animation.KeyFrames.Add(SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(keyFrame, applyKeyFrame));
            return SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(animation, applyAnimation);
        }

        /// <summary>
        /// Gives the key frame the template's name scope, then binds its Value to the resource
        /// named by resourceKey. The lookup uses the SettingsCard dictionary's parse context, with
        /// the theme-resource flag on and hot-reload support off.
        /// </summary>
        private void ApplyThemeValue(DiscreteObjectKeyFrame keyFrame, string resourceKey)
        {
            NameScope.SetNameScope(keyFrame, nameScopeOwner.__nameScope);
            ResourceResolverSingleton.Instance.ApplyResource(keyFrame, ObjectKeyFrame.ValueProperty, resourceKey, true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
        }

        /// <summary>
        /// Binds KeySpline and KeyTime to resources with the theme-resource flag off, unlike the
        /// brush values. Example: a knob that is, say, 16 wide when Normal is entered shrinks to 12
        /// along the ControlFastOutSlowInKeySpline curve by the key time that
        /// ControlFasterAnimationDuration resolves to.
        /// </summary>
        private void ApplyAnimationTiming(SplineDoubleKeyFrame keyFrame)
        {
            NameScope.SetNameScope(keyFrame, nameScopeOwner.__nameScope);
            ResourceResolverSingleton.Instance.ApplyResource(keyFrame, SplineDoubleKeyFrame.KeySplineProperty, "ControlFastOutSlowInKeySpline", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
            ResourceResolverSingleton.Instance.ApplyResource(keyFrame, DoubleKeyFrame.KeyTimeProperty, "ControlFasterAnimationDuration", false, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
        }
    }
}
