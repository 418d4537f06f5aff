/*
 * A button-derived settings row that keeps its visual states and icon holders in step with its
 * properties and with pointer, key and enabled changes. Every dependency property is registered
 * through one helper whose change callback reruns UpdateStates without transitions, while pointer
 * and enabled changes rerun it with transitions. Pointer presses, releases and keys reach the
 * ButtonBase handling only while IsClickEnabled is true. UpdateStates chooses three visual states
 * and collapses or shows two template holders.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;

namespace CommunityToolkit.WinUI.Controls;

/// <summary>A settings row with an icon, a header, a description and content; raises Click when IsClickEnabled.</summary>
public partial class SettingsCard : ButtonBase
{
	public static readonly DependencyProperty HeaderProperty = Register(nameof(Header), typeof(object), null);
	public static readonly DependencyProperty DescriptionProperty = Register(nameof(Description), typeof(object), null);
	public static readonly DependencyProperty HeaderIconProperty = Register(nameof(HeaderIcon), typeof(IconElement), null);
	public static readonly DependencyProperty ActionIconProperty = Register(nameof(ActionIcon), typeof(IconElement), null);
	public static readonly DependencyProperty ActionIconToolTipProperty = Register(nameof(ActionIconToolTip), typeof(string), null);
	public static readonly DependencyProperty IsClickEnabledProperty = Register(nameof(IsClickEnabled), typeof(bool), false);
	public static readonly DependencyProperty ContentAlignmentProperty = Register(nameof(ContentAlignment), typeof(ContentAlignment), ContentAlignment.Right);

	public SettingsCard()
	{
		DefaultStyleKey = typeof(SettingsCard);
		// Created per instance, so no FontIcon is shared between cards, since a UI element can
		// have only one parent.
		ActionIcon = new FontIcon { Glyph = "\uE974" };
		// Reruns with transitions so the switch to or from Disabled can animate.
		IsEnabledChanged += (_, _) => UpdateStates(true);
	}

	public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }

	public object Description { get => GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }

	public IconElement HeaderIcon { get => (IconElement)GetValue(HeaderIconProperty); set => SetValue(HeaderIconProperty, value); }

	/// <summary>The icon shown at the right edge of a clickable card.</summary>
	public IconElement ActionIcon { get => (IconElement)GetValue(ActionIconProperty); set => SetValue(ActionIconProperty, value); }

	public string ActionIconToolTip { get => (string)GetValue(ActionIconToolTipProperty); set => SetValue(ActionIconToolTipProperty, value); }

	/// <summary>Whether the card reacts to pointer and keys like a button; otherwise input passes on to its parent.</summary>
	public bool IsClickEnabled { get => (bool)GetValue(IsClickEnabledProperty); set => SetValue(IsClickEnabledProperty, value); }

	public ContentAlignment ContentAlignment { get => (ContentAlignment)GetValue(ContentAlignmentProperty); set => SetValue(ContentAlignmentProperty, value); }

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		// Template parts exist only from here on, so this first full update can find the icon
		// holders.
		UpdateStates(false);
	}

	protected override void OnContentChanged(object oldContent, object newContent)
	{
		base.OnContentChanged(oldContent, newContent);
		UpdateStates(false);
	}

	protected override void OnPointerEntered(PointerRoutedEventArgs e)
	{
		base.OnPointerEntered(e);
		UpdateStates(true);
	}

	protected override void OnPointerExited(PointerRoutedEventArgs e)
	{
		base.OnPointerExited(e);
		UpdateStates(true);
	}

	protected override void OnPointerPressed(PointerRoutedEventArgs e)
	{
		// Returning before base keeps ButtonBase out of the press, so IsPressed stays false and
		// Pressed is never chosen.
		if (!IsClickEnabled)
		{
			return;
		}
		base.OnPointerPressed(e);
		UpdateStates(true);
	}

	protected override void OnPointerReleased(PointerRoutedEventArgs e)
	{
		if (!IsClickEnabled)
		{
			return;
		}
		base.OnPointerReleased(e);
		UpdateStates(true);
	}

	protected override void OnPointerCaptureLost(PointerRoutedEventArgs e)
	{
		// Losing capture can end a press without a release, so the Pressed state has to be
		// recomputed here.
		base.OnPointerCaptureLost(e);
		UpdateStates(true);
	}

	protected override void OnKeyDown(KeyRoutedEventArgs e)
	{
		if (IsClickEnabled)
		{
			base.OnKeyDown(e);
		}
	}

	protected override void OnKeyUp(KeyRoutedEventArgs e)
	{
		if (IsClickEnabled)
		{
			base.OnKeyUp(e);
		}
	}

	/// <summary>
	/// Every property change, including one to the same default-sized value set from XAML,
	/// refreshes the states without animation.
	/// </summary>
	private static DependencyProperty Register(string name, System.Type type, object defaultValue)
		=> DependencyProperty.Register(name, type, typeof(SettingsCard), new PropertyMetadata(defaultValue, (d, _) => ((SettingsCard)d).UpdateStates(false)));

	private void UpdateStates(bool useTransitions)
	{
		// Order decides priority: a disabled card is Disabled even if pressed, and a clickable
		// card that is both pressed and hovered shows Pressed, not PointerOver.
		string common = !IsEnabled ? "Disabled"
			: IsClickEnabled && IsPressed ? "Pressed"
			: IsClickEnabled && IsPointerOver ? "PointerOver"
			: "Normal";
		VisualStateManager.GoToState(this, common, useTransitions);
		// Only a BitmapIcon header gets the special disabled state; other icon types stay in the
		// enabled one.
		VisualStateManager.GoToState(this, !IsEnabled && HeaderIcon is BitmapIcon ? "BitmapHeaderIconDisabled" : "BitmapHeaderIconEnabled", useTransitions);
		bool contentBelow = ContentAlignment == ContentAlignment.Vertical && Content != null;
		// An empty string counts as no text, while any non-string object counts as present; Header
		// "" with Description null gives false, a Header object gives true.
		bool hasHeader = !string.IsNullOrEmpty(Header as string) || (Header != null && Header is not string)
			|| !string.IsNullOrEmpty(Description as string) || (Description != null && Description is not string);
		VisualStateManager.GoToState(this, contentBelow && hasHeader ? "ContentSpacing" : "NoContentSpacing", useTransitions);
		// Before the template is applied this lookup yields null and the holder is skipped.
		if (GetTemplateChild("PART_HeaderIconPresenterHolder") is FrameworkElement headerIcon)
		{
			headerIcon.Visibility = HeaderIcon != null ? Visibility.Visible : Visibility.Collapsed;
		}
		if (GetTemplateChild("PART_ActionIconPresenterHolder") is FrameworkElement actionIcon)
		{
			// The action icon holder is shown only for a clickable card, whatever ActionIcon
			// holds.
			actionIcon.Visibility = IsClickEnabled ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
