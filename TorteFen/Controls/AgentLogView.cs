/*
 * Shows the entries of an AgentActivityLog as a scrolling stack of rows, rebuilt from the log's
 * Entries on every change. The constructor fills the view once. After that, each Changed event
 * queues Refill onto this control's dispatcher, so the rows are only touched on the UI thread.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using TorteFen.Helpers;
using TorteFen.Services;

namespace TorteFen.Controls;

/// <summary>The agent activity log, newest first; it follows new entries while shown.</summary>
public sealed class AgentLogView : UserControl
{
    private readonly AgentActivityLog _log;
    private readonly StackPanel _rows = new() { Spacing = 6 };

    public AgentLogView(AgentActivityLog log)
    {
        _log = log;
        Content = new ScrollViewer { Content = _rows, Padding = new Thickness(0, 0, 12, 0) };
        Refill();
        void OnChanged() => DispatcherQueue.TryEnqueue(Refill);
        // The handler is attached on Loaded and detached on Unloaded, so the log only refreshes
        // this view while it is on screen and drops its reference when the view is removed.
        Loaded += (_, _) => _log.Changed += OnChanged;
        Unloaded += (_, _) => _log.Changed -= OnChanged;
    }

    private void Refill()
    {
        _rows.Children.Clear();
        var entries = _log.Entries;
        // An empty log shows a single dimmed hint line instead of no rows at all.
        if (entries.Count == 0)
        {
            _rows.Children.Add(new TextBlock { Text = Loc.Get("AgentLog_Empty"), Opacity = 0.7, TextWrapping = TextWrapping.Wrap });
            return;
        }
        foreach (var entry in entries)
        {
            var row = new StackPanel { Spacing = 2 };
            row.Children.Add(new TextBlock { Text = $"{entry.At:G} · {entry.Action}", FontSize = 12, Opacity = 0.7 });
            row.Children.Add(new TextBlock { Text = entry.Detail, TextWrapping = TextWrapping.Wrap, IsTextSelectionEnabled = true });
            _rows.Children.Add(row);
        }
    }
}
