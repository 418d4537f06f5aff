/*
 * Builds the two states of a mirror-discovery panel in code. Working shows a spinner and a
 * localized waiting message. Results shows a summary line and one row per MirrorVerdict inside a
 * scroll area capped at 280 pixels. Both use the same 400-pixel width, so swapping one for the
 * other keeps the column steady. All text is looked up through Loc.Get by key.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TorteFen.Helpers;
using TorteFen.Services;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace TorteFen.Controls;

/// <summary>Mirror discovery panel content.</summary>
public static class MirrorDiscoveryView
{
    // fixed content column
    private const double Width = 400;

    /// <summary>Phase one: the check is running.</summary>
    public static FrameworkElement Working()
    {
        var panel = new StackPanel { Spacing = 10, Width = Width };
        panel.Children.Add(new ProgressRing { IsActive = true, Width = 22, Height = 22, HorizontalAlignment = HorizontalAlignment.Left });
        panel.Children.Add(new TextBlock
        {
            Text = Loc.Get("Mirrors_Working"), Opacity = 0.8, TextWrapping = TextWrapping.Wrap,
        });
        return panel;
    }

    /// <summary>Phase two: the verified outcome per source.</summary>
    public static FrameworkElement Results(IReadOnlyList<MirrorVerdict> verdicts)
    {
        var panel = new StackPanel { Spacing = 8, Width = Width };

        // An empty list shows only the "none" message, with no summary or rows.
        if (verdicts.Count == 0)
        {
            panel.Children.Add(new TextBlock { Text = Loc.Get("Mirrors_None"), TextWrapping = TextWrapping.Wrap });
            return panel;
        }

        // The format receives the verified count and the total; with 2 of 5 verified these are 2
        // and 5. When none are verified, a separate message is shown, but every row is still
        // listed.
        int working = verdicts.Count(v => v.IsVerified);
        panel.Children.Add(new TextBlock
        {
            Text = working > 0
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Loc.Get("Mirrors_Summary"), working, verdicts.Count)
                : Loc.Get("Mirrors_NoneVerified"),
            TextWrapping = TextWrapping.Wrap,
        });

        var rows = new StackPanel { Spacing = 6, Margin = new Thickness(0, 4, 0, 0) };
        foreach (var verdict in verdicts)
            rows.Children.Add(Row(verdict));

        // MaxHeight makes long verdict lists scroll instead of growing the panel.
        panel.Children.Add(new ScrollViewer { Content = rows, MaxHeight = 280 });
        return panel;
    }

    /// <summary>
    /// The key is built from the enum member's name, so renaming a MirrorCheck member needs a
    /// matching resource key.
    /// </summary>
    public static string OutcomeText(MirrorCheck outcome) =>
        Loc.Get("Mirror_Check_" + outcome);

    private static FrameworkElement Row(MirrorVerdict verdict)
    {
        var grid = new Grid { ColumnSpacing = 10 };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

        var icon = new FontIcon
        {
            FontFamily = (FontFamily)Application.Current.Resources["FileTypeFont"],
            Glyph = verdict.IsVerified ? "\uF058" : "\uF057",
            FontSize = 14,
            VerticalAlignment = VerticalAlignment.Top,
            Margin = new Thickness(0, 2, 0, 0),
        };
        // Verified rows get the app accent brush; the others are dimmed to half opacity.
        if (verdict.IsVerified)
            icon.Foreground = (Brush)Application.Current.Resources["AppIconBrush"];
        else
            icon.Opacity = 0.5;
        grid.Children.Add(icon);

        var labels = new StackPanel { Spacing = 1 };
        var host = new TextBlock
        {
            Text = verdict.Host,
            FontWeight = FontWeights.SemiBold, TextTrimming = TextTrimming.CharacterEllipsis,
            Opacity = verdict.IsVerified ? 1.0 : 0.7,
        };
        // The host name is trimmed with an ellipsis, and the tooltip shows the full URL.
        ToolTipService.SetToolTip(host, verdict.Url);
        labels.Children.Add(host);
        labels.Children.Add(new TextBlock
        {
            Text = OutcomeText(verdict.Outcome),
            FontSize = 12, Opacity = 0.7, TextWrapping = TextWrapping.Wrap,
        });
        // The star column takes the remaining width, so long outcome text wraps beside the icon.
        Grid.SetColumn(labels, 1);
        grid.Children.Add(labels);

        return grid;
    }
}
