/*
 * A state trigger that works out its active state again whenever MinWidth, MaxWidth or
 * TargetElement changes, and whenever the target raises SizeChanged. The SizeChanged subscription
 * moves from the old target to the new one.
 */
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI;

/// <summary>Active while the width of TargetElement is at least MinWidth and below MaxWidth.</summary>
public partial class ControlSizeTrigger : StateTriggerBase
{
	public static readonly DependencyProperty MinWidthProperty = DependencyProperty.Register(nameof(MinWidth), typeof(double), typeof(ControlSizeTrigger), new PropertyMetadata(0d, (d, _) => ((ControlSizeTrigger)d).Update()));
	/// <summary>
	/// Because the default is positive infinity, there is no upper bound unless MaxWidth is set.
	/// </summary>
	public static readonly DependencyProperty MaxWidthProperty = DependencyProperty.Register(nameof(MaxWidth), typeof(double), typeof(ControlSizeTrigger), new PropertyMetadata(double.PositiveInfinity, (d, _) => ((ControlSizeTrigger)d).Update()));
	public static readonly DependencyProperty TargetElementProperty = DependencyProperty.Register(nameof(TargetElement), typeof(FrameworkElement), typeof(ControlSizeTrigger), new PropertyMetadata(null, OnTargetElementChanged));

	public double MinWidth { get => (double)GetValue(MinWidthProperty); set => SetValue(MinWidthProperty, value); }

	public double MaxWidth { get => (double)GetValue(MaxWidthProperty); set => SetValue(MaxWidthProperty, value); }

	public FrameworkElement TargetElement { get => (FrameworkElement)GetValue(TargetElementProperty); set => SetValue(TargetElementProperty, value); }

	private static void OnTargetElementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var trigger = (ControlSizeTrigger)d;
		if (e.OldValue is FrameworkElement oldElement)
		{
			// The handler comes off the old element, so a discarded target no longer drives this
			// trigger.
			oldElement.SizeChanged -= trigger.OnTargetSizeChanged;
		}
		if (e.NewValue is FrameworkElement newElement)
		{
			newElement.SizeChanged += trigger.OnTargetSizeChanged;
		}
		trigger.Update();
	}

	private void OnTargetSizeChanged(object sender, SizeChangedEventArgs e) => Update();

	private void Update()
	{
		// Without a target the width is NaN, and every comparison with NaN is false, so the
		// trigger is inactive. The upper bound is exclusive: with MinWidth 0 and MaxWidth 600, a
		// width of 600 gives false, while 599.5 gives true.
		double width = TargetElement?.ActualWidth ?? double.NaN;
		SetActive(width >= MinWidth && width < MaxWidth);
	}
}
