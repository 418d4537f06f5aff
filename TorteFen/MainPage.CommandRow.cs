/*
 * Builds the page's command row, filter-chip bar and downloads list surface in code, and stores
 * each control it creates in a private field so the rest of the page can reach it by name. Every
 * style, brush, font, template and shadow is looked up through FindPageResource, which checks the
 * page's own resources before the application's. Each builder returns its root element for the
 * caller to insert, with grid rows and columns already set through attached properties.
 */
using Uno.UI.Extensions;
using Uno.UI.Toolkit.Extensions;
using Uno.Extensions;
using Uno.UI;
using Uno.Toolkit.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Runtime.CompilerServices;

#pragma warning disable 114, 108

namespace TorteFen;

public sealed partial class MainPage : Microsoft.UI.Xaml.Controls.Page
{
	#region Named elements
	private Microsoft.UI.Xaml.Controls.Button DeleteSelectedButton;
	private Microsoft.UI.Xaml.Controls.Button CreateTorrentButton;
	private StackPanel ListToolbar;
	private MenuFlyout FilterMenu;
	private TextBlock FilterButtonIcon;
	private Microsoft.UI.Xaml.Controls.Button FilterButton;
	private MenuFlyout SortMenu;
	private Microsoft.UI.Xaml.Controls.Button SortButton;
	private MenuFlyout ViewMenu;
	private Microsoft.UI.Xaml.Controls.Button ViewButton;
	private TextBlock CompactButtonIcon;
	private Microsoft.UI.Xaml.Controls.Button CompactButton;
	private Grid CommandRow;
	private ItemsControl FilterChipsList;
	private Microsoft.UI.Xaml.Controls.Button FilterClearAll;
	private Microsoft.UI.Xaml.Controls.Button SaveViewButton;
	private StackPanel FilterChipsBar;
	private Border ListSurface;
	private GridView DownloadsCards;
	private ItemsControl GroupedCardsHost;
	private ScrollViewer DownloadsCardsGrouped;
	#endregion

