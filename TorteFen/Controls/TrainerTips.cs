/*
 * Runs a step-by-step tour of tip cards over a host panel. Run adds one Canvas overlay to the host
 * and keeps the current step in a local counter that the Show and End closures share. Each Show
 * call rebuilds the card for that step and hands it to Place. Place positions the card below or
 * above its target, in host coordinates. Next advances the counter, and after the last step End
 * removes the overlay.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;

namespace TorteFen.Controls;

/// <summary>
/// A coach-mark tour: one card at a time, placed under (or above) the element it explains,
/// with the step count, Next (Done on the last) and Skip. The cards live in an overlay over
/// <c>host</c>, which is removed when the tour ends.
/// </summary>
public static class TrainerTips
{
    /// <summary>
    /// Target is the element that the card is placed against; Title and Body are shown as given.
    /// </summary>
    public sealed record Tip(FrameworkElement Target, string Title, string Body);

    private const double CardWidth = 300;

    /// <summary>
    /// With no tips nothing is added to the host; otherwise the overlay stays in host.Children
    /// until Done or Skip is clicked.
    /// </summary>
    public static void Run(Panel host, Tip[] tips)
    {
        if (tips.Length == 0)
        {
            return;
        }
        var layer = new Canvas();
        if (host is Grid grid)
        {
            // Spans every row and column so the overlay covers the whole Grid; Math.Max(1, ...) is
            // needed because a Grid with no definitions reports a count of 0, but a span must be
            // at least 1.
            Grid.SetRowSpan(layer, Math.Max(1, grid.RowDefinitions.Count));
            Grid.SetColumnSpan(layer, Math.Max(1, grid.ColumnDefinitions.Count));
        }
        Canvas.SetZIndex(layer, 900);
        host.Children.Add(layer);
        // Captured by both closures, so a click changes the step that the next Show call reads.
        var step = 0;

        void End() => host.Children.Remove(layer);

        void Show()
        {
            // Each step rebuilds the card from scratch, so the previous card and its buttons are
            // dropped.
            layer.Children.Clear();
            var tip = tips[step];
            var title = new TextBlock { Text = tip.Title, FontWeight = FontWeights.SemiBold, FontSize = 15, TextWrapping = TextWrapping.Wrap };
            var body = new TextBlock { Text = tip.Body, TextWrapping = TextWrapping.Wrap, Opacity = 0.85 };
            // step + 1 makes the count 1-based: the third of five tips passes 3 and 5.
            var count = new TextBlock { Text = Loc.Get("Trainer_Step", step + 1, tips.Length), Opacity = 0.6, FontSize = 12, VerticalAlignment = VerticalAlignment.Center };
            var last = step == tips.Length - 1;
            var next = new Button { Content = Loc.Get(last ? "Trainer_Done" : "Trainer_Next"), Style = (Style)Application.Current.Resources["AccentButtonStyle"] };
            next.Click += (_, _) =>
            {
                // Pre-increment: on the last tip, step becomes tips.Length, the test fails and End
                // runs instead of indexing past the array.
                if (++step < tips.Length) Show();
                else End();
            };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, HorizontalAlignment = HorizontalAlignment.Right };
            // The last card has only the Done button, no Skip.
            if (!last)
            {
                var skip = new Button { Content = Loc.Get("Trainer_Skip") };
                skip.Click += (_, _) => End();
                buttons.Children.Add(skip);
            }
            buttons.Children.Add(next);
            // With no definitions, both children share the one cell; the buttons are
            // right-aligned, so the count sits at the left.
            var footer = new Grid();
            footer.Children.Add(count);
            footer.Children.Add(buttons);
            var card = new Border
            {
                Width = CardWidth,
                Padding = new Thickness(16),
                CornerRadius = new CornerRadius(8),
                BorderThickness = new Thickness(1),
                Background = (Brush)Application.Current.Resources["SolidBackgroundFillColorBaseBrush"],
                BorderBrush = (Brush)Application.Current.Resources["AccentFillColorDefaultBrush"],
                Child = new StackPanel { Spacing = 8, Children = { title, body, footer } },
            };
            layer.Children.Add(card);
            // Placed after the card is added to the layer, so Place can measure it.
            Place(card, tip.Target, host);
            next.Focus(FocusState.Programmatic);
        }

        Show();
    }

    // Under the target when there is room, otherwise above it; kept inside the host.
    private static void Place(Border card, FrameworkElement target, Panel host)
    {
        // Measures with the width fixed and unlimited height, giving the wrapped text height
        // before layout has run.
        card.Measure(new Windows.Foundation.Size(CardWidth, double.PositiveInfinity));
        var height = card.DesiredSize.Height;
        double x = 24, y = 24;
        try
        {
            var origin = target.TransformToVisual(host).TransformPoint(new Windows.Foundation.Point(0, 0));
            x = origin.X;
            // Example: a target at y 100 and 32 high gives y 140; with a card 200 high in a host
            // 300 high, 340 > 300, so the card moves above to Math.Max(8, 100 - 200 - 8) = 8.
            y = origin.Y + target.ActualHeight + 8;
            if (y + height > host.ActualHeight)
            {
                y = Math.Max(8, origin.Y - height - 8);
            }
        }
        catch
        {
            // A target that is not in the tree yet: the card stays at the top left.
        }
        // Keeps the card 8 inside both sides: in a host 500 wide, x 400 becomes 192; when the host
        // is narrower than the card plus 16, the outer Max wins and x is 8.
        x = Math.Max(8, Math.Min(x, host.ActualWidth - CardWidth - 8));
        Canvas.SetLeft(card, x);
        Canvas.SetTop(card, y);
    }
}
