using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.States;

/// <summary>
/// Page-local choice panels the view model's prompts show (through MainPage.ShowFrostedAsync).
/// Each builds its <see cref="ChoiceBox.Root"/>, and reports the choice once through
/// <see cref="ChoiceBox.OnDone"/> when <see cref="ChoiceBox.Accepted"/> flips.
/// </summary>
public abstract class ChoiceBox
{
    private bool _reported;

    /// <summary>The panel to show.</summary>
    public FrameworkElement Root { get; protected set; } = new Grid();

    /// <summary>True once the user took the primary choice.</summary>
    public bool Accepted { get; private set; }

    /// <summary>Called once with <see cref="Accepted"/> when the user chooses.</summary>
    public Action<bool>? OnDone { get; set; }

    protected Button? Primary { get; private set; }

    /// <summary>Takes the completion callback (when none was bound) and focuses the primary button.</summary>
    public void Show(Action<bool> done)
    {
        OnDone ??= done;
        Primary?.Focus(FocusState.Programmatic);
    }

    protected void Choose(bool accepted)
    {
        if (_reported)
        {
            return;
        }
        _reported = true;
        Accepted = accepted;
        OnDone?.Invoke(accepted);
    }

    protected StackPanel Panel(string title, params UIElement[] children)
    {
        var panel = new StackPanel { Spacing = 10 };
        panel.Children.Add(new TextBlock { Text = title, FontSize = 18, FontWeight = FontWeights.SemiBold });
        foreach (var child in children)
        {
            panel.Children.Add(child);
        }
        return panel;
    }

    protected StackPanel Buttons(string primary, string cancel)
    {
        Primary = new Button { Content = primary, Style = (Style)Application.Current.Resources["AccentButtonStyle"], MinWidth = 96 };
        Primary.Click += (_, _) => Choose(true);
        var close = new Button { Content = cancel, MinWidth = 96 };
        close.Click += (_, _) => Choose(false);
        DialogKeys.Wire(Root, Primary, close);
        return new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 8,
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(0, 6, 0, 0),
            Children = { Primary, close },
        };
    }

    protected static TextBlock Dim(string text) => new()
    {
        Text = text,
        TextWrapping = TextWrapping.Wrap,
        MaxLines = 3,
        Opacity = 0.7,
        FontSize = 12,
    };
}

/// <summary>The capture prompt: the link, its file name (editable when allowed) and the folder.</summary>
public sealed class CaptureConfirmBox : ChoiceBox
{
    private TextBox? _name;
    private TextBox? _folder;
    private string _suggestedName = string.Empty;
    private string _suggestedFolder = string.Empty;

    /// <summary>The file name to save as; an emptied box gives back the suggestion.</summary>
    public string FileName => string.IsNullOrWhiteSpace(_name?.Text) ? _suggestedName : _name!.Text.Trim();

    /// <summary>The folder to save into; an emptied box gives back the suggestion.</summary>
    public string Folder => string.IsNullOrWhiteSpace(_folder?.Text) ? _suggestedFolder : _folder!.Text.Trim();

    public void Build(string url, string name, string folder, bool allowRename)
    {
        _suggestedName = name;
        _suggestedFolder = folder;
        _name = new TextBox { Header = Loc.Get("Confirm_FileName"), Text = name, IsEnabled = allowRename };
        _folder = new TextBox { Header = Loc.Get("Confirm_SaveTo"), Text = folder };
        var panel = Panel(Loc.Get("Confirm_Title"), Dim(url), _name, _folder);
        Root = panel;
        panel.Children.Add(Buttons(Loc.Get("Confirm_Download"), Loc.Get("Common_Cancel")));
    }
}

/// <summary>The referer permission: the site, the full referer on request, and "don't ask again".</summary>
public sealed class RefererChoiceBox : ChoiceBox
{
    private CheckBox? _dontAsk;

    public bool DontAskAgain => _dontAsk?.IsChecked == true;

    public void Build(DownloadItem item, string referer)
    {
        var site = Uri.TryCreate(item.Url ?? string.Empty, UriKind.Absolute, out var uri) ? uri.Host : item.FileName;
        var details = new Expander
        {
            Header = Loc.Get("Referer_Show"),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Content = new TextBlock
            {
                Text = "Referer: " + referer,
                TextWrapping = TextWrapping.Wrap,
                FontFamily = new FontFamily("monospace"),
                FontSize = 12,
                IsTextSelectionEnabled = true,
            },
        };
        _dontAsk = new CheckBox { Content = Loc.Get("Referer_DontAsk") };
        var panel = Panel(Loc.Get("Referer_Title"),
            new TextBlock { Text = string.Format(Loc.Get("Referer_Body"), site), TextWrapping = TextWrapping.Wrap },
            details, _dontAsk);
        Root = panel;
        panel.Children.Add(Buttons(Loc.Get("Referer_Allow"), Loc.Get("Referer_Decline")));
    }
}
