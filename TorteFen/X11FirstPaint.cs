using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Windows.Graphics;

namespace TorteFen;

/// <summary>
/// Several Uno Skia/X11 views still paint their initial layout cold and only
/// repaint once something changes — a window nudge, or hovering over content.
/// This forces a re-measure/re-arrange of the window content right away and again
/// shortly after, then bounces the window size by one pixel so the first frame
/// is complete instead of a blank framed window.
/// </summary>
internal static class X11FirstPaint
{
    /// <summary>
    /// Re-lays out the content now, and again ~250 ms later followed by a size bounce.
    /// </summary>
    public static void Nudge(Window window)
    {
        void Relayout()
        {
            try
            {
                if (window.Content is FrameworkElement fe)
                {
                    fe.InvalidateMeasure();
                    fe.InvalidateArrange();
                    fe.UpdateLayout();
                }
            }
            catch { }
        }

        try
        {
            window.DispatcherQueue.TryEnqueue(Relayout);

            var timer = window.DispatcherQueue.CreateTimer();
            timer.Interval = TimeSpan.FromMilliseconds(250);
            timer.IsRepeating = false;
            timer.Tick += (t, _) =>
            {
                t.Stop();
                Relayout();
                Jiggle(window);
            };
            timer.Start();
        }
        catch { }
    }

    /// <summary>
    /// Grows the window by one pixel, then restores the original size 50 ms later,
    /// which forces a full re-layout and repaint of the whole tree.
    /// </summary>
    private static void Jiggle(Window window)
    {
        try
        {
            var appWindow = window.AppWindow;
            if (appWindow is null) return;

            var size = appWindow.Size;
            if (size.Width <= 1 || size.Height <= 1) return;

            appWindow.Resize(new SizeInt32 { Width = size.Width, Height = size.Height + 1 });

            var timer = window.DispatcherQueue.CreateTimer();
            timer.Interval = TimeSpan.FromMilliseconds(50);
            timer.IsRepeating = false;
            timer.Tick += (t, _) => { t.Stop(); try { appWindow.Resize(new SizeInt32  // one bounce
            { Width = size.Width, Height = size.Height }); } catch { } };
            timer.Start();
        }
        catch { }
    }
}
