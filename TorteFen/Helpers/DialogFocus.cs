using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace TorteFen.Helpers;

/// <summary>
/// Puts the caret in a modal dialog's first editable field, with its text selected.
/// </summary>
public static class DialogFocus
{
    /// <summary>
    /// Focuses the content's first enabled, visible <see cref="TextBox"/> in document
    /// order and selects its text. Walks the layout containers a dialog's content
    /// stacks its fields in (panels, content controls and borders), not the whole
    /// visual tree.
    /// </summary>
    public static void FocusFirstInput(object? content)
    {
        // Content that is not a DependencyObject finds nothing, and the method returns without
        // moving focus.
        var first = FindTextBox(content as DependencyObject);
        if (first is null)
        {
            return;
        }

        // Focus comes before SelectAll so the selection is shown in the focused box.
        first.Focus(FocusState.Programmatic);
        first.SelectAll();
    }

    /// <summary>
    /// Depth-first, first match wins. Enabled and Visible are checked only on the TextBox, not on
    /// the containers around it.
    /// </summary>
    private static TextBox? FindTextBox(DependencyObject? node)
    {
        switch (node)
        {
            case TextBox { IsEnabled: true, Visibility: Visibility.Visible } textBox:
                return textBox;

            case Panel panel:
                foreach (var child in panel.Children)
                {
                    if (FindTextBox(child) is { } found)
                    {
                        return found;
                    }
                }

                break;

            // Content that is not a DependencyObject, such as a plain string, ends the search with
            // null.
            case ContentControl { Content: { } content }:
                return FindTextBox(content as DependencyObject);

            case Border { Child: { } child }:
                return FindTextBox(child);
        }

        return null;
    }
}
