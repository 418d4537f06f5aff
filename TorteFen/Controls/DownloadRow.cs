/*
 * Builds the two item views of a download entirely in code: a six-column Details row and a
 * fixed-width Card, each with its item as DataContext and every glyph, text, progress and
 * selection value bound through DownloadItemVisuals' Bind helper. Both share the checkbox handling
 * in SelectFromBox, the "…" button from MoreButton, the agent and priority markers and the badge
 * stack. Both raise MoreClick and SelectionToggled with the control itself as sender, so a handler
 * can reach the item through that sender's DataContext.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;
using TorteFen.Theming;
using static TorteFen.Controls.DownloadItemVisuals;

namespace TorteFen.Controls;

/// <summary>
/// One download in the Details list: selection box, file-type icon with its status badges,
/// name, progress, status and size lines, the inline row actions and the "…" button.
/// The item is the DataContext; every line is a binding, so the row follows the item.
/// </summary>
public sealed class DownloadRow : UserControl
{
    /// <summary>The "…" button was clicked (the page opens the command flyout).</summary>
    public event RoutedEventHandler? MoreClick;

    /// <summary>The selection box was checked or unchecked (IsSelected is already updated).</summary>
    public event RoutedEventHandler? SelectionToggled;

    public DownloadRow()
    {
        // One binder per control is handed to the badge stack and used for every theme-keyed brush
        // below.
        var theme = new ThemeBinder(this);
        // A transparent brush, unlike a null background, lets pointer input land on the empty
        // parts of the row and not only on its children.
        var grid = new Grid { Padding = DensityMetrics.RowPadding, ColumnSpacing = 8, Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent) };
        // Columns in order: checkbox, icon, text (the only star column, taking all spare width),
        // priority marker, inline actions, "…" button.
        foreach (var w in new[] { GridLength.Auto, GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto, GridLength.Auto, GridLength.Auto })
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = w });

        var check = new CheckBox { MinWidth = 0, VerticalAlignment = VerticalAlignment.Center };
        // The two-way binding keeps the box and the item's IsSelected in step in both directions.
        check.SetBinding(Microsoft.UI.Xaml.Controls.Primitives.ToggleButton.IsCheckedProperty, Bind("IsSelected", mode: BindingMode.TwoWay));
        // Click fires only on a user toggle, not when the binding changes IsChecked, so
        // SelectionToggled is not raised by selection set from code. The item is updated first,
        // then the event is raised.
        check.Click += (s, e) => { SelectFromBox(check); SelectionToggled?.Invoke(this, e); };
        AutomationProperties.SetName(check, Loc.Get("Row_Select"));
        grid.Children.Add(check);

        var icon = new Grid { Width = DensityMetrics.RowIconSize, Height = DensityMetrics.RowIconSize, Margin = DensityMetrics.RowIconMargin };
        var glyph = new FontIcon { FontFamily = IconFont.Family, FontSize = DensityMetrics.RowGlyphSize, Foreground = Brush("AppIconBrush") };
        glyph.SetBinding(FontIcon.GlyphProperty, Bind("IconGlyph"));
        icon.Children.Add(glyph);
        // The negative right and bottom margin lets the badge stack reach 4 px past the icon box's
        // corner instead of covering more of the glyph.
        icon.Children.Add(BadgeStack(theme, new Thickness(0, 0, -4, -4), DensityMetrics.RowBadgeSize));
        Grid.SetColumn(icon, 1);
        grid.Children.Add(icon);

        var text = new StackPanel { Spacing = DensityMetrics.RowTextSpacing, VerticalAlignment = VerticalAlignment.Center };
        var nameRow = new StackPanel { Orientation = Orientation.Horizontal };
        nameRow.Children.Add(AgentMarker());
        // Long names are cut with an ellipsis, because the star column stops the text from pushing
        // the action columns out of view.
        var name = new TextBlock { FontSize = DensityMetrics.RowNameSize, FontWeight = FontWeights.SemiBold, TextTrimming = TextTrimming.CharacterEllipsis };
        name.SetBinding(TextBlock.TextProperty, Bind("FileName"));
        nameRow.Children.Add(name);
        text.Children.Add(nameRow);
        // With Minimum 0 and Maximum 100, Progress is read as a percentage, and RangeBase clamps
        // anything outside that range.
        var progress = new ProgressBar { Minimum = 0, Maximum = 100, Height = DensityMetrics.ProgressHeight, MinHeight = DensityMetrics.ProgressHeight, Margin = DensityMetrics.RowProgressMargin };
        progress.SetBinding(Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, Bind("Progress"));
        text.Children.Add(progress);
        // The status line takes the star column and trims. The size line sits in an Auto column to
        // its right, so the size is never cut off by a long status.
        var lines = new Grid { ColumnSpacing = 12 };
        lines.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        lines.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        var status = new TextBlock { FontSize = DensityMetrics.RowStatusSize, TextTrimming = TextTrimming.CharacterEllipsis };
        theme.Set(status, TextBlock.ForegroundProperty, "TextFillColorSecondaryBrush");
        status.SetBinding(TextBlock.TextProperty, Bind("StatusLine"));
        var size = new TextBlock { FontSize = DensityMetrics.RowSizeSize };
        theme.Set(size, TextBlock.ForegroundProperty, "TextFillColorTertiaryBrush");
        size.SetBinding(TextBlock.TextProperty, Bind("SizeLine"));
        Grid.SetColumn(size, 1);
        lines.Children.Add(status);
        lines.Children.Add(size);
        text.Children.Add(lines);
        Grid.SetColumn(text, 2);
        grid.Children.Add(text);

        // Only the row passes reserveWidth. The card calls PriorityMarker without it.
        var priority = PriorityMarker(reserveWidth: 16);
        Grid.SetColumn(priority, 3);
        grid.Children.Add(priority);

        var actions = new RowActionBar { VerticalAlignment = VerticalAlignment.Center };
        // Unlike the other bindings, this one is given no property name, so ItemProperty receives
        // the row's item as a whole and the action bar can act on that download.
        actions.SetBinding(RowActionBar.ItemProperty, Bind(null));
        Grid.SetColumn(actions, 4);
        grid.Children.Add(actions);

        var more = MoreButton();
        // The row itself, not the button, is passed as sender, so a handler reads the item from
        // the sender's DataContext.
        more.Click += (s, e) => MoreClick?.Invoke(this, e);
        Grid.SetColumn(more, 5);
        grid.Children.Add(more);

        Content = grid;
    }

    /// <summary>
    /// Shared by the row and the card: a transparent, borderless ellipsis glyph button whose
    /// tooltip and accessible name come from the same string.
    /// </summary>
    internal static Button MoreButton()
    {
        var more = new Button
        {
            Content = IconFont.Fa("\uF141", 14),
            Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent),
            BorderThickness = new Thickness(0),
            VerticalAlignment = VerticalAlignment.Center,
            Padding = new Thickness(8, 4, 8, 4),
        };
        ToolTipService.SetToolTip(more, Loc.Get("Action_More"));
        AutomationProperties.SetName(more, Loc.Get("Action_More"));
        return more;
    }

    /// <summary>
    /// Writes the box's new state to the item before the toggle is reported, so a handler reads
    /// the new IsSelected even when the two-way binding hasn't written it back yet.
    /// </summary>
    internal static void SelectFromBox(CheckBox check)
    {
        // Nothing is written when the DataContext is not a DownloadItem. IsChecked == true maps an
        // indeterminate null to false.
        if (check.DataContext is TorteFen.Models.DownloadItem item) item.IsSelected = check.IsChecked == true;
    }
}

/// <summary>
/// One download in the Cards layout: a thumbnail (or the file-type icon) with the status
/// badges, the name, progress and the status/size lines. Same events as <see cref="DownloadRow"/>.
/// </summary>
public sealed class DownloadCard : UserControl
{
    public event RoutedEventHandler? MoreClick;
    public event RoutedEventHandler? SelectionToggled;

    public DownloadCard()
    {
        // Card brushes use theme keys through the binder. The fallback glyph uses the app-wide
        // AppIconBrush resource.
        var theme = new ThemeBinder(this);
        var card = new Border { CornerRadius = new CornerRadius(8), BorderThickness = new Thickness(1), Padding = DensityMetrics.CardPadding, Width = DensityMetrics.CardWidth };
        theme.Set(card, Border.BackgroundProperty, "CardBackgroundFillColorDefaultBrush");
        theme.Set(card, Border.BorderBrushProperty, "CardStrokeColorDefaultBrush");
        var stack = new StackPanel { Spacing = DensityMetrics.CardSpacing };

        // The thumbnail grid stacks its children in the order they are added: glyph, image above
        // it, checkbox top-left, "…" top-right, then the badges last so they draw over everything.
        var thumb = new Grid { Height = DensityMetrics.CardThumbHeight };
        var glyph = new FontIcon { FontFamily = IconFont.Family, FontSize = DensityMetrics.CardGlyphSize, Foreground = Brush("AppIconBrush") };
        glyph.SetBinding(FontIcon.GlyphProperty, Bind("IconGlyph"));
        thumb.Children.Add(glyph);
        var image = new Image { Stretch = Stretch.UniformToFill };
        // The Thumb converter from DownloadItemVisuals turns the item's Thumbnail into the image
        // source. Wherever the image draws nothing, the glyph beneath stays visible.
        image.SetBinding(Image.SourceProperty, Bind("Thumbnail", Thumb));
        thumb.Children.Add(image);
        var check = new CheckBox { MinWidth = 0, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top };
        check.SetBinding(Microsoft.UI.Xaml.Controls.Primitives.ToggleButton.IsCheckedProperty, Bind("IsSelected", mode: BindingMode.TwoWay));
        // Same order as the row: the item's IsSelected is written before SelectionToggled reaches
        // its handlers.
        check.Click += (s, e) => { DownloadRow.SelectFromBox(check); SelectionToggled?.Invoke(this, e); };
        AutomationProperties.SetName(check, Loc.Get("Row_Select"));
        thumb.Children.Add(check);
        var more = DownloadRow.MoreButton();
        more.HorizontalAlignment = HorizontalAlignment.Right;
        more.VerticalAlignment = VerticalAlignment.Top;
        more.Click += (s, e) => MoreClick?.Invoke(this, e);
        thumb.Children.Add(more);
        thumb.Children.Add(BadgeStack(theme, new Thickness(0), DensityMetrics.CardBadgeSize));
        stack.Children.Add(thumb);

        var nameRow = new StackPanel { Orientation = Orientation.Horizontal };
        nameRow.Children.Add(AgentMarker());
        // On the card, the priority marker sits before the file name rather than in a column of
        // its own.
        nameRow.Children.Add(PriorityMarker());
        var name = new TextBlock { FontSize = DensityMetrics.CardNameSize, FontWeight = FontWeights.SemiBold, TextTrimming = TextTrimming.CharacterEllipsis };
        name.SetBinding(TextBlock.TextProperty, Bind("FileName"));
        nameRow.Children.Add(name);
        stack.Children.Add(nameRow);
        var progress = new ProgressBar { Minimum = 0, Maximum = 100, Height = DensityMetrics.ProgressHeight, MinHeight = DensityMetrics.ProgressHeight };
        progress.SetBinding(Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, Bind("Progress"));
        stack.Children.Add(progress);
        var status = new TextBlock { FontSize = DensityMetrics.CardStatusSize, TextTrimming = TextTrimming.CharacterEllipsis };
        theme.Set(status, TextBlock.ForegroundProperty, "TextFillColorSecondaryBrush");
        status.SetBinding(TextBlock.TextProperty, Bind("StatusLine"));
        stack.Children.Add(status);
        var size = new TextBlock { FontSize = DensityMetrics.CardSizeSize };
        theme.Set(size, TextBlock.ForegroundProperty, "TextFillColorTertiaryBrush");
        size.SetBinding(TextBlock.TextProperty, Bind("SizeLine"));
        stack.Children.Add(size);

        card.Child = stack;
        Content = card;
    }
}
