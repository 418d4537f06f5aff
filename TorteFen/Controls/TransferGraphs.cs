/*
 * Draws small graphs of one DownloadItem that redraw whenever one named property of that item
 * changes. ItemGraph holds the item, subscribes to its PropertyChanged while the control is
 * loaded, and ignores every property but the one passed to its constructor. On a match, or when
 * the size or the item changes, it builds a fresh Canvas and lets the subclass Draw into it,
 * switching to the UI thread first when needed. SpeedGraphView watches SpeedHistory and
 * BlockMapView watches PartMap.
 */
using System.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using TorteFen.Models;
using Windows.Foundation;

namespace TorteFen.Controls;

/// <summary>Base of the two detail-pane graphs: follows one item and redraws on the UI thread.</summary>
public abstract class ItemGraph : UserControl
{
    private DownloadItem? _item;
    /// <summary>
    /// Property name compared with PropertyChangedEventArgs.PropertyName to decide whether to
    /// redraw.
    /// </summary>
    private readonly string _watched;

    /// <summary>
    /// Loaded and Unloaded attach and detach the handler, so the item is subscribed only while the
    /// control is in the tree.
    /// </summary>
    protected ItemGraph(string watched, double height)
    {
        _watched = watched;
        Height = height;
        Margin = new Thickness(0, 4, 0, 4);
        SizeChanged += (_, _) => Redraw();
        Unloaded += (_, _) => Detach();
        Loaded += (_, _) => Attach();
    }

    public DownloadItem? Item
    {
        get => _item;
        set
        {
            // Unsubscribes from the old item before replacing it, so it no longer triggers
            // redraws.
            Detach();
            _item = value;
            Attach();
            Redraw();
        }
    }

    private void Attach()
    {
        if (_item is null) return;
        // Removing first keeps one subscription when Attach runs twice, as when Item is set and
        // then Loaded fires.
        _item.PropertyChanged -= OnItemChanged;
        _item.PropertyChanged += OnItemChanged;
    }

    private void Detach()
    {
        if (_item is not null) _item.PropertyChanged -= OnItemChanged;
    }

    private void OnItemChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != _watched) return;
        // The event can be raised off the UI thread; the redraw is then queued on this control's
        // DispatcherQueue.
        if (DispatcherQueue.HasThreadAccess) Redraw();
        else DispatcherQueue.TryEnqueue(Redraw);
    }

    private void Redraw()
    {
        // A new canvas replaces all earlier drawing; with no item or zero width it stays empty.
        var canvas = new Canvas();
        // Draw gets the fixed Height set in the constructor, not ActualHeight.
        if (_item is not null && ActualWidth > 0) Draw(canvas, _item, ActualWidth, Height);
        Content = canvas;
    }

    protected abstract void Draw(Canvas canvas, DownloadItem item, double width, double height);

    protected static Brush Res(string key) => (Brush)Application.Current.Resources[key];
}

/// <summary>The speed history (item.SpeedHistory, oldest first) as a filled line graph.</summary>
public sealed class SpeedGraphView : ItemGraph
{
    public SpeedGraphView() : base(nameof(DownloadItem.SpeedHistory), 56) { }

    protected override void Draw(Canvas canvas, DownloadItem item, double width, double height)
    {
        canvas.Children.Add(new Rectangle { Width = width, Height = height, RadiusX = 4, RadiusY = 4, Fill = Res("SubtleFillColorSecondaryBrush") });
        var samples = item.SpeedHistory;
        // At least two samples are needed for a line, and a positive max avoids dividing by zero
        // below.
        if (samples.Length < 2) return;
        var max = samples.Max();
        if (max <= 0) return;
        var step = width / (samples.Length - 1);
        var line = new PointCollection();
        // The area polygon starts at the bottom left and ends at the bottom right, closing the
        // fill under the line.
        var area = new PointCollection { new Point(0, height) };
        for (var i = 0; i < samples.Length; i++)
        {
            // Scales into 2 to height - 2: with height 56, a sample equal to max gives y 2 and a
            // zero sample gives y 54; 5 samples over width 200 are 50 apart.
            var p = new Point(i * step, height - 2 - (height - 4) * samples[i] / max);
            line.Add(p);
            area.Add(p);
        }
        area.Add(new Point(width, height));
        canvas.Children.Add(new Polygon { Points = area, Fill = Res("AccentFillColorDefaultBrush"), Opacity = 0.25 });
        canvas.Children.Add(new Polyline { Points = line, Stroke = Res("AccentFillColorDefaultBrush"), StrokeThickness = 1.5 });
    }
}

/// <summary>The parts of a segmented transfer (item.PartMap, 0–1 each, in file order) as a bar of blocks.</summary>
public sealed class BlockMapView : ItemGraph
{
    public BlockMapView() : base(nameof(DownloadItem.PartMap), 14) { }

    protected override void Draw(Canvas canvas, DownloadItem item, double width, double height)
    {
        var parts = item.PartMap;
        if (parts.Length == 0) return;
        const double gap = 2;
        // Example: width 100 and 4 parts give (100 - 6) / 4 = 23.5 per block. With many parts the
        // 1-pixel floor can push the bar past width.
        var blockWidth = Math.Max(1, (width - gap * (parts.Length - 1)) / parts.Length);
        for (var i = 0; i < parts.Length; i++)
        {
            var x = i * (blockWidth + gap);
            var back = new Rectangle { Width = blockWidth, Height = height, RadiusX = 2, RadiusY = 2, Fill = Res("SubtleFillColorSecondaryBrush") };
            Canvas.SetLeft(back, x);
            canvas.Children.Add(back);
            // Values outside 0 to 1 are clamped; the fill width is that share of the block, and
            // empty blocks get only the background.
            var done = Math.Clamp(parts[i], 0, 1);
            if (done <= 0) continue;
            var fill = new Rectangle { Width = blockWidth * done, Height = height, RadiusX = 2, RadiusY = 2, Fill = Res("AccentFillColorDefaultBrush") };
            Canvas.SetLeft(fill, x);
            canvas.Children.Add(fill);
        }
    }
}
