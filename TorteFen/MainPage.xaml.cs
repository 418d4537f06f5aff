/*
 * Draws a custom window frame when X11WindowDress reports one: an outline and resize grips laid
 * over RootHost, plus minimize, maximize/restore and close captions. Size changes and loading
 * queue a single low-priority update, which sets the window corner radius for the current scale
 * and, only when the maximized or fullscreen state flips, shows or hides the grips and outline and
 * swaps the maximize and restore glyphs. The class's service references and shared state fields
 * are declared here too.
 */
using TorteFen.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.ViewModels;
using System;
using System.Linq;
using System.Text.Json;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.ApplicationModel.DataTransfer;
using Windows.Graphics;
using Windows.System;
using DispatcherQueuePriority = Microsoft.UI.Dispatching.DispatcherQueuePriority;
using DispatcherQueueTimer = Microsoft.UI.Dispatching.DispatcherQueueTimer;

namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>
    /// Logical pixels; UpdateFrame scales it, so 8 at scale 1.5 becomes 12 device pixels.
    /// </summary>
    private const double FrameCornerRadius = 8.0;
    private const double GripThickness = 5.0;
    private const double GripCorner = 12.0;

    private Border _frameOutline;
    private bool _frameUpdateQueued;
    /// <summary>
    /// Null until the first UpdateFrame, so that first call always applies grip and glyph
    /// visibility.
    /// </summary>
    private bool? _frameMaximized;

    private readonly SettingsStore _settingsStore;
    private readonly AppSettings _settings;
    private readonly LlmService _llm;
    private readonly SiteLoginStore _logins;
    private readonly Window _window;
    private readonly UiWatchdog _watchdog;
    private bool _addDialogOpen;
    private FloatingDialog _addFloat;
    private TextBox _addFloatUrls;
    private string _lastClipboardOffer;
    internal const int LaunchWidth = 1100;
    internal const int LaunchHeight = 720;
    private SizeInt32 _roomySize;
    private DispatcherQueueTimer _densityTimer;
    /// <summary>
    /// XamlRoot.Changed re-applies the window limits only when the rasterization scale differs from
    /// this value.
    /// </summary>
    private double _limitsScale;
    private bool _finishDialogOpen;
    private DispatcherQueueTimer _agentFlash;
    private FeedsView _feedsView;
    private SettingsView _settingsView;
    private SavedViewsRail _viewsRail;
    private bool? _railCompact;
    private bool _railOverlay;
    private bool _railHidden;
    private ActionContext _actionCtx;

    private void InitWindowChrome()
    {
        // Without a custom frame none of the frame pieces or grips are added.
        if (!X11WindowDress.CustomFrame)
        {
            return;
        }
        TitleDragRegion.Visibility = Visibility.Visible;
        TitleIdentity.Visibility = Visibility.Visible;
        CaptionButtons.Visibility = Visibility.Visible;
        Caption(MinimizeButton, Loc.Get("Window_Minimize"));
        Caption(MaximizeButton, Loc.Get("Window_Maximize"));
        Caption(CloseButton, Loc.Get("Common_Close"));
        CloseButton.AddHandler(UIElement.PointerEnteredEvent, new PointerEventHandler(OnCloseEntered), true);
        CloseButton.AddHandler(UIElement.PointerExitedEvent, new PointerEventHandler(OnCloseExited), true);

        // Negating RootHost's padding pushes the outline out over that padding to the page's outer
        // edge.
        var outside = new Thickness(-RootHost.Padding.Left, -RootHost.Padding.Top,
                                    -RootHost.Padding.Right, -RootHost.Padding.Bottom);
        // Not hit-testable, so clicks pass through the outline to the content beneath.
        _frameOutline = new Border
        {
            Margin = outside,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(FrameCornerRadius),
            BorderBrush = (Brush)Application.Current.Resources["CardStrokeColorDefaultBrush"],
            IsHitTestVisible = false,
        };
        AddFramePiece(_frameOutline);
        // Edge grips stretch along their side at GripThickness; the four corner grips are
        // GripCorner squares.
        AddGrip(WindowEdge.Top, HorizontalAlignment.Stretch, VerticalAlignment.Top, double.NaN, GripThickness);
        AddGrip(WindowEdge.Bottom, HorizontalAlignment.Stretch, VerticalAlignment.Bottom, double.NaN, GripThickness);
        AddGrip(WindowEdge.Left, HorizontalAlignment.Left, VerticalAlignment.Stretch, GripThickness, double.NaN);
        AddGrip(WindowEdge.Right, HorizontalAlignment.Right, VerticalAlignment.Stretch, GripThickness, double.NaN);
        AddGrip(WindowEdge.TopLeft, HorizontalAlignment.Left, VerticalAlignment.Top, GripCorner, GripCorner);
        AddGrip(WindowEdge.TopRight, HorizontalAlignment.Right, VerticalAlignment.Top, GripCorner, GripCorner);
        AddGrip(WindowEdge.BottomLeft, HorizontalAlignment.Left, VerticalAlignment.Bottom, GripCorner, GripCorner);
        AddGrip(WindowEdge.BottomRight, HorizontalAlignment.Right, VerticalAlignment.Bottom, GripCorner, GripCorner);
        // Both events funnel through QueueFrameUpdate, so a burst of resizes yields one update.
        SizeChanged += delegate { QueueFrameUpdate(); };
        Loaded += delegate { QueueFrameUpdate(); };
    }

    private void AddFramePiece(FrameworkElement piece)
    {
        // Spanning every row and column with z-index 1000 keeps the piece over the whole grid and
        // above its content.
        Grid.SetRowSpan(piece, RootHost.RowDefinitions.Count);
        Grid.SetColumnSpan(piece, RootHost.ColumnDefinitions.Count);
        Canvas.SetZIndex(piece, 1000);
        RootHost.Children.Add(piece);
    }

    private static void Caption(Button button, string label)
    {
        ToolTipService.SetToolTip(button, label);
        AutomationProperties.SetName(button, label);
    }

    private void QueueFrameUpdate()
    {
        // While an update is pending later calls return; the flag is cleared before UpdateFrame
        // runs, so a change during it queues another.
        if (_frameUpdateQueued)
        {
            return;
        }
        _frameUpdateQueued = true;
        DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, delegate
        {
            _frameUpdateQueued = false;
            UpdateFrame();
        });
    }

    private void UpdateFrame()
    {
        // Maximized and fullscreen both fill the screen and drop the corner rounding to 0.
        var filling = X11WindowDress.IsMaximized() || X11WindowDress.IsFullScreen();
        var scale = XamlRoot?.RasterizationScale ?? 1.0;
        X11WindowDress.SetCornerRadius(filling ? 0
            : (int)Math.Round(FrameCornerRadius * scale));
        // The radius is reapplied each time because the scale can change; visibility work runs
        // only when the filling state flips.
        if (_frameMaximized == filling)
        {
            return;
        }
        _frameMaximized = filling;
        var grip = filling ? Visibility.Collapsed : Visibility.Visible;
        foreach (var g in _frameGrips)
        {
            g.Visibility = grip;
        }
        if (_frameOutline != null)
        {
            _frameOutline.Visibility = grip;
        }
        MaximizeGlyph.Visibility = filling ? Visibility.Collapsed : Visibility.Visible;
        RestoreGlyph.Visibility = filling ? Visibility.Visible : Visibility.Collapsed;
        Caption(MaximizeButton, Loc.Get(filling ? "Window_Restore" : "Window_Maximize"));
    }

    private void OnMinimizeClick(object sender, RoutedEventArgs e)
    {
        X11WindowDress.Minimize();
    }

    private void OnMaximizeClick(object sender, RoutedEventArgs e)
    {
        X11WindowDress.ToggleMaximize();
        // Queues a refresh so the glyphs and grips follow the new state.
        QueueFrameUpdate();
    }

    private void OnCloseClick(object sender, RoutedEventArgs e)
    {
        _window?.Close();
    }

    private void OnCloseEntered(object sender, PointerRoutedEventArgs e)
    {
        // Only a button whose Tag holds a Brush is recoloured, and events originating on the
        // button element itself are ignored.
        if (sender is Button { Tag: Brush rest } b && e.OriginalSource is DependencyObject s && !ReferenceEquals(s, b))
        {
            b.Background = (Brush)Application.Current.Resources["SystemFillColorCriticalBrush"];
        }
    }

    private void OnCloseExited(object sender, PointerRoutedEventArgs e)
    {
        // Restores the resting brush kept in Tag.
        if (sender is Button { Tag: Brush rest } b)
        {
            b.Background = rest;
        }
    }

    public MainViewModel ViewModel { get; }
    internal IUiDispatcher UiDispatcher { get; }
}
