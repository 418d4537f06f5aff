/*
 * Builds the named parts of a toggle switch template used by a settings card resource dictionary.
 * Each Apply method for a part registers the element under a fixed name in nameScopeOwner's name
 * scope, stores it on the shared __that object, places it in the template grid and assigns theme
 * brushes and thicknesses. ApplyRootGrid binds the root grid's look to the templated parent and
 * attaches three visual state groups. Their states and transitions are filled in by callbacks
 * defined elsewhere in the class. Static helpers create the named states and transitions, the
 * templated-parent bindings and the theme resource lookups.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using Uno.UI;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
    internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
    {
        private sealed partial class ToggleSwitchPartsScope
        {
            internal void ApplyOuterBorder(Rectangle outerBorder)
            {
                // The name registration lets anything that targets "OuterBorder" by name resolve
                // to this rectangle. The __that field gives direct access to the same instance.
                nameScopeOwner.__nameScope.RegisterName("OuterBorder", outerBorder);
                __that.OuterBorder = outerBorder;
                // Row 1, column 2 is the same cell given to SwitchKnobBounds and SwitchKnob, so
                // these three elements overlap.
                Grid.SetRow(outerBorder, 1);
                Grid.SetColumn(outerBorder, 2);
                // Off-state brushes here contrast with the On-state brushes put on
                // SwitchKnobBounds, which shares this cell.
                ApplyThemeResource(outerBorder, Shape.FillProperty, "ToggleSwitchFillOff");
                ApplyThemeResource(outerBorder, Shape.StrokeProperty, "ToggleSwitchStrokeOff");
                ApplyThemeResource(outerBorder, Shape.StrokeThicknessProperty, "ToggleSwitchOuterBorderStrokeThickness");
            }

            internal void ApplySwitchKnobBounds(Rectangle switchKnobBounds)
            {
                nameScopeOwner.__nameScope.RegisterName("SwitchKnobBounds", switchKnobBounds);
                __that.SwitchKnobBounds = switchKnobBounds;
                Grid.SetRow(switchKnobBounds, 1);
                Grid.SetColumn(switchKnobBounds, 2);
                // Mirrors ApplyOuterBorder with the "On" resource keys instead of the "Off" ones.
                ApplyThemeResource(switchKnobBounds, Shape.FillProperty, "ToggleSwitchFillOn");
                ApplyThemeResource(switchKnobBounds, Shape.StrokeProperty, "ToggleSwitchStrokeOn");
                ApplyThemeResource(switchKnobBounds, Shape.StrokeThicknessProperty, "ToggleSwitchOnStrokeThickness");
            }

            internal void ApplyKnobTranslateTransform(TranslateTransform knobTranslateTransform)
            {
                // Gets no layout or brushes, only a name and a field, so it can be reached by name
                // or through __that.
                nameScopeOwner.__nameScope.RegisterName("KnobTranslateTransform", knobTranslateTransform);
                __that.KnobTranslateTransform = knobTranslateTransform;
            }

            internal void ApplySwitchKnobOn(Border switchKnobOn)
            {
                nameScopeOwner.__nameScope.RegisterName("SwitchKnobOn", switchKnobOn);
                __that.SwitchKnobOn = switchKnobOn;
                // Being a Border, the On knob gets both a background and a border brush, while the
                // Off knob, a Rectangle, gets only a fill.
                ApplyThemeResource(switchKnobOn, Border.BackgroundProperty, "ToggleSwitchKnobFillOn");
                ApplyThemeResource(switchKnobOn, Border.BorderBrushProperty, "ToggleSwitchKnobStrokeOn");
            }

            internal void ApplySwitchKnobOff(Rectangle switchKnobOff)
            {
                nameScopeOwner.__nameScope.RegisterName("SwitchKnobOff", switchKnobOff);
                __that.SwitchKnobOff = switchKnobOff;
                ApplyThemeResource(switchKnobOff, Shape.FillProperty, "ToggleSwitchKnobFillOff");
            }

            internal void ApplySwitchKnob(Grid switchKnob)
            {
                nameScopeOwner.__nameScope.RegisterName("SwitchKnob", switchKnob);
                __that.SwitchKnob = switchKnob;
                // Placed in the same row 1, column 2 cell as OuterBorder and SwitchKnobBounds.
                Grid.SetRow(switchKnob, 1);
                Grid.SetColumn(switchKnob, 2);
            }

            internal void ApplySwitchThumb(Thumb switchThumb)
            {
                nameScopeOwner.__nameScope.RegisterName("SwitchThumb", switchThumb);
                __that.SwitchThumb = switchThumb;
                // With no row or column set, the thumb starts at cell (0,0) and spans a 3x3 block,
                // covering all cells used by the other parts.
                Grid.SetRowSpan(switchThumb, 3);
                Grid.SetColumnSpan(switchThumb, 3);
            }

            internal void ApplyRootGrid(Grid rootGrid)
            {
                BindToTemplatedParent(rootGrid, Panel.BackgroundProperty, "Background");
                BindToTemplatedParent(rootGrid, Grid.BorderBrushProperty, "BorderBrush");
                BindToTemplatedParent(rootGrid, Grid.BorderThicknessProperty, "BorderThickness");
                // Marks the root grid as the element that focus visuals are drawn around.
                Control.SetIsTemplateFocusTarget(rootGrid, true);
                BindToTemplatedParent(rootGrid, Grid.CornerRadiusProperty, "CornerRadius");

                // A control is in at most one state per group, so common, toggle and content
                // states vary independently of one another.
                var commonStates = new VisualStateGroup();
                global::Uno.UI.Helpers.MarkupHelper.SetXName(commonStates, "CommonStates");
                commonStates.States.Add(CreateState("Normal", ApplyNormalState));
                commonStates.States.Add(CreateState("PointerOver", ApplyPointerOverState));
                commonStates.States.Add(CreateState("Pressed", ApplyPressedState));
                commonStates.States.Add(CreateState("Disabled", ApplyDisabledState));
                ApplyCommonStates(commonStates);

                var toggleStates = new VisualStateGroup();
                global::Uno.UI.Helpers.MarkupHelper.SetXName(toggleStates, "ToggleStates");
                // From and To are matched by state name, so these strings must equal the names
                // given to the states added below. Adding transitions before the states is
                // harmless because matching happens by name.
                toggleStates.Transitions.Add(CreateTransition("Dragging", "On", ApplyDraggingToOnTransition));
                toggleStates.Transitions.Add(CreateTransition("On", "Dragging", ApplyOnToDraggingTransition));
                toggleStates.Transitions.Add(CreateTransition("Dragging", "Off", ApplyDraggingToOffTransition));
                toggleStates.Transitions.Add(CreateTransition("On", "Off", ApplyOnToOffTransition));
                toggleStates.Transitions.Add(CreateTransition("Off", "On", ApplyOffToOnTransition));
                toggleStates.States.Add(CreateState("Dragging", ApplyDraggingState));
                toggleStates.States.Add(CreateState("Off", ApplyOffState));
                toggleStates.States.Add(CreateState("On", ApplyOnState));
                ApplyToggleStates(toggleStates);

                var contentStates = new VisualStateGroup();
                global::Uno.UI.Helpers.MarkupHelper.SetXName(contentStates, "ContentStates");
                contentStates.States.Add(CreateState("OffContent", ApplyOffContentState));
                contentStates.States.Add(CreateState("OnContent", ApplyOnContentState));
                ApplyContentStates(contentStates);

                // All three groups are attached to the root grid. A state name such as "On" must
                // therefore be requested within its own group's set of names.
                VisualStateManager.SetVisualStateGroups(rootGrid, new[] { commonStates, toggleStates, contentStates });
            }

            /// <summary>
            /// The name is set before apply runs, so the callback already sees a named state.
            /// </summary>
            private static VisualState CreateState(string name, Action<VisualState> apply)
            {
                var state = new VisualState();
                global::Uno.UI.Helpers.MarkupHelper.SetXName(state, name);
                apply(state);
                return state;
            }

            /// <summary>
            /// Builds a transition for the given From and To state names and runs apply before
            /// returning it.
            /// </summary>
            private static VisualTransition CreateTransition(string from, string to, Action<VisualTransition> apply)
            {
                var transition = new VisualTransition();
                transition.From = from;
                transition.To = to;
                apply(transition);
                return transition;
            }

            /// <summary>
            /// A TemplatedParent binding makes later changes to the control's property, for example
            /// its Background, flow into the target. The path names a property of the control, not
            /// of the target.
            /// </summary>
            private static void BindToTemplatedParent(FrameworkElement target, DependencyProperty property, string path)
            {
                target.SetBinding(property, new Binding
                {
                    Path = new PropertyPath(path),
                    RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
                });
            }

            /// <summary>
            /// The key is resolved through the resolver singleton using this dictionary's parse
            /// context, so lookups are made relative to the settings card resources.
            /// </summary>
            private static void ApplyThemeResource(DependencyObject target, DependencyProperty property, string resourceKey)
            {
                ResourceResolverSingleton.Instance.ApplyResource(
                    target,
                    property,
                    resourceKey,
                    true,
                    false,
                    GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
            }
        }
    }
}
