/*
 * Builds the whole settings screen in code: a left NavigationView lists the pages, and each page
 * is a titled panel whose body comes from a section builder. The constructor creates the scroll
 * host and the navigation first, registers the pages through AddPage in menu order, then hooks
 * selection and opens the General page. Section builders make their rows with the small factories
 * further down (Card, Toggle, TextCard, NumberBox, Folder, ChoiceSelector), each of which binds a
 * control to a starting value and a setter lambda that writes into the shared AppSettings on every
 * change. On the AI page, each provider has its own group of cards, and only the group matching
 * the provider combo box is shown. Login rows write each edit back to the login store and save it
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.UI;

namespace TorteFen.Controls;

/// <summary>
/// The settings view's core: the navigation, the pages built from the section builders of the
/// other parts, their fields, and the small control factories every part calls. Each control
/// writes its setting as it changes; the shared settings object saves itself.
/// </summary>
public sealed partial class SettingsView : UserControl
{
    /// <summary>
    /// The settings object that every control writes into; the constructor stores the same instance
    /// here and in settings.
    /// </summary>
    private readonly AppSettings _settings;
    // The builders of SettingsView.NetworkSections.cs name the same settings object without the underscore.
    private readonly AppSettings settings;
    /// <summary>
    /// Gives the view its folder picker, the default-apps and browser-setup shortcuts, and the list
    /// of browsers shown on the Advanced page.
    /// </summary>
    private readonly ISettingsPlatform _platform;
    private readonly LlmService _llm;
    /// <summary>
    /// The constructor puts the same store into both _logins and loginStore; RefreshLogins reads
    /// and edits it through loginStore.
    /// </summary>
    private readonly SiteLoginStore _logins;
    private SiteLoginStore loginStore;
    /// <summary>
    /// Must be assigned before RefreshLogins runs, since that method clears and refills this
    /// expander's Items.
    /// </summary>
    private SettingsExpander _loginsExpander;
    private readonly NavigationView nav;
    private readonly ScrollViewer host;
    /// <summary>
    /// Maps a page key such as "General" to its page panel; AddPage fills it, and a repeated key
    /// replaces the stored panel while still adding another menu item.
    /// </summary>
    private readonly Dictionary<string, UIElement> panels = new();
    /// <summary>The save-location rule rows (CustomRuleItem).</summary>
    private StackPanel list;

    /// <summary>
    /// The order of steps matters: host and nav have to exist before any AddPage call, because
    /// AddPage appends to nav.MenuItems and the menu shows pages in call order.
    /// </summary>
    public SettingsView(AppSettings settings, ISettingsPlatform platform, LlmService llm, SiteLoginStore logins)
    {
        _settings = settings;
        this.settings = settings;
        _platform = platform;
        _llm = llm;
        _logins = logins;
        loginStore = logins;

        // Only vertical scrolling is allowed, so page content is laid out to the host's width
        // instead of scrolling sideways.
        host = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        };
        // The built-in settings item, back button and pane toggle are hidden, so the pane stays
        // open at 200 pixels and lists only the pages added below.
        nav = new NavigationView
        {
            PaneDisplayMode = NavigationViewPaneDisplayMode.Left,
            IsSettingsVisible = false,
            IsBackButtonVisible = NavigationViewBackButtonVisible.Collapsed,
            IsPaneToggleButtonVisible = false,
            OpenPaneLength = 200,
            Content = host,
        };

        // All section builders run here, in the constructor, so every page's controls exist before
        // the view is first shown; only the Feeds body waits until Loaded.
        AddPage("General", "\uE713", LeftColumn(settings));
        AddPage("Transfers", "\uE896", RightColumn(settings));
        AddPage("Torrents", "\uE8B7", BuildDownloadSection(settings));
        AddPage("Privacy", "\uEA18", BuildPrivacySection());
        AddPage("Exceptions", "\uE72E", BuildExceptionsSection());
        AddPage("Network", "\uE774", BuildProxyDnsSection());
        // The feed page may ask where feeds go in a dialog, which needs the view in a window.
        var feeds = AddPage("Feeds", "\uE8A5", null);
        AddPage("Agents", "\uE99A", BuildAgentSection());
        AddPage("Ai", "\uE945", BuildAiSection());
        // The Advanced page puts two builders' output into one panel, the advanced section above
        // the browser section.
        var advanced = new StackPanel { Spacing = 16 };
        advanced.Children.Add(BuildAdvancedSection(settings));
        advanced.Children.Add(BuildBrowserSection());
        AddPage("Advanced", "\uE90F", advanced);
        AddPage("About", "\uE946", BuildAboutSection());
        // This is an assignment on a shared static, so the newest SettingsView replaces any
        // earlier callback; the discard starts InstallUpdateAsync without awaiting it.
        PageNavigationService.OnNavigateToUpdates = () => _ = InstallUpdateAsync();

        // Subscribed after every page is added and before SelectSection("General") is called
        // below.
        nav.SelectionChanged += OnNavSelectionChanged;
        Loaded += (_, _) =>
        {
            // The ??= builds the feed section only the first time Loaded fires, so if the view is
            // loaded again it keeps the body it already has.
            feeds.Content ??= BuildFeedSection();
        };
        Content = nav;
        SelectSection("General");
    }

    /// <summary>Adds a navigation entry and its page; the returned holder takes the page's body.</summary>
    private ContentControl AddPage(string key, string glyph, UIElement? body)
    {
        // The title key is "Settings_Nav_" plus the page key, e.g. "Privacy" becomes
        // "Settings_Nav_Privacy"; JumpLink uses the same key, so links show the same text as the
        // menu.
        string title = Loc.Get("Settings_Nav_" + key);
        var page = new StackPanel { Spacing = 12, Padding = new Thickness(24, 16, 24, 24), MaxWidth = 960 };
        page.Children.Add(new TextBlock { Text = title, FontSize = 24, FontWeight = FontWeights.SemiBold });
        // Body may be null, as it is for Feeds; the caller then fills the returned holder by
        // setting its Content.
        var holder = new ContentControl
        {
            Content = body,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            HorizontalAlignment = HorizontalAlignment.Stretch,
        };
        page.Children.Add(holder);
        // The key is also stored as the menu item's Tag, which ties the item to this panels entry.
        panels[key] = page;
        nav.MenuItems.Add(new NavigationViewItem
        {
            Content = title,
            Tag = key,
            Icon = new FontIcon { FontFamily = IconFont.Family, Glyph = GlyphMap.Map(glyph) },
        });
        return holder;
    }

    // ---- pages whose builders the handler files lack -------------------------------------

    private StackPanel BuildPrivacySection()
    {
        // Two preset cards sit side by side in a two-column grid: the standard card stays in
        // column 0 and the strict card is moved to column 1.
        var panel = new StackPanel { Spacing = 4 };
        var presets = new Grid { ColumnSpacing = 8 };
        presets.ColumnDefinitions.Add(new ColumnDefinition());
        presets.ColumnDefinitions.Add(new ColumnDefinition());
        var standard = PrivacyLevelCard(PrivacyLevel.Standard, "\uEA18", Loc.Get("Privacy_Standard"),
            [Loc.Get("Privacy_StandardLine1"), Loc.Get("Privacy_StandardLine2")]);
        var strict = PrivacyLevelCard(PrivacyLevel.Strict, "\uE72E", Loc.Get("Privacy_Strict"),
            [Loc.Get("Privacy_StrictLine1"), Loc.Get("Privacy_StrictLine2")]);
        Grid.SetColumn(strict, 1);
        presets.Children.Add(standard);
        presets.Children.Add(strict);
        panel.Children.Add(presets);
        _privacyLevelCaption = Caption(Loc.Get("Privacy_CustomCaption"));
        // The custom-level caption's visibility is decided once here, from the level stored when
        // the page is built.
        _privacyLevelCaption.Visibility = _settings.PrivacyLevel == PrivacyLevel.Custom ? Visibility.Visible : Visibility.Collapsed;
        panel.Children.Add(_privacyLevelCaption);

        panel.Children.Add(Card(Loc.Get("Settings_AntiFingerprint"), Loc.Get("Settings_AntiFingerprintCaption"),
            Toggle(() => _settings.AntiFingerprintEnabled, on => _settings.AntiFingerprintEnabled = on)));
        // Each pair holds a stored transport key and its label; segment i is added from pair i, so
        // the selection handler can index _transport with SelectedIndex.
        _transport = [("Auto", Loc.Get("Settings_TransportAuto")), ("HttpsOnly", Loc.Get("Settings_TransportHttpsOnly"))];
        _transportSeg = new Segmented();
        foreach (var (_, label) in _transport)
        {
            _transportSeg.Items.Add(label);
        }
        SyncTransportSelection();
        _transportSeg.SelectionChanged += (_, _) =>
        {
            // SelectedIndex is -1 while no segment is selected, and this guard keeps that case
            // from indexing _transport.
            if (_transportSeg.SelectedIndex >= 0)
            {
                SetTransport(_transport[_transportSeg.SelectedIndex].Method);
            }
        };
        // Adding the sync to syncCustom lets whatever runs that list set the segment back to the
        // stored transport.
        syncCustom.Add(SyncTransportSelection);
        panel.Children.Add(Card(Loc.Get("Settings_Transport"), Loc.Get("Settings_TransportCaption"), _transportSeg));
        return panel;
    }

    private StackPanel BuildAgentSection()
    {
        var panel = new StackPanel { Spacing = 4 };
        // The master agent switch sits in the expander header, and the log cards are added to its
        // Items below it; the expander starts open.
        _agentControl = new SettingsExpander
        {
            Header = Loc.Get("Settings_AgentControl"),
            Description = Loc.Get("Settings_AgentControlCaption"),
            Content = Switch(_settings.AgentControlEnabled, OnAgentControlToggled),
            IsExpanded = true,
        };
        AddAgentSwitch("Settings_AgentLog", "Settings_AgentLogCaption", _settings.AgentLogEnabled, OnAgentLogToggled);
        _viewAgentLog = new Button { Content = Loc.Get("Settings_AgentViewLog") };
        _viewAgentLog.Click += OnViewAgentLogClick;
        _agentLogRetention = Card(Loc.Get("Settings_AgentLogRetention"), Loc.Get("Settings_AgentLogRetentionCaption"), _viewAgentLog);
        _agentControl.Items.Add(_agentLogRetention);
        // Runs after every agent card exists, so the sync can reach all of them.
        SyncAgentCards();
        panel.Children.Add(_agentControl);
        return panel;
    }

    private StackPanel BuildAiSection()
    {
        var panel = new StackPanel { Spacing = 4 };
        panel.Children.Add(Card(Loc.Get("Settings_AiEnable"), Loc.Get("Settings_AiEnableCaption"), Switch(_settings.AiEnabled, OnAiToggled)));
        // The AI entries of a row's menu, each one shown only while its switch is on.
        panel.Children.Add(Card(Loc.Get("Ctx_Diagnose"), null, Toggle(_settings.AiDiagnoseFailures, on => _settings.AiDiagnoseFailures = on)));
        panel.Children.Add(Card(Loc.Get("Ctx_FindMirrors"), null, Toggle(_settings.AiFindMirrors, on => _settings.AiFindMirrors = on)));
        panel.Children.Add(Card(Loc.Get("Ctx_SmartRename"), null, Toggle(_settings.AiSmartRename, on => _settings.AiSmartRename = on)));
        panel.Children.Add(Card(Loc.Get("Ctx_Summarize"), null, Toggle(_settings.AiSummarize, on => _settings.AiSummarize = on)));
        panel.Children.Add(Card(Loc.Get("Ctx_Organize"), null, Toggle(_settings.AiSmartOrganize, on => _settings.AiSmartOrganize = on)));

        // Each item's Tag holds the stored provider key and its Content holds the localized label;
        // SelectedTag reads the Tag back.
        _providerCombo = new ComboBox { MinWidth = 200 };
        foreach (var provider in new[] { "Off", "Claude", "OpenAiCompatible", "Ollama", "LmStudio", "Gemini", "OperatingSystem" })
        {
            _providerCombo.Items.Add(new ComboBoxItem { Content = Loc.Get("Ai_Provider_" + provider), Tag = provider });
        }
        // Starts expanded only when the stored provider is something other than "Off".
        _providerExpander = new SettingsExpander
        {
            Header = Loc.Get("Settings_AiProvider"),
            Description = Loc.Get("Settings_AiProviderCaption"),
            Content = _providerCombo,
            IsExpanded = _settings.LlmProvider != "Off",
        };

        // The stored key is kept protected: the box shows the unprotected text, and every edit is
        // trimmed and protected again before it is stored, so spaces around a pasted key are never
        // saved.
        SettingsCard KeyCard(string stored, Action<string> set)
        {
            var box = new PasswordBox { Password = SecureStore.UnprotectString(stored), MinWidth = 240 };
            box.PasswordChanged += (_, _) => set(SecureStore.ProtectString(box.Password.Trim()));
            return Card(Loc.Get("Settings_AiKey"), null, box);
        }

        SettingsCard Endpoint(string value, Action<string> set) => TextCard(Loc.Get("Settings_AiEndpoint"), value, set);

        // Each provider group is one card array: endpoint, key where the provider takes one, then
        // the model rows spread in with "..". Ollama and LM Studio have no key card, and their
        // model rows get only an endpoint getter.
        _claudeCards = AddProviderCards([
            Endpoint(_settings.ClaudeEndpoint, v => _settings.ClaudeEndpoint = v),
            KeyCard(_settings.ClaudeApiKey, v => _settings.ClaudeApiKey = v),
            .. AiModelRows(_settings.ClaudeModel, v => _settings.ClaudeModel = v, "Claude",
                () => _settings.ClaudeEndpoint, () => SecureStore.UnprotectString(_settings.ClaudeApiKey))]);
        _openAiCards = AddProviderCards([
            Endpoint(_settings.OpenAiEndpoint, v => _settings.OpenAiEndpoint = v),
            KeyCard(_settings.OpenAiApiKey, v => _settings.OpenAiApiKey = v),
            .. AiModelRows(_settings.OpenAiModel, v => _settings.OpenAiModel = v, "OpenAiCompatible",
                () => _settings.OpenAiEndpoint, () => SecureStore.UnprotectString(_settings.OpenAiApiKey))]);
        _ollamaCards = AddProviderCards([
            Endpoint(_settings.OllamaEndpoint, v => _settings.OllamaEndpoint = v),
            .. AiModelRows(_settings.OllamaModel, v => _settings.OllamaModel = v, "Ollama", () => _settings.OllamaEndpoint)]);
        _lmStudioCards = AddProviderCards([
            Endpoint(_settings.LmStudioEndpoint, v => _settings.LmStudioEndpoint = v),
            .. AiModelRows(_settings.LmStudioModel, v => _settings.LmStudioModel = v, "LmStudio", () => _settings.LmStudioEndpoint)]);
        _geminiCards = AddProviderCards([
            Endpoint(_settings.GeminiEndpoint, v => _settings.GeminiEndpoint = v),
            KeyCard(_settings.GeminiApiKey, v => _settings.GeminiApiKey = v),
            .. AiModelRows(_settings.GeminiModel, v => _settings.GeminiModel = v, "Gemini",
                () => _settings.GeminiEndpoint, () => SecureStore.UnprotectString(_settings.GeminiApiKey))]);
        _osPrepare = new Button { Content = Loc.Get("Ai_OsPrepare") };
        _osPrepare.Click += OnOsPrepareClick;
        _osStatusCard = Card(Loc.Get("Ai_Provider_OperatingSystem"), null, _osPrepare);
        // The operating-system provider has a single card, holding the prepare button.
        _osCards = AddProviderCards(_osStatusCard);

        _testButton = new Button { Content = Loc.Get("Ai_Test") };
        _testButton.Click += OnTestProviderClick;
        _testStatus = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 360, Visibility = Visibility.Collapsed };
        var test = new StackPanel { Spacing = 4 };
        test.Children.Add(_testButton);
        test.Children.Add(_testStatus);
        _testCard = Card(Loc.Get("Ai_Test"), Loc.Get("Ai_TestCaption"), test);
        // The test card goes into the provider area too, but its return value is not kept.
        AddProviderCards(_testCard);

        // FindIndex gives -1 when the stored provider matches no Tag, e.g. an unknown name;
        // Math.Max turns that into 0, which selects "Off".
        int index = _providerCombo.Items.Cast<ComboBoxItem>().ToList().FindIndex(i => (string)i.Tag == _settings.LlmProvider);
        _providerCombo.SelectedIndex = Math.Max(0, index);
        // The first ShowProvider call and the SelectedIndex set above both happen before
        // OnProviderChanged is subscribed, so building the page runs none of that handler's logic.
        ShowProvider(SelectedTag(_providerCombo) ?? "Off");
        _providerCombo.SelectionChanged += OnProviderChanged;

        // The whole provider area is enabled from AiEnabled as stored when the page is built.
        _providerArea = new ContentControl
        {
            Content = _providerExpander,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            IsEnabled = _settings.AiEnabled,
        };
        panel.Children.Add(_providerArea);
        return panel;
    }

    // ---- control factories ---------------------------------------------------------------

    /// <summary>One settings row: a header, an optional description and the control.</summary>
    private static SettingsCard Card(string header, string? description, object? content) =>
        new() { Header = header, Description = description, Content = content };

    /// <summary>
    /// Lines and ActionCard build exactly the same row as Card.
    /// </summary>
    private static SettingsCard Lines(string header, string? description, object? content) => Card(header, description, content);

    private static SettingsCard ActionCard(string header, string? description, object? content) => Card(header, description, content);

    /// <summary>A text setting; it stores the trimmed text on every change.</summary>
    private static SettingsCard TextCard(string header, string value, Action<string> set)
    {
        // A null value is shown as an empty box; every edit stores the trimmed text.
        var box = new TextBox { Text = value ?? string.Empty, MinWidth = 260 };
        box.TextChanged += (_, _) => set(box.Text.Trim());
        return Card(header, null, box);
    }

    /// <summary>A plain switch that writes every change.</summary>
    private static ToggleSwitch Toggle(bool value, Action<bool> set)
    {
        var toggle = new ToggleSwitch { IsOn = value };
        toggle.Toggled += (_, _) => set(toggle.IsOn);
        return toggle;
    }

    private static ToggleSwitch Switch(bool value, Action<bool> set) => Toggle(value, set);

    /// <summary>
    /// A whole-number entry from <paramref name="min"/> to <paramref name="max"/>. A blank entry or
    /// one out of range is refused: the box goes back to the last good value and nothing is stored.
    /// </summary>
    private static Microsoft.UI.Xaml.Controls.NumberBox NumberBox(int value, int min, int max, double width,
        Action<int> set, int small, int large)
    {
        var box = new Microsoft.UI.Xaml.Controls.NumberBox
        {
            Value = value,
            Width = width,
            SmallChange = small,
            LargeChange = large,
            SpinButtonPlacementMode = NumberBoxSpinButtonPlacementMode.Compact,
        };
        // last is captured per box and holds the last accepted value, which is both the value
        // restored after a rejected entry and the value compared against to skip repeats.
        int last = value;
        box.ValueChanged += (_, e) =>
        {
            double entered = e.NewValue;
            // With min 0 and max 100, entering 150, 2.5 or a blank (NaN) resets the box to last,
            // e.g. 20. That reset raises ValueChanged again with 20, which passes these checks and
            // then stops at the equality test below, so nothing is stored.
            if (double.IsNaN(entered) || entered < min || entered > max || entered != Math.Round(entered))
            {
                box.Value = last;
                return;
            }
            // An unchanged value, including the echo from a reset, is not passed to set.
            if ((int)entered == last)
            {
                return;
            }
            last = (int)entered;
            set(last);
        };
        return box;
    }

    private static Microsoft.UI.Xaml.Controls.NumberBox NumberInput(int value, int min, int max, double width,
        Action<int> set, int small, int large) => NumberBox(value, min, max, width, set, small, large);

    private static Microsoft.UI.Xaml.Controls.NumberBox Number(int value, int min, int max, double width,
        Action<int> set, int small, int large) => NumberBox(value, min, max, width, set, small, large);

    /// <summary>A folder setting: the path as the description and a button that picks another.</summary>
    private SettingsCard Folder(string header, string value, Action<string> set)
    {
        // The card's description shows the current path, and the button opens the platform folder
        // picker.
        var change = new Button { Content = Loc.Get("Settings_Change") };
        var card = Card(header, value, change);
        change.Click += async (_, _) =>
        {
            string? folder = await _platform.PickFolderAsync();
            // A cancelled pick or a blank path stores nothing and leaves the shown path as it was.
            if (string.IsNullOrWhiteSpace(folder))
            {
                return;
            }
            set(folder);
            // The description is updated after set, so the card shows the path that was just
            // stored.
            card.Description = folder;
        };
        return card;
    }

    private SettingsCard FolderCard(string header, string value, Action<string> set) => Folder(header, value, set);

    /// <summary>One segment per choice; picking one passes its key on.</summary>
    private static Segmented ChoiceSelector((string Key, string Label)[] choices, string current, Action<string> apply)
    {
        var segments = new Segmented();
        foreach (var (_, label) in choices)
        {
            segments.Items.Add(label);
        }
        // A current key that is not among the choices gives -1, so no segment starts selected; the
        // selection is set before the handler is attached, so building does not call apply.
        segments.SelectedIndex = Array.FindIndex(choices, c => c.Key == current);
        segments.SelectionChanged += (_, _) =>
        {
            if (segments.SelectedIndex >= 0)
            {
                apply(choices[segments.SelectedIndex].Key);
            }
        };
        return segments;
    }

    private static Segmented Segments((string Key, string Label)[] choices, string current, Action<string> apply) =>
        ChoiceSelector(choices, current, apply);

    private static TextBlock Caption(string text) =>
        new() { Text = text, TextWrapping = TextWrapping.Wrap, FontSize = 12, Opacity = 0.7, Margin = new Thickness(0, 2, 0, 4) };

    private static TextBlock Hint(string text) => Caption(text);

    private static TextBlock SectionNote(string text) => Caption(text);

    private static TextBlock Subheader(string text) =>
        new() { Text = text, FontSize = 16, FontWeight = FontWeights.SemiBold, Margin = new Thickness(0, 12, 0, 4) };

    private static TextBlock SectionHeader(string text) => Subheader(text);

    /// <summary>A link to another settings page.</summary>
    private HyperlinkButton JumpLink(string sectionKey)
    {
        // The link reuses the menu title key, and a click selects that page in the navigation.
        var link = new HyperlinkButton { Content = Loc.Get("Settings_Nav_" + sectionKey) };
        link.Click += (_, _) => SelectSection(sectionKey);
        return link;
    }

    private HyperlinkButton LinkText(string sectionKey) => JumpLink(sectionKey);

    /// <summary>
    /// A ComboBoxItem yields its Tag as a string, or null if the Tag is not a string; a plain
    /// string item is returned as is.
    /// </summary>
    private static string? SelectedTag(ComboBox box) =>
        box.SelectedItem is ComboBoxItem item ? item.Tag as string : box.SelectedItem as string;

    private static void ShowCards(SettingsCard[] cards, bool show)
    {
        foreach (var card in cards)
        {
            card.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>An expandable card with a Markdown text (plain text when nothing renders).</summary>
    private SettingsExpander AboutDetailCard(string title, string body)
    {
        var text = new RichTextBlock { TextWrapping = TextWrapping.Wrap, IsTextSelectionEnabled = true, Margin = new Thickness(16, 8, 16, 8) };
        // When Render reports that nothing was rendered, the raw body is shown as a single plain
        // paragraph.
        if (!MarkdownRichText.Render(body, text))
        {
            text.Blocks.Add(new Microsoft.UI.Xaml.Documents.Paragraph { Inlines = { new Microsoft.UI.Xaml.Documents.Run { Text = body } } });
        }
        var expander = new SettingsExpander { Header = title };
        expander.Items.Add(text);
        return expander;
    }

    // ---- actions -------------------------------------------------------------------------

    /// <summary>Writes the complete rule rows to CustomRoutes, one "who=where" line each.</summary>
    private void UpdateSettingsState()
    {
        // Rows whose Rule is null are dropped by OfType<string>; rules "a=b" and "c=d" are stored
        // as "a=b\nc=d", and no rules at all stores null instead of an empty string.
        var rules = list.Children.OfType<CustomRuleItem>().Select(r => r.Rule).OfType<string>().ToList();
        _settings.CustomRoutes = rules.Count == 0 ? null : string.Join("\n", rules);
    }

    /// <summary>Lists the saved logins, each editable in place and removable.</summary>
    private void RefreshLogins()
    {
        // Rebuilds every row from the store; the remove button calls this again after taking a
        // login out.
        _loginsExpander.Items.Clear();
        // The loop runs over a copy of the store's items.
        foreach (var login in loginStore.Items.ToList())
        {
            var site = new TextBox { Text = login.Site, PlaceholderText = "example.com", Width = 180 };
            var user = new TextBox { Text = login.UserName, PlaceholderText = Loc.Get("Settings_LoginUser"), Width = 160 };
            var password = new PasswordBox { Password = SecureStore.UnprotectString(login.Password), Width = 160 };
            // Every keystroke writes the field and saves the whole store: the site is normalized,
            // the user name is trimmed, and the password is protected without trimming.
            site.TextChanged += (_, _) => { login.Site = AppSettings.NormalizeSite(site.Text); loginStore.Save(); };
            user.TextChanged += (_, _) => { login.UserName = user.Text.Trim(); loginStore.Save(); };
            password.PasswordChanged += (_, _) => { login.Password = SecureStore.ProtectString(password.Password); loginStore.Save(); };
            var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
            row.Children.Add(site);
            row.Children.Add(user);
            row.Children.Add(password);
            // The remove button takes the login out of the store's list and then redraws all rows.
            row.Children.Add(new Button { Content = "✕" }.WithClick(() => { loginStore.Items.Remove(login); RefreshLogins(); }));
            _loginsExpander.Items.Add(Card(Loc.Get("Settings_Login"), null, row));
        }
    }

    /// <summary>
    /// ConnectAsync and ApplyBrowserTargetAsync both simply hand the target to SetUpBrowserAsync.
    /// </summary>
    private Task ConnectAsync(BrowserTarget target) => SetUpBrowserAsync(target);

    private Task ApplyBrowserTargetAsync(BrowserTarget target) => SetUpBrowserAsync(target);

    /// <summary>
    /// The dialog takes the view's XamlRoot, so the view has to be in a window; the setup file is
    /// revealed only when the primary button is chosen.
    /// </summary>
    private async Task ShowBrowserSetupHelpAsync()
    {
        var help = new ContentDialog
        {
            XamlRoot = XamlRoot,
            Title = Loc.Get("Settings_BrowserSetupTitle"),
            Content = new TextBlock { Text = Loc.Get("Settings_BrowserSetupHelp"), TextWrapping = TextWrapping.Wrap },
            PrimaryButtonText = Loc.Get("Settings_BrowserSetupReveal"),
            CloseButtonText = Loc.Get("Common_Close"),
        };
        if (await help.ShowAsync() == ContentDialogResult.Primary)
        {
            _platform.RevealBrowserSetupFile();
        }
    }

    /// <summary>
    /// Starts the update check without awaiting it, so the click returns at once.
    /// </summary>
    private void UpdatePanelUI() => _ = CheckUpdateAsync();

    private static string PrivacyMarkdown() => Loc.Get("Settings_PrivacyText");

    /// <summary>A document shipped beside the app; a note when it is not there.</summary>
    private static string ReadProjectDoc(string fileName)
    {
        // Looks for the file in the app's base directory; if it is missing, the page shows a
        // localized note with the file name filled in.
        string path = Path.Combine(AppContext.BaseDirectory, fileName);
        return File.Exists(path) ? File.ReadAllText(path) : Loc.Get("Settings_DocMissing", fileName);
    }
}
