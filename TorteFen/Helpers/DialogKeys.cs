using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;

using Windows.System;

namespace TorteFen.Helpers;

/// <summary>
/// Keyboard submit / dismiss for a modal dialog: Escape cancels, Enter runs the
/// primary action. Enter inside a multi-line text box stays that box's own newline
/// key.
/// </summary>
public static class DialogKeys
{
    /// <summary>
    /// Wires a dialog's primary button and Cancel button. The buttons are pressed via
    /// <see cref="ButtonAutomationPeer.Invoke"/>, and only while enabled, so a
    /// disabled primary is not pressed. A null <paramref name="primary"/> leaves
    /// Enter inert.
    /// </summary>
    public static void Wire(
        UIElement root,
        Button? primary,
        Button? cancel) => Wire(
        root,
        primary is null ? null : () => Press(primary),
        () =>
        {
            if (cancel is not null)
            {
                Press(cancel);
            }
        });

    /// <summary>
    /// The enabled check stops Enter or Escape from pressing a button the user cannot click.
    /// </summary>
    private static void Press(Button button)
    {
        if (!button.IsEnabled)
        {
            return;
        }

        // Invoking through the automation peer raises Click as a real press would, so the button's
        // own handlers run.
        new ButtonAutomationPeer(button).Invoke();
    }

    /// <summary>
    /// Custom-closure form for the dialogs whose primary action is a method, not a
    /// button. A null <paramref name="primary"/> leaves Enter inert.
    /// </summary>
    public static void Wire(UIElement root, Action? primary, Action cancel) =>
        root.KeyDown += (_, e) =>
        {
            // The handler is on the root, so it gets key events that bubble up from any child
            // control.
            switch (e.Key)
            {
                case VirtualKey.Escape:
                    // The key is marked handled before the action runs so other handlers do not
                    // act on it too.
                    e.Handled = true;
                    cancel();
                    break;

                // Enter in a TextBox with AcceptsReturn still inserts a newline and does not
                // submit.
                case VirtualKey.Enter when primary is not null
                    && !TypingIntoPassage(e.OriginalSource):
                    e.Handled = true;
                    primary();
                    break;
            }
        };

    /// <summary>
    /// True for multi-line text inputs, where Enter is still the control's own
    /// newline key.
    /// </summary>
    private static bool TypingIntoPassage(object source)
        => source is TextBox { AcceptsReturn: true };
}
