using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using TorteFen.Automation;
using TorteFen.Helpers;

namespace TorteFen.Controls;

/// <summary>
/// One save-location override rule: a file type (or, with no type, a site) and the folder its
/// downloads go to. Every edit calls the owner's callback; the remove button empties the row, so
/// the owner drops it.
/// </summary>
public sealed class CustomRuleItem : Grid
{
    private const string SiteTag = "";
    private readonly ComboBox _who = new() { Width = 150 };
    private readonly TextBox _domain = new() { Width = 180, PlaceholderText = "example.com" };
    private readonly TextBox _folder = new() { MinWidth = 220 };
    private bool _removed;

    public CustomRuleItem(string? typeValue, string domain, string folder, Action onChanged)
    {
        ColumnSpacing = 8;
        for (int i = 0; i < 4; i++)
            ColumnDefinitions.Add(new ColumnDefinition { Width = i == 2 ? new GridLength(1, GridUnitType.Star) : GridLength.Auto });

        _who.Items.Add(new ComboBoxItem { Content = Loc.Get("AutoRule_Kind_Site"), Tag = SiteTag });
        foreach (var type in AutoRule.KnownTypes)
            _who.Items.Add(new ComboBoxItem { Content = type, Tag = type });
        // A type the list does not know is kept as its own entry, so loading never changes a rule.
        if (typeValue is not null && !AutoRule.KnownTypes.Contains(typeValue, StringComparer.OrdinalIgnoreCase))
            _who.Items.Add(new ComboBoxItem { Content = typeValue, Tag = typeValue });
        _who.SelectedIndex = typeValue is null ? 0 : Math.Max(0, _who.Items.Cast<ComboBoxItem>()
            .ToList().FindIndex(i => string.Equals((string)i.Tag, typeValue, StringComparison.OrdinalIgnoreCase)));
        AutomationProperties.SetName(_who, Loc.Get("AutoRule_Kind_Type"));
        _domain.Text = domain;
        _folder.Text = folder;
        _folder.PlaceholderText = Loc.Get("AutoRule_NoFolder");
        AutomationProperties.SetName(_folder, Loc.Get("AutoRule_PickFolder"));
        var remove = new Button { Content = "✕", Padding = new Thickness(8, 4, 8, 4) };
        AutomationProperties.SetName(remove, Loc.Get("Remove"));
        ToolTipService.SetToolTip(remove, Loc.Get("Remove"));

        SetColumn(_who, 0);
        SetColumn(_domain, 1);
        SetColumn(_folder, 2);
        SetColumn(remove, 3);
        Children.Add(_who);
        Children.Add(_domain);
        Children.Add(_folder);
        Children.Add(remove);
        ShowDomain();

        _who.SelectionChanged += (_, _) => { ShowDomain(); onChanged(); };
        _domain.TextChanged += (_, _) => onChanged();
        _folder.TextChanged += (_, _) => onChanged();
        remove.Click += (_, _) => { _removed = true; onChanged(); };
    }

    /// <summary>The type name, or null for a site rule.</summary>
    public string? TypeValue => _who.SelectedItem is ComboBoxItem { Tag: string tag } && tag != SiteTag ? tag : null;

    /// <summary>Removed, or a site rule with neither site nor folder.</summary>
    public bool IsEmpty => _removed
        || (TypeValue is null && string.IsNullOrWhiteSpace(_domain.Text) && string.IsNullOrWhiteSpace(_folder.Text));

    /// <summary>The rule as a CustomRoutes line "who=where"; null while it lacks its site or folder.</summary>
    public string? Rule
    {
        get
        {
            var who = TypeValue is { } type ? "type:" + type : _domain.Text.Trim();
            var where = _folder.Text.Trim();
            return IsEmpty || who.Length == 0 || where.Length == 0 ? null : $"{who}={where}";
        }
    }

    private void ShowDomain() => _domain.Visibility = TypeValue is null ? Visibility.Visible : Visibility.Collapsed;
}
