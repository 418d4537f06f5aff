/*
 * Wires the settings page's controls to the shared settings object: each handler writes one
 * setting, then updates the controls that depend on it, such as enabling sub-cards under a master
 * switch or showing only the chosen AI provider's cards. Privacy switches built by Toggle each
 * register a resync action. Picking a preset card applies that level and replays those actions,
 * while changing any switch or the transport by hand marks the level Custom. Update checks,
 * pickers, on-device model preparation and the provider test are awaited through the platform
 * service, the model or the LLM client. The triggering button is disabled while each runs, except
 * for folder and executable picks. Every control field must be assigned before its handlers can
 * fire, since none of them is null-checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Text;

namespace TorteFen.Controls;

/// <summary>
/// Settings page. Every group is a SettingsCard / SettingsExpander.
/// </summary>
public sealed partial class SettingsView : UserControl
{
    /// <summary>
    /// Written into both the box and the settings by the reset button; it is not used while
    /// anti-fingerprinting locks the field.
    /// </summary>
    private const string DefaultUserAgent = "TorteFen/1.0 (Windows NT 10.0; Win64; x64) DownloadManager";

    /// <summary>
    /// One entry per preset card created by PrivacyLevelCard, so a selection can check exactly the
    /// card whose level matches and clear the rest.
    /// </summary>
    private readonly List<(PrivacyLevel Level, Microsoft.UI.Xaml.Controls.Primitives.ToggleButton Card)> _privacyCards = new();
    /// <summary>
    /// Each action re-reads one privacy setting into its switch; ApplyPrivacySelection runs them
    /// all after a preset rewrites the settings.
    /// </summary>
    private readonly List<Action> syncCustom = new();
    private TextBlock _privacyLevelCaption;
    /// <summary>
    /// True only while ApplyPrivacySelection replays syncCustom, so that changes it causes are not
    /// mistaken for hand edits that mean Custom.
    /// </summary>
    private bool _syncingPrivacyCustom;
    /// <summary>
    /// Segment order matches the segmented control's items, so an index found here is also the
    /// index to select.
    /// </summary>
    private (string Method, string Label)[] _transport;
    private Segmented _transportSeg;

    private SettingsCard[] _throttleSubs;
    private SettingsCard[] _retrySubs;
    private SettingsCard[] _scanSubs;
    private TextBox _scannerPathBox;
    private TextBox _scannerArgsBox;

    private TextBox _userAgentBox;
    private Button _resetUserAgent;
    private TextBlock _userAgentLockNote;

    private Button _getUpdate;
    private Button _checkUpdate;
    private TextBlock _updateStatus;

    private SettingsExpander _agentControl;
    private SettingsCard _agentLogRetention;
    private Button _viewAgentLog;
    private ContentControl _providerArea;
    private SettingsExpander _providerExpander;
    private SettingsCard _osStatusCard;
    private Button _osPrepare;
    private Button _testButton;
    private TextBlock _testStatus;
    private SettingsCard[] _claudeCards;
    private SettingsCard[] _openAiCards;
    private SettingsCard[] _ollamaCards;
    private SettingsCard[] _lmStudioCards;
    private SettingsCard[] _geminiCards;
    private SettingsCard[] _osCards;
    private SettingsCard _testCard;
    private ComboBox _providerCombo;

    private StackPanel _exceptionList;
    private SettingsCard _exceptionEmpty;
    private TextBox _siteBox;

    private StackPanel _customProxy;
    private TextBox _proxyHost;
    private TextBox _proxyUser;
    private PasswordBox _proxyPassword;

    /// <summary>Editor for one routing rule: an extension or a type, and the
    /// folder its files go to.</summary>
    private (Microsoft.UI.Xaml.FrameworkElement panel, Func<string> build) AddRuleEditor()
    {
        // The kind picker's Tag, not its localized text, decides the layout and the rule format,
        // so translations cannot change the saved rule.
        var kindBox = new ComboBox { Width = 128 };
        kindBox.Items.Add(new ComboBoxItem { Content = Loc.Get("AutoRule_Kind_Extension"), Tag = "extension" });
        kindBox.Items.Add(new ComboBoxItem { Content = Loc.Get("AutoRule_Kind_Type"), Tag = "type" });
        var typeBox = new ComboBox { Width = 156 };
        foreach (var t in TorteFen.Automation.AutoRule.KnownTypes) typeBox.Items.Add(t);
        var extBox = new TextBox { Width = 156, PlaceholderText = Loc.Get("AutoRule_Extension_Placeholder") };
        var pickText = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            Opacity = 0.7,
            Text = Loc.Get("AutoRule_NoFolder"),
        };
        // Captured by the pick handler and the build function; it stays null until a folder is
        // picked, and until then build yields no rule.
        string currentFolder = null;
        var pick = new Button { Content = Loc.Get("AutoRule_PickFolder") };
        pick.Click += async (_, _) =>
        {
            var folder = await _platform.PickFolderAsync();
            // A cancelled picker returns null and leaves any earlier folder and its label in
            // place.
            if (folder is null) return;
            currentFolder = folder;
            pickText.Text = folder;
            UpdateSettingsState();
        };

        // Columns are kind, value box, an unused auto column, a star column for the folder picker,
        // and the remove button.
        var row = new Grid { ColumnSpacing = 8 };
        row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        // Rebuilds the row from scratch on each kind change. The combo and text boxes are reused,
        // so text typed into the extension box survives a switch to type and back. The value
        // column shows the type list only when the "type" tag is selected; otherwise, including
        // before any choice, it shows the extension box.
        void Layout()
        {
            row.Children.Clear();
            bool byType = SelectedTag(kindBox) == "type";
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(kindBox, 0); row.Children.Add(kindBox);
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(byType ? typeBox : extBox, 1);
            row.Children.Add(byType ? typeBox : extBox);
            var folderStack = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalAlignment = VerticalAlignment.Center,
            };
            folderStack.Children.Add(pick);
            folderStack.Children.Add(pickText);
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(folderStack, 3);
            row.Children.Add(folderStack);
            var remove = new Button
            {
                Content = new FontIcon
                {
                    FontFamily = IconFont.Family,
                    Glyph = GlyphMap.Map("Delete"),
                    FontSize = 14,
                },
                Padding = new Thickness(8, 4, 8, 4),
            };
            AutomationProperties.SetName(remove, Loc.Get("Remove"));
            // Removing the row also drops its build function from what the page collects, so the
            // settings state is recomputed right away.
            remove.Click += (_, _) =>
            {
                list.Children.Remove(row);
                UpdateSettingsState();
            };
            ToolTipService.SetToolTip(remove, Loc.Get("Remove"));
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(remove, 4);
            row.Children.Add(remove);
        }

        kindBox.SelectionChanged += (_, _) =>
        {
            Layout();
            UpdateSettingsState();
        };

        Layout();

        // The build function returns null for an incomplete editor: no folder, type mode with no
        // type picked, or a blank extension. For example, extension text " .zip " with folder
        // D:\Archive yields ".zip = D:\Archive". Type mode yields "type:" plus the selected type's
        // tag before the folder.
        return (row, () =>
        {
            if (string.IsNullOrEmpty(currentFolder)) return null;
            if (SelectedTag(kindBox) == "type")
            {
                var t = SelectedTag(typeBox);
                return t is null ? null : $"type:{t} = {currentFolder}";
            }
            if (string.IsNullOrWhiteSpace(extBox.Text)) return null;
            return $"{extBox.Text.Trim()} = {currentFolder}";
        });
    }

    private void SetThrottleSubsEnabled(bool on)
    {
        // The sub-cards stay visible but inert while the schedule is off, so their values are kept
        // for when it is turned back on.
        foreach (var card in _throttleSubs) card.IsEnabled = on;
    }

    private void OnThrottleToggled(bool on)
    {
        _settings.ScheduledThrottleEnabled = on;
        SetThrottleSubsEnabled(on);
    }

    private void SetRetrySubsEnabled(bool on)
    {
        foreach (var card in _retrySubs) card.IsEnabled = on;
    }

    private void OnRetryToggled(bool on)
    {
        _settings.AutoRetryEnabled = on;
        SetRetrySubsEnabled(on);
    }

    private void OnScannerPathChanged(object sender, TextChangedEventArgs e)
        => _settings.ScannerPath = _scannerPathBox.Text.Trim();

    private async void OnBrowseScannerClick(object sender, RoutedEventArgs e)
    {
        var path = await _platform.PickExecutableAsync();
        if (path is null) return;
        _scannerPathBox.Text = path;
        // Set directly as well as through the box, so the settings hold the picked path even if
        // the text handler trims it.
        _settings.ScannerPath = path;
    }

    private void OnScannerArgsChanged(object sender, TextChangedEventArgs e)
        => _settings.ScannerArguments = _scannerArgsBox.Text;

    private void SetScanSubsEnabled(bool on)
    {
        foreach (var card in _scanSubs) card.IsEnabled = on;
    }

    private void OnScanToggled(bool on)
    {
        _settings.ScanOnCompletion = on;
        SetScanSubsEnabled(on);
    }

    private void OnUserAgentChanged(object sender, TextChangedEventArgs e)
    {
        // While locked, the box shows the browser profile's agent. This guard stops
        // SyncUserAgentLock's text change from overwriting the user's own stored agent.
        if (!_settings.AntiFingerprint)
            _settings.UserAgent = _userAgentBox.Text;
    }

    private void OnResetUserAgentClick(object sender, RoutedEventArgs e)
    {
        _userAgentBox.Text = DefaultUserAgent;
        _settings.UserAgent = DefaultUserAgent;
    }

    /// <summary>While anti-fingerprinting is on, the user agent is the browser
    /// profile's and cannot be edited.</summary>
    private void SyncUserAgentLock()
    {
        bool locked = _settings.AntiFingerprint;
        _userAgentBox.IsEnabled = !locked;
        _resetUserAgent.IsEnabled = !locked;
        // On unlock the box goes back to the stored agent, which the guard in OnUserAgentChanged
        // kept unchanged while locked.
        _userAgentBox.Text = locked ? BrowserProfile.UserAgent : _settings.UserAgent;
        _userAgentLockNote.Visibility = locked ? Visibility.Visible : Visibility.Collapsed;
    }

    private void OnAntiFingerprintChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "AntiFingerprint")
            _userAgentBox.DispatcherQueue.TryEnqueue(SyncUserAgentLock);
    }

    private void OnUserAgentUnloaded(object sender, RoutedEventArgs e)
        => _settings.PropertyChanged -= OnAntiFingerprintChanged;

    private RoutedEventHandler UseBrowserOnClick(BrowserTarget target)
        => async (_, _) => await ApplyBrowserTargetAsync(target);

    private async Task InstallUpdateAsync()
    {
        // When updating only opens a download page, there is no install result to report, so the
        // button and status are left as they are.
        if (_platform.UpdateOpensBrowser)
        {
            await _platform.RunUpdateAsync();
            return;
        }
        _getUpdate.IsEnabled = false;
        _updateStatus.Text = Loc.Get("Settings_Updating");
        bool installed = await _platform.RunUpdateAsync();
        _getUpdate.IsEnabled = true;
        _updateStatus.Text = Loc.Get(installed ? "Settings_UpdateInstalled" : "Settings_UpdateCheckFailed");
        // Hidden after success so the same update cannot be started twice; after a failure the
        // button stays available for a retry.
        if (installed) _getUpdate.Visibility = Visibility.Collapsed;
    }

    private async Task CheckUpdateAsync()
    {
        // Any offer from an earlier check is withdrawn first, so an install button never outlives
        // a check that found nothing.
        _getUpdate.Visibility = Visibility.Collapsed;
        if (!_platform.UpdateSupported)
        {
            // Without update support the check button stays disabled for the rest of the page's
            // life and no check is made.
            _checkUpdate.IsEnabled = false;
            _updateStatus.Text = Loc.Get("Settings_UpdateStoreOnly");
            return;
        }
        _checkUpdate.IsEnabled = false;
        _updateStatus.Text = Loc.Get("Settings_Checking");
        var availability = await _platform.CheckForUpdateAsync();
        _checkUpdate.IsEnabled = true;
        switch (availability)
        {
            case UpdateAvailability.UpToDate:
                _updateStatus.Text = Loc.Get("Settings_UpToDate");
                break;
            case UpdateAvailability.Available:
                _updateStatus.Text = Loc.Get(_platform.UpdateOpensBrowser
                    ? "Settings_UpdateAvailableRelease" : "Settings_UpdateAvailableStore");
                // Relabels the install button only in browser mode; otherwise it keeps its default
                // content.
                if (_platform.UpdateOpensBrowser)
                    _getUpdate.Content = Loc.Get("Settings_OpenDownloadPage");
                _getUpdate.Visibility = Visibility.Visible;
                break;
            // Any result other than up-to-date or available, including a failed check, is reported
            // as a failure.
            default:
                _updateStatus.Text = Loc.Get("Settings_UpdateCheckFailed");
                break;
        }
    }

    private async void OnGetUpdateClick(object sender, RoutedEventArgs e) => await InstallUpdateAsync();

    private async void OnCheckUpdateClick(object sender, RoutedEventArgs e) => await CheckUpdateAsync();

    private ToggleSwitch Toggle(Func<bool> read, Action<bool> write)
    {
        var t = new ToggleSwitch
        {
            IsOn = read(),
        };
        t.Toggled += (_, _) =>
        {
            // Toggled also fires when a syncCustom action sets IsOn from code. In that case the
            // switch already equals the setting, so nothing is written and the level is not forced
            // to Custom.
            if (t.IsOn == read()) return;
            write(t.IsOn);
            SettleCustomPrivacy();
        };
        // Registers this switch for resync, so a preset applied elsewhere moves it to the new
        // stored value.
        syncCustom.Add(() => t.IsOn = read());
        return t;
    }

    /// <summary>The Security-card strength picker: one card per preset, chosen by
    /// touch or keyboard. A custom combination belongs to no preset, so no card
    /// stays selected until one is chosen again.</summary>
    private Microsoft.UI.Xaml.Controls.Primitives.ToggleButton PrivacyLevelCard(
        PrivacyLevel level,
        string glyph,
        string title,
        string[] consequences)
    {
        var body = new StackPanel { Spacing = 6 };
        var head = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 8,
        };
        head.Children.Add(new FontIcon
        {
            FontFamily = IconFont.Family,
            Glyph = GlyphMap.Map(glyph),
            FontSize = 16,
            VerticalAlignment = VerticalAlignment.Center,
        });
        head.Children.Add(new TextBlock
        {
            Text = title,
            FontSize = 14,
            FontWeight = FontWeights.SemiBold,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = VerticalAlignment.Center,
        });
        body.Children.Add(head);
        foreach (var line in consequences)
        {
            body.Children.Add(new TextBlock
            {
                Text = line,
                FontSize = 12,
                Opacity = 0.85,
                TextWrapping = TextWrapping.Wrap,
            });
        }

        var card = new Microsoft.UI.Xaml.Controls.Primitives.ToggleButton
        {
            Content = body,
            Padding = new Thickness(14, 12, 14, 14),
            CornerRadius = new CornerRadius(8),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            HorizontalContentAlignment = HorizontalAlignment.Left,
            VerticalContentAlignment = VerticalAlignment.Top,
            IsChecked = _settings.PrivacyLevel == level,
        };
        AutomationProperties.SetName(card, title);
        card.Click += (_, _) => ApplyPrivacySelection(level);
        _privacyCards.Add((level, card));
        return card;
    }

    private void ApplyPrivacySelection(PrivacyLevel level)
    {
        _settings.ApplyPrivacyLevel(level);
        // Checked state is set by hand for every card because each ToggleButton toggles on its own
        // when clicked and does not know about the others.
        foreach (var (cardLevel, button) in _privacyCards)
            button.IsChecked = cardLevel == level;
        // The caption appears only for Custom, which no card represents.
        _privacyLevelCaption.Visibility = level == PrivacyLevel.Custom ? Visibility.Visible : Visibility.Collapsed;
        _syncingPrivacyCustom = true;
        // The finally clears the flag even if a sync action throws, otherwise later hand edits
        // would no longer switch the level to Custom.
        try
        {
            foreach (var sync in syncCustom) sync();
        }
        finally
        {
            _syncingPrivacyCustom = false;
        }
    }

    /// <summary>Any individual switch deviating from a preset is the Custom level —
    /// the chosen preset card is put down rather than misreporting a combination.</summary>
    private void SettleCustomPrivacy()
    {
        // Changes caused by a preset being applied are ignored; only direct edits turn the level
        // into Custom.
        if (_syncingPrivacyCustom) return;
        _settings.PrivacyLevel = PrivacyLevel.Custom;
        foreach (var (_, button) in _privacyCards) button.IsChecked = false;
        _privacyLevelCaption.Visibility = Visibility.Visible;
    }

    private void SetTransport(string method)
    {
        // Compared without regard to case, so reselecting the stored method in other casing is not
        // treated as a change and does not force Custom.
        if (string.Equals(method, _settings.SecureTransport, StringComparison.OrdinalIgnoreCase)) return;
        _settings.SecureTransport = method;
        SettleCustomPrivacy();
    }

    /// <summary>Selects the segment of the stored transport; a value no segment
    /// knows leaves the selection as it is.</summary>
    private void SyncTransportSelection()
    {
        // This lookup compares exactly, unlike SetTransport. A stored method differing only in
        // case matches no segment, so the selection is left unchanged.
        int index = Array.FindIndex(_transport, t => t.Method == _settings.SecureTransport);
        if (index >= 0) _transportSeg.SelectedIndex = index;
    }

    private void AddAgentSwitch(string header, string caption, bool value, Action<bool> set)
        => _agentControl.Items.Add(Card(Loc.Get(header), Loc.Get(caption), Switch(value, set)));

    private void OnAgentLogToggled(bool on)
    {
        _settings.AgentLogEnabled = on;
        // Retention only makes sense while logging is on, so its card follows this switch.
        _agentLogRetention.IsEnabled = on;
    }

    private async void OnViewAgentLogClick(object sender, RoutedEventArgs e)
    {
        // Disabled while the panel is open so one click cannot open a second log panel; the
        // finally re-enables it however the panel closes.
        _viewAgentLog.IsEnabled = false;
        try
        {
            await _platform.ShowPanelAsync(Loc.Get("AgentLog_Title"),
                new AgentLogView(AgentActivityLog.Shared), 560, 520);
        }
        catch
        {
        }
        finally
        {
            _viewAgentLog.IsEnabled = true;
        }
    }

    private void SyncAgentCards()
    {
        // Only SettingsCard items follow the master switch; other kinds of items in the expander
        // are left alone.
        foreach (var item in _agentControl.Items)
        {
            if (item is SettingsCard card)
                card.IsEnabled = _settings.AgentControlEnabled;
        }
        // Runs after the loop because the loop would otherwise turn retention back on even with
        // logging off.
        if (_settings.AgentControlEnabled)
            _agentLogRetention.IsEnabled = _settings.AgentLogEnabled;
    }

    private void OnAgentControlToggled(bool on)
    {
        _settings.AgentControlEnabled = on;
        SyncAgentCards();
    }

    private void OnAiToggled(bool on)
    {
        _settings.AiEnabled = on;
        // Disabling the area greys out every provider control together while keeping their values.
        _providerArea.IsEnabled = on;
    }

    private SettingsCard[] AddProviderCards(params SettingsCard[] cards)
    {
        foreach (var card in cards) _providerExpander.Items.Add(card);
        return cards;
    }

    private void RefreshOsStatus()
    {
        var state = OnDeviceModel.State;
        // Any state other than NotReady or Ready is shown as unsupported; the prepare button is
        // offered only for NotReady.
        _osStatusCard.Description = state switch
        {
            OnDeviceModelState.NotReady => Loc.Get("Ai_OsNotReady"),
            OnDeviceModelState.Ready => Loc.Get("Ai_OsReady"),
            _ => Loc.Get("Ai_OsUnsupported"),
        };
        _osPrepare.Visibility = state == OnDeviceModelState.NotReady ? Visibility.Visible : Visibility.Collapsed;
    }

    private async void OnOsPrepareClick(object sender, RoutedEventArgs e)
    {
        _osPrepare.IsEnabled = false;
        _osStatusCard.Description = Loc.Get("Ai_OsPreparing");
        try
        {
            // A false result and a thrown exception both end with the failure text. The status is
            // re-read only on success, so the failure message is not replaced.
            if (!await OnDeviceModel.PrepareAsync(CancellationToken.None))
            {
                _osStatusCard.Description = Loc.Get("Ai_OsPrepareFailed");
                return;
            }
            RefreshOsStatus();
        }
        catch
        {
            _osStatusCard.Description = Loc.Get("Ai_OsPrepareFailed");
        }
        finally
        {
            _osPrepare.IsEnabled = true;
        }
    }

    private async void OnTestProviderClick(object sender, RoutedEventArgs e)
    {
        _testButton.IsEnabled = false;
        _testStatus.Visibility = Visibility.Visible;
        _testStatus.Text = Loc.Get("Ai_Testing");
        // The test starts in the neutral colour, and the result then switches it to success or
        // critical, so a stale colour never lingers.
        _testStatus.Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"];
        try
        {
            // Asks the configured provider for a one-field JSON object matching the schema. Any
            // reply counts as success and is shown trimmed; any exception shows its message
            // instead. No timeout or cancel is passed.
            var reply = await _llm.CompleteJsonAsync(
                new LlmRequest(
                    "You are a connectivity test.",
                    "Reply with {\"ok\":true}.",
                    "{\"type\":\"object\",\"properties\":{\"ok\":{\"type\":\"boolean\"}},\"required\":[\"ok\"],\"additionalProperties\":false}",
                    null),
                CancellationToken.None);
            _testStatus.Text = Loc.Get("Ai_TestOk") + " " + reply.Trim();
            _testStatus.Foreground = (Brush)Application.Current.Resources["SystemFillColorSuccessBrush"];
        }
        catch (Exception ex)
        {
            _testStatus.Text = ex.Message;
            _testStatus.Foreground = (Brush)Application.Current.Resources["SystemFillColorCriticalBrush"];
        }
        finally
        {
            _testButton.IsEnabled = true;
        }
    }

    private void ShowProvider(string provider)
    {
        ShowCards(_claudeCards, provider == "Claude");
        ShowCards(_openAiCards, provider == "OpenAiCompatible");
        ShowCards(_ollamaCards, provider == "Ollama");
        ShowCards(_lmStudioCards, provider == "LmStudio");
        ShowCards(_geminiCards, provider == "Gemini");
        bool onDevice = provider == "OperatingSystem";
        ShowCards(_osCards, onDevice);
        if (onDevice) RefreshOsStatus();
        // The test card is hidden when the provider is Off and when ModelCatalog can list models
        // for the provider; every other provider, including unknown names, shows it.
        _testCard.Visibility = provider == "Off" || ModelCatalog.CanList(provider)
            ? Visibility.Collapsed : Visibility.Visible;
    }

    private void OnProviderChanged(object sender, SelectionChangedEventArgs e)
    {
        // Items without a string Tag are ignored, so the stored provider is only ever a tag value.
        if (_providerCombo.SelectedItem is not ComboBoxItem item || item.Tag is not string provider) return;
        _settings.LlmProvider = provider;
        ShowProvider(provider);
        // Any provider except Off opens the expander so its settings are visible; the previous
        // test result is hidden as it belonged to the old provider.
        _providerExpander.IsExpanded = provider != "Off";
        _testStatus.Visibility = Visibility.Collapsed;
    }

    /// <summary>One card per site exception, with its Blocked and Privacy-off
    /// switches; an empty list shows the placeholder card.</summary>
    private void RefreshExceptions()
    {
        // The whole list is rebuilt each time; every switch below calls back into this method, so
        // a card always reflects the settings after the change.
        _exceptionList.Children.Clear();
        var exceptions = SiteExceptions.From(_settings);
        if (exceptions.Count == 0)
        {
            // The single placeholder card is reused instead of recreated; the Clear above removes
            // it before re-adding.
            _exceptionList.Children.Add(_exceptionEmpty);
            return;
        }
        foreach (var site in exceptions)
        {
            var switches = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
            switches.Children.Add(new TextBlock
            {
                Text = Loc.Get("Settings_ExceptionBlocked"),
                VerticalAlignment = VerticalAlignment.Center,
                Opacity = 0.8,
                FontSize = 12,
            });
            var blocked = Switch(site.Blocked, on =>
            {
                _settings.SetDenied(site.Site, on);
                RefreshExceptions();
            });
            switches.Children.Add(blocked);
            switches.Children.Add(new TextBlock
            {
                Text = Loc.Get("Settings_ExceptionPrivacyOff"),
                VerticalAlignment = VerticalAlignment.Center,
                Opacity = 0.8,
                FontSize = 12,
                Margin = new Thickness(8, 0, 0, 0),
            });
            var privacyOff = Switch(site.PrivacyOff, on =>
            {
                _settings.SetPrivacyExempt(site.Site, on);
                RefreshExceptions();
            });
            switches.Children.Add(privacyOff);
            // Sites whose privacy exemption is redundant get an explanatory note, and all other
            // cards have no description.
            _exceptionList.Children.Add(Card(site.Site,
                site.PrivacyRedundant ? Loc.Get("Settings_ExceptionBlockedNote") : null, switches));
        }
    }

    private void OnAddBlockedClick(object sender, RoutedEventArgs e)
    {
        // The box's text is passed as typed; how it is normalized or validated is up to SetDenied.
        // The box is cleared and the list rebuilt either way.
        _settings.SetDenied(_siteBox.Text, true);
        _siteBox.Text = string.Empty;
        RefreshExceptions();
    }

    private void OnAddPrivacyOffClick(object sender, RoutedEventArgs e)
    {
        _settings.SetPrivacyExempt(_siteBox.Text, true);
        _siteBox.Text = string.Empty;
        RefreshExceptions();
    }

    private void OnProxyModeChanged(string mode)
    {
        _settings.ProxyMode = mode;
        // Host and credential fields show only for the Custom mode; their stored values are kept
        // while hidden.
        _customProxy.Visibility = mode == "Custom" ? Visibility.Visible : Visibility.Collapsed;
    }

    private void OnProxyHostChanged(object sender, TextChangedEventArgs e)
        => _settings.ProxyHost = _proxyHost.Text;

    private void OnProxyUserChanged(object sender, TextChangedEventArgs e)
        => _settings.ProxyUsername = _proxyUser.Text;

    private void OnProxyPasswordChanged(object sender, RoutedEventArgs e)
        => _settings.ProxyPassword = SecureStore.ProtectString(_proxyPassword.Password);
}
