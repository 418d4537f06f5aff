/*
 * A settings control whose header and expanded content come from dependency properties, with the
 * expanded rows held in Items. OnApplyTemplate looks up the template part named
 * PART_ItemsRepeater, hands it Items as its ItemsSource and subscribes to its ElementPrepared
 * event. As the repeater prepares each row, OnItemPrepared may give a SettingsCard a style from
 * ItemContainerStyleSelector. Items only appear once a template holding that part has been
 * applied.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CommunityToolkit.WinUI.Controls;

/// <summary>A settings row like SettingsCard that expands to show a list of item rows.</summary>
public partial class SettingsExpander : Control
{
	/// <summary>
	/// All nine properties go through the Register helper at the bottom, so SettingsExpander owns
	/// each of them and its default is passed straight into PropertyMetadata.
	/// </summary>
	public static readonly DependencyProperty HeaderProperty = Register(nameof(Header), typeof(object), null);
	public static readonly DependencyProperty DescriptionProperty = Register(nameof(Description), typeof(object), null);
	public static readonly DependencyProperty HeaderIconProperty = Register(nameof(HeaderIcon), typeof(IconElement), null);
	public static readonly DependencyProperty ContentProperty = Register(nameof(Content), typeof(object), null);
	/// <summary>
	/// The default has to be a boxed bool and not null, because the IsExpanded getter unboxes the
	/// value with a (bool) cast.
	/// </summary>
	public static readonly DependencyProperty IsExpandedProperty = Register(nameof(IsExpanded), typeof(bool), false);
	public static readonly DependencyProperty ItemsHeaderProperty = Register(nameof(ItemsHeader), typeof(UIElement), null);
	public static readonly DependencyProperty ItemsFooterProperty = Register(nameof(ItemsFooter), typeof(UIElement), null);
	public static readonly DependencyProperty ItemTemplateProperty = Register(nameof(ItemTemplate), typeof(object), null);
	public static readonly DependencyProperty ItemContainerStyleSelectorProperty = Register(nameof(ItemContainerStyleSelector), typeof(StyleSelector), null);

	/// <summary>
	/// Holds the repeater of the template applied most recently, so the ElementPrepared handler can
	/// be detached if the template is applied again.
	/// </summary>
	private ItemsRepeater _itemsRepeater;

	public SettingsExpander()
	{
		DefaultStyleKey = typeof(SettingsExpander);
	}

	public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }

	public object Description { get => GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }

	public IconElement HeaderIcon { get => (IconElement)GetValue(HeaderIconProperty); set => SetValue(HeaderIconProperty, value); }

	/// <summary>The content at the right of the header, e.g. a toggle.</summary>
	public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

	public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }

	/// <summary>Shown above the items when expanded.</summary>
	public UIElement ItemsHeader { get => (UIElement)GetValue(ItemsHeaderProperty); set => SetValue(ItemsHeaderProperty, value); }

	/// <summary>Shown below the items when expanded.</summary>
	public UIElement ItemsFooter { get => (UIElement)GetValue(ItemsFooterProperty); set => SetValue(ItemsFooterProperty, value); }

	public object ItemTemplate { get => GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

	/// <summary>Picks the style of each item card that has no style of its own.</summary>
	public StyleSelector ItemContainerStyleSelector { get => (StyleSelector)GetValue(ItemContainerStyleSelectorProperty); set => SetValue(ItemContainerStyleSelectorProperty, value); }

	/// <summary>The rows shown when expanded; items added later show up too.</summary>
	public IList<object> Items { get; } = new ObservableCollection<object>();

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		// When the template is applied again, the handler is taken off the old repeater first, so
		// that repeater no longer calls OnItemPrepared for this control.
		if (_itemsRepeater != null)
		{
			_itemsRepeater.ElementPrepared -= OnItemPrepared;
		}
		// The "as" cast yields null if the part is missing or is not an ItemsRepeater; the rows
		// are then never shown and no handler is attached.
		_itemsRepeater = GetTemplateChild("PART_ItemsRepeater") as ItemsRepeater;
		if (_itemsRepeater != null)
		{
			_itemsRepeater.ElementPrepared += OnItemPrepared;
			// Items is an ObservableCollection, so the repeater also picks up rows added after
			// this point.
			_itemsRepeater.ItemsSource = Items;
		}
	}

	private void OnItemPrepared(ItemsRepeater sender, ItemsRepeaterElementPreparedEventArgs args)
	{
		// A Style set locally on the card wins, and so does a style the selector set before, since
		// card.Style then counts as local: a recycled card keeps its first style. The row's data
		// is looked up as Items[args.Index]. A null selector, or a selector that returns null,
		// leaves the card unchanged.
		if (args.Element is SettingsCard card && card.ReadLocalValue(StyleProperty) == DependencyProperty.UnsetValue
			&& ItemContainerStyleSelector?.SelectStyle(Items[args.Index], card) is Style style)
		{
			card.Style = style;
		}
	}

	private static DependencyProperty Register(string name, System.Type type, object defaultValue)
		=> DependencyProperty.Register(name, type, typeof(SettingsExpander), new PropertyMetadata(defaultValue));
}
