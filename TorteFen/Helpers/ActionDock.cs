using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Models;

namespace TorteFen.Helpers;

/// <summary>
/// A per-item action placed in the list toolbar: one button (made on first use) that runs the
/// action on every selected download it applies to.
/// </summary>
public sealed class ActionDock(DownloadAction action, Func<IReadOnlyList<DownloadItem>> selection, ActionContext context)
{
    private Button? _button;

    public DownloadAction Action { get; } = action;

    public UIElement DockButton => _button ??= Build();

    private Button Build()
    {
        var glyph = new FontIcon { Glyph = ActionCatalog.DisplayGlyph(Action), FontSize = 14 };
        if (ActionCatalog.DisplayUsesIconFont(Action) && Application.Current?.Resources.TryGetValue("FileTypeFont", out var font) == true && font is FontFamily family)
            glyph.FontFamily = family;
        var button = new Button { Content = glyph };
        ToolTipService.SetToolTip(button, ActionCatalog.DisplayName(Action));
        Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(button, ActionCatalog.DisplayName(Action));
        button.Click += (_, _) =>
        {
            var descriptor = ActionCatalog.Get(Action);
            foreach (var item in selection())
                if (descriptor.Visibility(item) == Visibility.Visible)
                    descriptor.Execute(item, context);
        };
        return button;
    }
}
