/*
 * Defines three content placement options; Right, being zero, is the default value.
 */
using Microsoft.UI.Xaml.Media;
using Uno;
using Windows.UI;

namespace CommunityToolkit.WinUI.Controls
{
	public enum ContentAlignment
	{
		Right,
		Left,
		Vertical
	}
}
