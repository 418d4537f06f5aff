/*
 * Builds the page's navigation rail and toolbar in code: each Init method takes elements a caller
 * has already created, stores them in fields, and gives each the same Name as its field. The Init
 * methods also apply icon fonts, brushes, button styles and click handlers looked up by key in the
 * application resources. Every lookup goes through FindAppResource, so a missing resource, or one
 * of the wrong type, is skipped and the element keeps its defaults. The fields stay null until
 * their Init method runs, so code that reads them must run after initialization.
 */
using TorteFen.Commands;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System.Diagnostics;
using Windows.Storage;


namespace TorteFen;

public sealed partial class MainPage : Page
{
    /// <summary>
    /// Each field is assigned only by its Init method, through Named with nameof, so renaming a
    /// field also renames the element it holds.
    /// </summary>
    private TextBlock NavDownloadsLabel;
    private Button NavDownloads;
    private StackPanel NavViewsList;
    private Border NavFeedsPill;
    private TextBlock NavFeedsLabel;
    private TextBlock FeedsBadgeText;
    private Border FeedsBadge;
    private Button NavFeeds;
    private TextBlock NavIncognitoIcon;
    private TextBlock NavIncognitoLabel;
    private Button NavIncognito;
    private Border NavSettingsPill;
    private TextBlock NavSettingsLabel;
    private Button NavSettings;
    private TextBlock NavExitLabel;
    private Button NavExit;
    private Grid NavRail;
    private TextBlock PageTitle;
    private TextBlock ClearButtonLabel;
    private Button ClearButton;
    private MenuFlyout WhenDoneMenu;
    private TextBlock WhenDoneLabel;
    private Button WhenDoneButton;
    private Button PauseAllButton;
    private Button ResumeAllButton;

    public MainPage()
    {
        this.InitializeComponent();
        this.Loaded += (s, e) =>
        {
            // Only writes to the debug output whether EngineViewModel is set when the page loads;
            // no state changes.
            Debug.WriteLine($"[MainPage] Loaded - EngineViewModel is {(this.EngineViewModel != null ? "NOT NULL" : "NULL")}");
        };
    }

    /// <summary>
    /// Returns null in three cases: there is no current Application, the key is absent, or the
    /// stored value is not a T, because the as cast yields null instead of throwing. Callers check
    /// for null and then leave the element's property unchanged.
    /// </summary>
    private static T FindAppResource<T>(string key) where T : class
    {
        var resources = Application.Current?.Resources;
        if (resources != null && resources.TryGetValue(key, out var value))
        {
            return value as T;
        }
        return null;
    }

    /// <summary>
    /// Sets Name and returns the same instance, so one expression can both name an element and
    /// assign it to a field.
    /// </summary>
    private static T Named<T>(T element, string name) where T : FrameworkElement
    {
        element.Name = name;
        return element;
    }

    // Glyph text shown with the file-type icon font; a null brush key keeps the inherited foreground.
    private static void ApplyIcon(TextBlock icon, string brushKey)
    {
        // Only the font family and foreground change; the glyph text is whatever the caller
        // already put in the TextBlock.
        var font = FindAppResource<FontFamily>("FileTypeFont");
        if (font != null)
        {
            icon.FontFamily = font;
        }

        if (brushKey != null)
        {
            var brush = FindAppResource<Brush>(brushKey);
            if (brush != null)
            {
                icon.Foreground = brush;
            }
        }
    }

    private static void ApplyButton(Button button, string styleKey, RoutedEventHandler click)
    {
        // Style is replaced only when the key resolves to a Style. Handlers are added with +=, so
        // running an Init method twice on one button makes a single click call the handler twice.
        // A null click adds nothing.
        var style = FindAppResource<Style>(styleKey);
        if (style != null)
        {
            button.Style = style;
        }

        if (click != null)
        {
            button.Click += click;
        }
    }

    private void InitNavDownloads(TextBlock icon, TextBlock label, Button button)
    {
        ApplyIcon(icon, "AppIconBrush");
        NavDownloadsLabel = Named(label, nameof(NavDownloadsLabel));
        NavDownloads = Named(button, nameof(NavDownloads));
        ApplyButton(button, "RailItemStyle", NavDownloads_Click);
    }

    private void InitNavViewsList(StackPanel list)
    {
        NavViewsList = Named(list, nameof(NavViewsList));
    }

