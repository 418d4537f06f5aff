/*
 * Builds four sections of the settings view in code: download, advanced, browser and about. Each
 * is a StackPanel of cards whose controls write straight into the passed AppSettings through
 * lambdas, so there is no separate save step here. The advanced section also subscribes to the
 * settings object's PropertyChanged to lock the user-agent editor while anti-fingerprinting is on.
 * It drops that subscription when the box unloads. The about section stores its update-check
 * controls in view fields and refreshes them through UpdatePanelUI, both when it is built and on
 * each check click.
 */
using System;
using System.ComponentModel;
using CommunityToolkit.WinUI.Controls;
using TorteFen.Helpers;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.UI;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage.Pickers;

namespace TorteFen.Controls;

/// <summary>
/// 設定ビュー。Windows 設定アプリ風の SettingsCard 構成。
/// </summary>
public sealed partial class SettingsView : UserControl {
    /// <summary>
    /// Adds the cards in a fixed order, so moving a line changes where the card appears on screen.
    /// Each callback writes the new value into settings as soon as the control reports it.
    /// </summary>
    private StackPanel BuildDownloadSection(AppSettings settings) {
        var panel = new StackPanel { Spacing = 4 };
        // Math.Max(0, v) keeps a negative value out of MaxFilesPerTorrent, whatever the input
        // reports. For example, -3 is stored as 0.
        panel.Children.Add(ActionCard(Loc.Get("Settings_MaxFiles"), null, NumberInput(settings.MaxFilesPerTorrent, 0, 100, 120, v => settings.MaxFilesPerTorrent = Math.Max(0, v), 1, 10)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_MaxTorrentUpload"), Loc.Get("Settings_MaxTorrentUploadCaption"), NumberInput(settings.MaxTorrentUploadKBps, 0, 1_000_000, 120, v => settings.MaxTorrentUploadKBps = Math.Max(0, v), 1, 10)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_SeedAfter"), Loc.Get("Settings_SeedAfterCaption"), Toggle(settings.SeedAfterComplete, on => settings.SeedAfterComplete = on)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_SeedRatio"), Loc.Get("Settings_SeedRatioCaption"), NumberInput(settings.SeedRatioLimit, 0, 100, 120, v => settings.SeedRatioLimit = Math.Max(0, v), 1, 10)));

        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentEncryption"), Loc.Get("Settings_TorrentEncryptionCaption"), Toggle(settings.TorrentRequireEncryption, on => settings.TorrentRequireEncryption = on)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentSequential"), Loc.Get("Settings_TorrentSequentialCaption"), Toggle(settings.TorrentSequential, on => settings.TorrentSequential = on)));
        // Unlike the limit cards above, the port value is stored as reported with no Math.Max
        // clamp. Only the 0 and 65535 passed to NumberInput bound it.
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentListenPort"), Loc.Get("Settings_TorrentListenPortCaption"), NumberInput(settings.TorrentListenPort, 0, 65535, 120, v => settings.TorrentListenPort = v, 1, 10)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentLSD"), Loc.Get("Settings_TorrentLSDCaption"), Toggle(settings.TorrentLocalPeerDiscovery, on => settings.TorrentLocalPeerDiscovery = on)));

        // Connections also have no clamp in the setter, and this card passes 10 and 50 as its
        // trailing step arguments rather than 1 and 10.
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentMaxConn"), Loc.Get("Settings_TorrentMaxConnCaption"), NumberInput(settings.TorrentMaxConnections, 0, 2000, 120, v => settings.TorrentMaxConnections = v, 10, 50)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentSuperSeed"), Loc.Get("Settings_TorrentSuperSeedCaption"), Toggle(settings.TorrentSuperSeed, on => settings.TorrentSuperSeed = on)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentUploadSlots"), Loc.Get("Settings_TorrentUploadSlotsCaption"), NumberInput(settings.TorrentUploadSlots, 0, 100, 120, v => settings.TorrentUploadSlots = v, 1, 10)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentPeerExchange"), Loc.Get("Settings_TorrentPeerExchangeCaption"), Toggle(settings.TorrentPeerExchange, on => settings.TorrentPeerExchange = on)));
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentPortForwarding"), Loc.Get("Settings_TorrentPortForwardingCaption"), Toggle(settings.TorrentPortForwarding, on => settings.TorrentPortForwarding = on)));

        // This card passes 128 and 1024 as its trailing arguments, larger than the other cards.
        // The setter still clamps negatives to 0.
        panel.Children.Add(ActionCard(Loc.Get("Settings_MaxTorrentDownload"), Loc.Get("Settings_MaxTorrentDownloadCaption"), NumberInput(settings.MaxTorrentDownloadKBps, 0, 1_000_000, 120, v => settings.MaxTorrentDownloadKBps = Math.Max(0, v), 128, 1024)));

        // The path card is created before the expander so the toggle lambda below can capture it
        // and enable or disable it.
        var watchFolderCard = TextCard(Loc.Get("Settings_WatchFolderPath"), settings.WatchFolderPath, v => settings.WatchFolderPath = v);
        var watchFolderExpander = new SettingsExpander {
            Header = Loc.Get("Settings_WatchFolderHeader"),
            Description = Loc.Get("Settings_WatchFolderCaption"),
            Content = Toggle(settings.WatchFolderEnabled, on => {
                // Turning the toggle on or off updates the setting and the path card's enabled
                // state together. The expander's IsExpanded is only set from settings at build
                // time.
                settings.WatchFolderEnabled = on;
                watchFolderCard.IsEnabled = on;
            }),
            IsExpanded = settings.WatchFolderEnabled
        };
        watchFolderExpander.Items.Add(watchFolderCard);
        // Sets the starting enabled state from settings, so the path card is greyed out when the
        // feature is already off before the toggle is ever touched.
        watchFolderCard.IsEnabled = settings.WatchFolderEnabled;
        panel.Children.Add(watchFolderExpander);

        return panel;
    }


    private StackPanel BuildAdvancedSection(AppSettings settings) {
        var panel = new StackPanel { Spacing = 4 };
        panel.Children.Add(SectionHeader(Loc.Get("Settings_Advanced")));

        var openLog = new Button { Content = Loc.Get("Settings_OpenLog") };
        // Reveals the diagnostic log file through ShellOpener.
        openLog.Click += (_, _) => ShellOpener.Reveal(DiagnosticLog.FilePath);
        // The caption depends on Log.Enabled as read at build time. It does not change if logging
        // is switched later while the view stays open.
        panel.Children.Add(ActionCard(Loc.Get("Settings_LogHeader"), Loc.Get(Log.Enabled ? "Settings_LogCaptionDebug" : "Settings_LogCaption"), openLog));

        panel.Children.Add(SectionNote(Loc.Get("Settings_UserAgentCaption")));
        var uaBox = new TextBox {
            Text = settings.UserAgent,
            PlaceholderText = "TorteFen/1.0 (Windows NT 10.0; Win64; x64) DownloadManager",
            TextWrapping = TextWrapping.Wrap
        };
        // Every keystroke trims the text and stores it. Leading or trailing spaces never reach
        // UserAgent, though the box itself still shows them.
        uaBox.TextChanged += (_, _) => settings.UserAgent = uaBox.Text.Trim();
        panel.Children.Add(uaBox);

        var resetUa = new Button {
            Content = Loc.Get("Settings_ResetDefault"),
            Margin = new Thickness(0, 4, 0, 0)
        };
        // Setting uaBox.Text raises TextChanged, so the handler above also writes the default into
        // settings.
        resetUa.Click += (_, _) => uaBox.Text = AppSettings.DefaultUserAgent;
        panel.Children.Add(resetUa);

        var uaLockNote = SectionNote(Loc.Get("Settings_UserAgentLocked"));
        uaLockNote.Visibility = Visibility.Collapsed;
        panel.Children.Add(uaLockNote);

        // When AntiFingerprintEnabled is true, this disables the user-agent box and the reset
        // button and shows the lock note. When it is false, it reverses all three.
        void RefreshUaAntiFpState() {
            var locked = settings.AntiFingerprintEnabled;
            uaBox.IsEnabled = !locked;
            resetUa.IsEnabled = !locked;
            uaLockNote.Visibility = locked ? Visibility.Visible : Visibility.Collapsed;
        }

        // Called once right away, so the controls match the current setting before any change
        // event arrives.
        RefreshUaAntiFpState();
        PropertyChangedEventHandler onAntiFp = (_, e) => {
            // Ignores every other property change, so edits such as typing into UserAgent do not
            // re-run the refresh.
            if (e.PropertyName == nameof(AppSettings.AntiFingerprintEnabled))
                RefreshUaAntiFpState();
        };
        settings.PropertyChanged += onAntiFp;
        // Unsubscribes when the box unloads, so the settings object's handler list no longer holds
        // these controls.
        uaBox.Unloaded += (_, _) => settings.PropertyChanged -= onAntiFp;

        var setDefault = new Button { Content = Loc.Get("Settings_SetDefaultTorrent") };
        // Opens the system's default-apps settings through the platform service. The choice itself
        // is made there, not in this view.
        setDefault.Click += (_, _) => _platform.OpenDefaultAppsSettings();
        panel.Children.Add(ActionCard(Loc.Get("Settings_TorrentFilesHeader"), Loc.Get("Settings_TorrentFilesCaption"), setDefault));
        return panel;
    }


    private StackPanel BuildBrowserSection() {
        var panel = new StackPanel { Spacing = 8 };
        panel.Children.Add(SectionHeader(Loc.Get("Settings_Browser")));
        panel.Children.Add(SectionNote(Loc.Get("Settings_BrowserCaption")));
        // BrandFont is read from application resources and cast directly. It supplies the font for
        // the browser icons.
        var brandFont = (FontFamily)Microsoft.UI.Xaml.Application.Current.Resources["BrandFont"];

        // 縦並びだと縦長に乱れるため、接続ボタンを横並びに（ヘルスチェック行と統一）。
        var browsers = new StackPanel {
            Orientation = Orientation.Horizontal,
            Spacing = 10,
            Margin = new Thickness(0, 4, 0, 0)
        };
        // Adds one connect button per browser the platform service reports, laid out side by side
        // in the horizontal panel.
        foreach (var target in _platform.Browsers)
            browsers.Children.Add(BrowserConnectButton(target, brandFont));
        panel.Children.Add(browsers);
        return panel;
    }

    /// <summary>
    /// ブラウザ接続ボタン（横並び）。ブラウザごとのアイコン + 名前を横並びにする。
    /// </summary>
    private Button BrowserConnectButton(BrowserTarget target, FontFamily brand) {
        // The icon glyph is drawn in the brand font passed in, and the name is centred vertically
        // next to it.
        var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 10 };
        content.Children.Add(new FontIcon {
            FontFamily = brand,
            Glyph = target.Glyph,
            FontSize = 20
        });
        content.Children.Add(new TextBlock { Text = target.Name, VerticalAlignment = VerticalAlignment.Center });
        var button = new Button { Content = content, MinWidth = 150 };
        button.HorizontalContentAlignment = HorizontalAlignment.Left;
        // An empty or null StoreUrl selects the "pending" tooltip instead of "connect". The click
        // handler still calls ConnectAsync in both cases.
        var hasPackage = !string.IsNullOrEmpty(target.StoreUrl);
        ToolTipService.SetToolTip(button, Loc.Get(hasPackage ? "Settings_BrowserConnect" : "Settings_BrowserPending"));
        button.Click += async (_, _) => await ConnectAsync(target);
        return button;
    }

    private StackPanel BuildAboutSection() {
        var panel = new StackPanel { Spacing = 12 };

        var icon = new Image {
            Source = new BitmapImage(new Uri("ms-appx:///Assets/TorteFen.png")),
            Width = 48, Height = 48,
            VerticalAlignment = VerticalAlignment.Center
        };
        var nameRow = new StackPanel { Spacing = 2, VerticalAlignment = VerticalAlignment.Center };
        nameRow.Children.Add(new TextBlock {
            Text = "TorteFen", FontSize = 18, FontWeight = FontWeights.SemiBold
        });
        // The localized description is formatted with DateTime.Now as its first argument, so the
        // shown text reflects the moment the section was built.
        nameRow.Children.Add(new TextBlock {
            Text = string.Format(Loc.Get("Settings_AboutDescription"), DateTime.Now),
            FontSize = 12, Opacity = 0.7
        });
        var identity = new StackPanel {
            Orientation = Orientation.Horizontal,
            Spacing = 14,
            Margin = new Thickness(0, 4, 0, 4)
        };
        identity.Children.Add(icon);
        identity.Children.Add(nameRow);
        panel.Children.Add(identity);

        var versionText = new TextBlock {
            Text = string.Format(Loc.Get("Settings_AboutVersion"), AppInfo.VersionString, AppInfo.BuildDate.ToString("yyyy-MM-dd")),
            FontSize = 12,
            Opacity = 0.7,
            Margin = new Thickness(0, 0, 0, 2)
        };
        panel.Children.Add(versionText);

        var status = new TextBlock {
            FontSize = 12,
            Opacity = 0.8,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = VerticalAlignment.Center
        };
        var getUpdate = new Button {
            Content = Loc.Get("Settings_GetUpdate"),
            Style = (Style)Microsoft.UI.Xaml.Application.Current.Resources["AccentButtonStyle"],
            Visibility = Visibility.Collapsed
        };
        // The null-conditional invoke makes this click do nothing when no navigation handler is
        // registered.
        getUpdate.Click += (_, _) => PageNavigationService.OnNavigateToUpdates?.Invoke();
        var checkBtn = new Button { Content = Loc.Get("Settings_CheckUpdates") };
        checkBtn.Click += (_, _) => UpdatePanelUI();
        var checkBanner = new StackPanel {
            Orientation = Orientation.Horizontal,
            Spacing = 10,
            Margin = new Thickness(0, 2, 0, 6),
            VerticalAlignment = VerticalAlignment.Center
        };
        checkBanner.Children.Add(checkBtn);
        checkBanner.Children.Add(getUpdate);
        checkBanner.Children.Add(status);
        panel.Children.Add(checkBanner);
        // The three controls are kept in fields before the first UpdatePanelUI call. The check
        // button calls the same method again on each click.
        _getUpdate = getUpdate; _checkUpdate = checkBtn; _updateStatus = status;
        UpdatePanelUI();

        // The privacy text and two project documents, the license and the third-party notices,
        // each go into their own detail card below the update row.
        panel.Children.Add(AboutDetailCard(Loc.Get("Settings_AboutPrivacy"), PrivacyMarkdown()));
        panel.Children.Add(AboutDetailCard(Loc.Get("Settings_AboutLicense"), ReadProjectDoc("LICENSE")));
        panel.Children.Add(AboutDetailCard(Loc.Get("Settings_AboutThirdParty"), ReadProjectDoc("THIRD-PARTY-NOTICES.md")));
        return panel;
    }

}
