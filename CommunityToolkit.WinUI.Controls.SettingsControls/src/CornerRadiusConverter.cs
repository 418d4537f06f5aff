using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace CommunityToolkit.WinUI.Controls;

/// <summary>Keeps the bottom corners of a CornerRadius and zeroes the top ones (the items area under a header).</summary>
public partial class CornerRadiusConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, string language)
		=> value is CornerRadius radius ? new CornerRadius(0, 0, radius.BottomRight, radius.BottomLeft) : value;

	public object ConvertBack(object value, Type targetType, object parameter, string language)
		=> throw new NotSupportedException();
}