    private void InitNavFeeds(Border pill, TextBlock icon, TextBlock label, TextBlock badgeText, Border badge, Button button)
    {
        NavFeedsPill = Named(pill, nameof(NavFeedsPill));
        ApplyIcon(icon, "AppIconBrush");
        NavFeedsLabel = Named(label, nameof(NavFeedsLabel));
        FeedsBadgeText = Named(badgeText, nameof(FeedsBadgeText));
        FeedsBadge = Named(badge, nameof(FeedsBadge));
        NavFeeds = Named(button, nameof(NavFeeds));
        ApplyButton(button, "RailItemStyle", NavFeeds_Click);
    }

    private void InitRailDivider(Border divider)
    {
        // The divider is neither named nor kept in a field; only its background is set, and only
        // when the brush resource exists.
        var brush = FindAppResource<Brush>("DividerStrokeColorDefaultBrush");
        if (brush != null)
        {
            divider.Background = brush;
        }
    }

    private void InitNavIncognito(TextBlock icon, TextBlock label, Button button)
    {
        // This is the only icon kept in a field; the other rail and toolbar icons are styled but
        // not stored.
        NavIncognitoIcon = Named(icon, nameof(NavIncognitoIcon));
        ApplyIcon(icon, "AppIconBrush");
        NavIncognitoLabel = Named(label, nameof(NavIncognitoLabel));
        NavIncognito = Named(button, nameof(NavIncognito));
        ApplyButton(button, "RailItemStyle", NavIncognito_Click);
    }

    private void InitNavSettings(Border pill, TextBlock icon, TextBlock label, Button button)
    {
        NavSettingsPill = Named(pill, nameof(NavSettingsPill));
        ApplyIcon(icon, "AppIconBrush");
        NavSettingsLabel = Named(label, nameof(NavSettingsLabel));
        NavSettings = Named(button, nameof(NavSettings));
        ApplyButton(button, "RailItemStyle", NavSettings_Click);
    }

    private void InitNavExit(TextBlock icon, TextBlock label, Button button)
    {
        ApplyIcon(icon, "AppIconBrush");
        NavExitLabel = Named(label, nameof(NavExitLabel));
        NavExit = Named(button, nameof(NavExit));
        ApplyButton(button, "RailItemStyle", NavExit_Click);
    }

    private void InitNavRail(Grid rail)
    {
        NavRail = Named(rail, nameof(NavRail));
        // Grid.Row and Grid.Column are attached properties that take effect only when the rail's
        // parent is a Grid; row 1, column 0 puts it in that grid's second row and first column.
        Grid.SetRow(rail, 1);
        Grid.SetColumn(rail, 0);
    }

    private void InitPageTitle(TextBlock title)
    {
        PageTitle = Named(title, nameof(PageTitle));
    }

    private void InitClearButton(TextBlock icon, TextBlock label, Button button)
    {
        ApplyIcon(icon, "ToolbarIconBrush");
        ClearButtonLabel = Named(label, nameof(ClearButtonLabel));
        ClearButton = Named(button, nameof(ClearButton));
        ApplyButton(button, "ToolbarButtonStyle", ClearButton_Click);
    }

    private void InitWhenDone(MenuFlyout menu, TextBlock icon, TextBlock label, TextBlock chevron, Button button)
    {
        // MenuFlyout is not a FrameworkElement, so Named cannot take it and it is stored unnamed.
        WhenDoneMenu = menu;
        ApplyIcon(icon, "ToolbarIconBrush");
        WhenDoneLabel = Named(label, nameof(WhenDoneLabel));
        ApplyIcon(chevron, null);
        WhenDoneButton = Named(button, nameof(WhenDoneButton));
        // No click handler is passed because assigning Flyout makes the button open the menu
        // itself when clicked.
        ApplyButton(button, "ToolbarButtonStyle", null);
        button.Flyout = menu;
    }

    private void InitPauseAll(TextBlock icon, Button button)
    {
        ApplyIcon(icon, "ToolbarIconBrush");
        PauseAllButton = Named(button, nameof(PauseAllButton));
        ApplyButton(button, "ToolbarButtonStyle", PauseAllButton_Click);
    }

    private void InitResumeAll(TextBlock icon, Button button)
    {
        ApplyIcon(icon, "ToolbarIconBrush");
        ResumeAllButton = Named(button, nameof(ResumeAllButton));
        ApplyButton(button, "ToolbarButtonStyle", ResumeAllButton_Click);
    }
}
