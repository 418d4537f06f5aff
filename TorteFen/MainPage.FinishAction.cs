/*
 * Runs a cancellable 60-second countdown dialog, then runs the named finish action through
 * PowerManager if it was confirmed or timed out. _finishDialogOpen stops a second countdown from
 * stacking on the first.
 */
using TorteFen.Helpers;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace TorteFen;

public sealed partial class MainPage
{
    async Task ShowFinishCountdownAsync(string action)
    {
        if (_finishDialogOpen) return;
        _finishDialogOpen = true;
        var run = false;
        try
        {
            var remaining = 60;
            var verb = Loc.Get("Finish_Verb_" + action);
            var text = new TextBlock { TextWrapping = TextWrapping.Wrap, Text = Loc.Get("Finish_Countdown", verb, remaining) };
            var dialog = new ContentDialog
            {
                Title = Loc.Get("Finish_Title"), Content = text, CloseButtonText = Loc.Get("Common_Cancel"),
                PrimaryButtonText = Loc.Get("Finish_Now"), DefaultButton = ContentDialogButton.Close
            };
            dialog.XamlRoot = XamlRoot;
            var timer = DispatcherQueue.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (_, ___) =>
            {
                // Each one-second tick decrements first, so the text shows 59 after the first
                // tick, and the 60th tick hides the dialog, which ends ShowAsync.
                if (--remaining <= 0)
                {
                    timer.Stop();
                    dialog.Hide();
                }
                else
                    text.Text = Loc.Get("Finish_Countdown", verb, remaining);
            };
            timer.Start();
            var result = await dialog.ShowAsync();
            timer.Stop();
            // The action runs on the Finish now button or on timeout; Cancel, which is also the
            // default button, leaves remaining above zero, so nothing runs.
            run = result == ContentDialogResult.Primary || remaining <= 0;
        }
        finally { _finishDialogOpen = false; }
        // Runs after the finally block, so the flag is already cleared when the action starts.
        if (run) PowerManager.RunFinishAction(action);
    }
}
