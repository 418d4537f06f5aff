/*
 * A state trigger that compares Value with To again whenever either of them changes, and accepts
 * plain equality or a match between an enum value and its name given as text.
 */
using System;
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI;

/// <summary>Active when Value equals To; an enum value also equals its name given as text.</summary>
public partial class IsEqualStateTrigger : StateTriggerBase
{
	public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(object), typeof(IsEqualStateTrigger), new PropertyMetadata(null, OnChanged));
	public static readonly DependencyProperty ToProperty = DependencyProperty.Register(nameof(To), typeof(object), typeof(IsEqualStateTrigger), new PropertyMetadata(null, OnChanged));

	public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

	public object To { get => GetValue(ToProperty); set => SetValue(ToProperty, value); }

	private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var trigger = (IsEqualStateTrigger)d;
		// The check runs in both orders because AreEqual only parses text when its first argument
		// is the enum, so an enum in To also matches a name in Value.
		trigger.SetActive(AreEqual(trigger.Value, trigger.To) || AreEqual(trigger.To, trigger.Value));
	}

	/// <summary>
	/// Example: an enum value Collapsed against the text "Collapsed" parses to the same member, so
	/// the values count as equal. Text that is not a member name fails TryParse and gives false.
	/// </summary>
	private static bool AreEqual(object value, object other)
		=> Equals(value, other)
			|| (value is Enum && other is string text && Enum.TryParse(value.GetType(), text, out var parsed) && parsed.Equals(value));
}
