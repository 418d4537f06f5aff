/*
 * An attached ResourceDictionary property; whenever it changes, the new dictionary is added to the
 * element's Resources.MergedDictionaries and the previous one is taken out.
 */
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI;

/// <summary>Attached resources that a style gives the element it styles (merged into the element's Resources).</summary>
public static partial class StyleExtensions
{
	public static readonly DependencyProperty ResourcesProperty = DependencyProperty.RegisterAttached("Resources", typeof(ResourceDictionary), typeof(StyleExtensions), new PropertyMetadata(null, OnResourcesChanged));

	public static ResourceDictionary GetResources(DependencyObject obj) => (ResourceDictionary)obj.GetValue(ResourcesProperty);

	public static void SetResources(DependencyObject obj, ResourceDictionary value) => obj.SetValue(ResourcesProperty, value);

	private static void OnResourcesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		// Elements that are not a FrameworkElement have no Resources, so the value is stored but
		// not merged.
		if (d is not FrameworkElement element)
		{
			return;
		}
		// The old dictionary is removed first, so replacing the value does not leave earlier
		// dictionaries merged.
		if (e.OldValue is ResourceDictionary oldResources)
		{
			element.Resources.MergedDictionaries.Remove(oldResources);
		}
		if (e.NewValue is ResourceDictionary newResources)
		{
			element.Resources.MergedDictionaries.Add(newResources);
		}
	}
}