	#region FindPageResource
	/// <summary>
	/// A key in the page's dictionary overrides the same key at application level. If the page has
	/// no such key, the application dictionary's indexer decides what happens.
	/// </summary>
	private object FindPageResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
		{
			return value;
		}
		return Application.Current.Resources[key];
	}
	#endregion

	#region CreateToolbarIcon
	/// <summary>
	/// Each call makes a new TextBlock because an element can have only one parent, so one icon
	/// cannot be shared between buttons. Its text is not set here.
	/// </summary>
	private TextBlock CreateToolbarIcon(string foregroundKey)
	{
		return new TextBlock
		{
			FontFamily = (Microsoft.UI.Xaml.Media.FontFamily)FindPageResource("FileTypeFont"),
			Foreground = (Microsoft.UI.Xaml.Media.Brush)FindPageResource(foregroundKey)
		};
	}
	#endregion

	#region BuildCommandRow
	private Grid BuildCommandRow()
	{
		// One style is looked up once and reused for all six toolbar buttons.
		var toolbarStyle = (Microsoft.UI.Xaml.Style)FindPageResource("ToolbarButtonStyle");

		DeleteSelectedButton = new Microsoft.UI.Xaml.Controls.Button
		{
			Style = toolbarStyle,
			Content = CreateToolbarIcon("CriticalActionBrush")
		};
		DeleteSelectedButton.Click += DeleteSelectedButton_Click;

		CreateTorrentButton = new Microsoft.UI.Xaml.Controls.Button
		{
			Style = toolbarStyle,
			Content = CreateToolbarIcon("ToolbarIconBrush")
		};
		CreateTorrentButton.Click += CreateTorrentButton_Click;

		ListToolbar = new StackPanel
		{
			Orientation = Orientation.Horizontal
		};
		ListToolbar.Children.Add(DeleteSelectedButton);
		ListToolbar.Children.Add(CreateTorrentButton);

		FilterMenu = new MenuFlyout();
		// The filter icon is kept in a field, as the compact icon is later, so it can be reached
		// after the row is built; the other icons are not kept.
		FilterButtonIcon = CreateToolbarIcon("ToolbarIconBrush");
		FilterButton = new Microsoft.UI.Xaml.Controls.Button
		{
			Style = toolbarStyle,
			Content = FilterButtonIcon,
			Flyout = FilterMenu
		};
		// Column layout: column 0 (Auto) holds ListToolbar, and column 1 (Star) takes the spare
		// width, which pushes the buttons in columns 2 to 5 to the right edge.
		Grid.SetColumn(FilterButton, 2);

		SortMenu = new MenuFlyout();
		SortButton = new Microsoft.UI.Xaml.Controls.Button
		{
			Style = toolbarStyle,
			Content = CreateToolbarIcon("ToolbarIconBrush"),
			Flyout = SortMenu
		};
		Grid.SetColumn(SortButton, 3);

		ViewMenu = new MenuFlyout();
		ViewButton = new Microsoft.UI.Xaml.Controls.Button
		{
			Style = toolbarStyle,
			Content = CreateToolbarIcon("ToolbarIconBrush"),
			Flyout = ViewMenu
		};
		Grid.SetColumn(ViewButton, 4);

		CompactButtonIcon = CreateToolbarIcon("ToolbarIconBrush");
		CompactButton = new Microsoft.UI.Xaml.Controls.Button
		{
			Style = toolbarStyle,
			Content = CompactButtonIcon
		};
		Grid.SetColumn(CompactButton, 5);
		CompactButton.Click += CompactButton_Click;

		CommandRow = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto },
				new ColumnDefinition { Width = new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star) },
				new ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto },
				new ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto },
				new ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto },
				new ColumnDefinition { Width = Microsoft.UI.Xaml.GridLength.Auto }
			}
		};
		// ListToolbar has no column set, so it falls in column 0 and leaves column 1 empty as a
		// spacer.
		CommandRow.Children.Add(ListToolbar);
		CommandRow.Children.Add(FilterButton);
		CommandRow.Children.Add(SortButton);
		CommandRow.Children.Add(ViewButton);
		CommandRow.Children.Add(CompactButton);

		return CommandRow;
	}
	#endregion

	#region BuildFilterChipsBar
	private StackPanel BuildFilterChipsBar()
	{
		// No items source or template is set here, so the list starts empty.
		FilterChipsList = new ItemsControl();

		FilterClearAll = new Microsoft.UI.Xaml.Controls.Button();
		FilterClearAll.Click += FilterClearAll_Click;

		SaveViewButton = new Microsoft.UI.Xaml.Controls.Button();
		SaveViewButton.Click += SaveViewButton_Click;

		FilterChipsBar = new StackPanel
		{
			Orientation = Orientation.Horizontal
		};
		FilterChipsBar.Children.Add(FilterChipsList);
		FilterChipsBar.Children.Add(FilterClearAll);
		FilterChipsBar.Children.Add(SaveViewButton);

		return FilterChipsBar;
	}
	#endregion

	#region BuildListSurface
	private ShadowContainer BuildListSurface()
	{
		DownloadsCards = new GridView
		{
			ItemTemplate = (DataTemplate)FindPageResource("DownloadCardTemplate")
		};
		// Row 0 of cardsGrid is Auto and holds no children, so it takes no height. The card views
		// sit in the Star row.
		Grid.SetRow(DownloadsCards, 1);
		DownloadsCards.SelectionChanged += DownloadsCards_SelectionChanged;

		GroupedCardsHost = new ItemsControl();

		DownloadsCardsGrouped = new ScrollViewer
		{
			Content = GroupedCardsHost
		};
		// This is the same row as DownloadsCards, so both views overlap in one cell. The one added
		// later is drawn on top.
		Grid.SetRow(DownloadsCardsGrouped, 1);
		ScrollViewer.SetVerticalScrollBarVisibility(DownloadsCardsGrouped, ScrollBarVisibility.Auto);
		// The user can scroll the grouped view only vertically, and its scroll bar appears only
		// when needed.
		ScrollViewer.SetHorizontalScrollMode(DownloadsCardsGrouped, ScrollMode.Disabled);

		var cardsGrid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition { Height = Microsoft.UI.Xaml.GridLength.Auto },
				new RowDefinition { Height = new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star) }
			}
		};
		cardsGrid.Children.Add(DownloadsCards);
		cardsGrid.Children.Add(DownloadsCardsGrouped);

		ListSurface = new Border
		{
			Background = (Microsoft.UI.Xaml.Media.Brush)FindPageResource("LayerFillColorDefaultBrush"),
			BorderBrush = (Microsoft.UI.Xaml.Media.Brush)FindPageResource("CardStrokeColorDefaultBrush"),
			Child = cardsGrid
		};

		// The shadow wraps the bordered surface, so the container, not ListSurface, is the element
		// that is returned.
		var shadowContainer = new ShadowContainer
		{
			Shadows = (ShadowCollection)FindPageResource("SurfaceShadow"),
			Content = ListSurface
		};
		// The container is placed in row 1 of whatever grid the caller adds it to.
		Grid.SetRow(shadowContainer, 1);

		return shadowContainer;
	}
	#endregion
}
