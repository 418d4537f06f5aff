/*
 * Edits a download's tags in a dialog. Chips remove tags, and a suggestion list adds them, with
 * suggestions drawn from the view model plus the typed text. All edits go to a working copy, and
 * that copy is applied to the item only when OK is pressed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.ViewModels;
using Windows.Storage.Pickers;
using Windows.ApplicationModel.DataTransfer;

namespace TorteFen;

/// <summary>
/// Shell + window chrome (drag, resize, caption buttons) + status bar + theme + view mode.
/// </summary>
public sealed partial class MainPage : Page
{
    private async System.Threading.Tasks.Task EditTagsAsync(DownloadItem item)
    {
        // Working on a copy means Cancel leaves item.Tags untouched.
        var current = new List<string>(item.Tags);

        var input = new AutoSuggestBox
        {
            PlaceholderText = Loc.Get("Tags_AddPlaceholder"),
            QueryIcon = IconFont.Fa(FaIcons.Tag, 12),
        };
        var list = new StackPanel { Spacing = 2 };

        // Clearing list also removes any suggestion rows, so callers that want suggestions call
        // RefreshSuggestions afterwards. A chip click removes that exact tag string and rebuilds
        // only the chips.
        void RefreshChips()
        {
            // Chips double as the remove button (tap to detach). Wrap them flat.
            var flow = new HalfWidthPanel { Spacing = 6 };
            foreach (var tag in current)
            {
                var chip = new TagChip(forRemove: true) { Label = tag };
                chip.Click += (_, _) => { current.Remove(tag); RefreshChips(); };
                flow.Children.Add(chip);
            }
            list.Children.Clear();
            list.Children.Add(flow);
        }

        void RefreshSuggestions()
        {
            var q = (input.Text ?? "").Trim();
            if (q.Length > 0)
            {
                var suggestions = ViewModel.TagSuggestions(q, current);
                // When no suggestion matches the typed text ignoring case, the text itself is
                // appended. ReferenceEquals then marks that appended entry with the plus icon.
                if (!suggestions.Any(s => string.Equals(s, q, System.StringComparison.OrdinalIgnoreCase)))
                    suggestions.Add(q);
                foreach (var s in suggestions)
                {
                    var suggestion = s;
                    var row = new AppButton
                    {
                        Label = suggestion,
                        IconGlyph = ReferenceEquals(suggestion, q) ? FaIcons.Plus : FaIcons.Tag,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                    };
                    // Clicking a row commits it as if typed, then returns focus so the user can
                    // keep adding tags.
                    row.Click += (_, _) => { input.Text = suggestion; Commit(); input.Focus(FocusState.Programmatic); };
                    list.Children.Add(row);
                }
            }
        }

        void Commit()
        {
            var t = (input.Text ?? "").Trim();
            // The duplicate check ignores case, so with "Work" present, typing "work" adds
            // nothing. The box is cleared either way.
            if (t.Length > 0 && !current.Contains(t, System.StringComparer.OrdinalIgnoreCase))
                current.Add(t);
            input.Text = "";
            RefreshChips();
            RefreshSuggestions();
        }

        input.TextChanged += (_, _) => { RefreshChips(); RefreshSuggestions(); };
        input.QuerySubmitted += (_, _) => Commit();

        RefreshChips();
        RefreshSuggestions();

        var panel = new StackPanel { Spacing = 10, Width = 300 };
        panel.Children.Add(input);
        panel.Children.Add(new ScrollViewer { Content = list, MaxHeight = 240, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });

        // Trailing ellipsis or dot characters are trimmed from the menu label to form the dialog
        // title.
        var result = await ShowContentAsync(
            Loc.Get("Ctx_EditTags").TrimEnd('…', '.'),
            panel, Loc.Get("Common_OK"), null, Loc.Get("Common_Cancel"),
            380, 420, null);
        // Only OK applies the edited list, and any other result discards it.
        if (result == ContentDialogResult.Primary)
            ViewModel.ApplyTags(item, current);
    }
}
