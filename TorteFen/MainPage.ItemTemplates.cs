/*
 * Builds in code the data templates for the filter chips and the download groups. Each template
 * factory creates a fresh element tree for every realized item, and its bindings resolve against
 * that item's DataContext. Brushes, fonts, converters and the card template all come from
 * application resources through FindAppResource. A chip binds its text to Label and wires its
 * remove button to OnFilterChipRemove. A group binds the whole group object through two header
 * converters and hands its Items to an inner ItemsControl.
 */
using Windows.Storage.Pickers;
using System;
using Windows.Foundation;
using Windows.Storage;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>
    /// The lookup happens each time a template instance is built. Every call site casts the result,
    /// so a resource of the wrong type throws InvalidCastException there.
    /// </summary>
    private static object FindAppResource(string key) => Application.Current.Resources[key];

    // Chip shown for each active filter: label plus a remove button.
    private DataTemplate CreateFilterChipTemplate()
    {
        // The lambda's arguments are unused. It builds one chip per filter item.
        return Uno.UI.Helpers.MarkupHelper.CreateDataTemplate(this, (_, _) =>
        {
            var label = new TextBlock
            {
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = (Brush)FindAppResource("TextOnAccentFillColorPrimaryBrush")
            };
            // Label is read from the chip's DataContext, which is the filter item being shown.
            label.SetBinding(TextBlock.TextProperty, new Binding { Path = new PropertyPath("Label") });

            var removeButton = new Button
            {
                Padding = new Thickness(4, 2, 4, 2),
                Background = new SolidColorBrush(Colors.Transparent),
                BorderThickness = new Thickness(0),
                Content = new TextBlock
                {
                    Text = "\uF00D",
                    FontSize = 10,
                    FontFamily = (FontFamily)FindAppResource("FileTypeFont"),
                    Foreground = (Brush)FindAppResource("TextOnAccentFillColorPrimaryBrush")
                }
            };
            // The button inherits the chip's DataContext, so the handler can reach the clicked
            // filter through the sender.
            removeButton.Click += OnFilterChipRemove;

            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4
            };
            panel.Children.Add(label);
            panel.Children.Add(removeButton);

            // A corner radius of 12 on a short, padded border gives the chip its rounded pill
            // shape.
            return new Border
            {
                CornerRadius = new CornerRadius(12),
                Padding = new Thickness(10, 3, 4, 4),
                Background = (Brush)FindAppResource("AccentFillColorDefaultBrush"),
                Child = panel
            };
        });
    }

    // Download group: header with chevron and title, followed by the group's cards.
    private DataTemplate CreateDownloadGroupTemplate()
    {
        return Uno.UI.Helpers.MarkupHelper.CreateDataTemplate(this, (_, _) =>
        {
            // A transparent brush, unlike no background, makes the header's empty space
            // hit-testable as well.
            var header = new Grid
            {
                Background = new SolidColorBrush(Colors.Transparent),
                Padding = new Thickness(4, 12, 16, 6),
                ColumnSpacing = 8
            };
            // The chevron gets an auto-sized column, and the star column gives the title all
            // remaining width.
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var chevron = new FontIcon
            {
                FontSize = 11,
                VerticalAlignment = VerticalAlignment.Center,
                FontFamily = (FontFamily)FindAppResource("FileTypeFont"),
                Foreground = (Brush)FindAppResource("TextFillColorSecondaryBrush")
            };
            Grid.SetColumn(chevron, 0);
            // The binding has no Path, so the converter receives the whole group object and picks
            // the glyph from it.
            chevron.SetBinding(FontIcon.GlyphProperty, new Binding
            {
                Converter = (IValueConverter)FindAppResource("GroupHeaderChevronConverter")
            });
            header.Children.Add(chevron);

            var title = new TextBlock
            {
                FontSize = 13,
                FontWeight = FontWeights.SemiBold,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = (Brush)FindAppResource("TextFillColorSecondaryBrush")
            };
            Grid.SetColumn(title, 1);
            // Like the chevron, the text converter receives the entire group rather than a single
            // property.
            title.SetBinding(TextBlock.TextProperty, new Binding
            {
                Converter = (IValueConverter)FindAppResource("GroupHeaderTextConverter")
            });
            header.Children.Add(title);

            var items = new ItemsControl
            {
                ItemTemplate = (DataTemplate)FindAppResource("DownloadCardTemplate")
            };
            // Each entry of the group's Items is rendered with the application's
            // DownloadCardTemplate.
            items.SetBinding(ItemsControl.ItemsSourceProperty, new Binding { Path = new PropertyPath("Items") });

            // Stacks the header above its cards, with a 4-pixel gap before the next group.
            var root = new StackPanel
            {
                Margin = new Thickness(0, 0, 0, 4)
            };
            root.Children.Add(header);
            root.Children.Add(items);
            return root;
        });
    }
}
