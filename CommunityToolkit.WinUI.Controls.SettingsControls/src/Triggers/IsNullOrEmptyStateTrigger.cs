/*
 * A state trigger that sets its active state from the new Value each time Value changes.
 */
using System.Collections;
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI;

/// <summary>Active when Value is null, an empty string or an empty collection.</summary>
public partial class IsNullOrEmptyStateTrigger : StateTriggerBase
{
	public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(object), typeof(IsNullOrEmptyStateTrigger), new PropertyMetadata(null, (d, e) => ((IsNullOrEmptyStateTrigger)d).SetActive(IsNullOrEmpty(e.NewValue))));

	public IsNullOrEmptyStateTrigger()
	{
		// The change callback only runs when Value changes, so the default null would never
		// activate the trigger; it is set active here to match.
		SetActive(true);
	}

	public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

	/// <summary>
	/// The string case has to come before the collection cases because a string is also
	/// IEnumerable. A sequence that is not an ICollection is judged by asking only for its first
	/// element.
	/// </summary>
	private static bool IsNullOrEmpty(object value) => value switch
	{
		null => true,
		string text => text.Length == 0,
		ICollection collection => collection.Count == 0,
		IEnumerable sequence => !sequence.GetEnumerator().MoveNext(),
		_ => false,
	};
}
