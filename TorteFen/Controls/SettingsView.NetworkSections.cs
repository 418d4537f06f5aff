/*
 * Builds several sections of the settings page: an AI model picker filled from a model catalog, a
 * list of site exceptions, proxy, DNS and login settings, and feed folder defaults. It also
 * switches between section pages and runs the browser setup flow. Each builder creates WinUI
 * controls whose handlers write straight into the shared `settings` object. Panels that depend on
 * a chosen mode get their visibility from the stored value at build time and again whenever the
 * mode changes. Some created controls are also kept in fields, so other members of the class reach
 * the same instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.UI;
using TorteFen.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using CommunityToolkit.WinUI.Controls;

namespace TorteFen.Controls;

public sealed partial class SettingsView : UserControl
{
    /// <summary>
    /// 模型清單 + 「連線取得模型」按鈕。
    /// </summary>
    private SettingsCard[] AiModelRows(string current, Action<string> set,
        string provider, Func<string> endpoint, Func<string>? key = null)
    {
        // The combo starts with only the saved model, so the current choice shows before any
        // connection is made; the full list arrives only after Connect.
        ComboBox models = new()
        {
            MinWidth = 240,
            PlaceholderText = Loc.Get("Ai_Model"),
        };
        AutomationProperties.SetName(models, Loc.Get("Ai_Model"));
        // An empty or whitespace current value leaves the combo with no items, showing the
        // placeholder and no selection.
        if (!string.IsNullOrWhiteSpace(current))
        {
            models.Items.Add(current);
            models.SelectedIndex = 0;
        }
        // Fires for every selection change, including the ones the Connect handler causes by
        // clearing and reselecting; a null or non-string selection is ignored, so clearing the
        // items never writes an empty model through set.
        models.SelectionChanged += (_, _) =>
        {
            if (models.SelectedItem is string chosen)
            {
                set(chosen);
            }
        };

        Button connect = new() { Content = Loc.Get("Ai_Connect") };
        SettingsCard connectCard = Card(Loc.Get("Ai_Connect"), Loc.Get("Ai_ConnectCaption"), connect);
        // The button stays disabled while a request runs, so a second click cannot start a
        // parallel listing; finally re-enables it after success or any of the caught failures.
        connect.Click += async (_, _) =>
        {
            connect.IsEnabled = false;
            connectCard.Description = Loc.Get("Ai_Connecting");
            try
            {
                // endpoint and key are read at click time rather than when the rows are built, so
                // edits made in other fields since then are used; with no key delegate, null is
                // passed.
                IReadOnlyList<string> found = await ModelCatalog.ListAsync(
                    provider, endpoint(), key?.Invoke(), settings.IsIncognito);
                // The selection is read before Clear, because clearing the items empties
                // SelectedItem.
                string? chosen = models.SelectedItem as string;
                models.Items.Clear();
                foreach (string model in found)
                {
                    models.Items.Add(model);
                }
                // 原先手填的那個若不在清單裡，留著：人可能在對一個本機還沒下載的模型
                if (!string.IsNullOrWhiteSpace(chosen) && !found.Contains(chosen))
                {
                    // Example: saved "llama3" while the server returns ["a", "b"] gives items
                    // ["llama3", "a", "b"], and the lookup below selects index 0.
                    models.Items.Insert(0, chosen);
                }
                // A kept choice is reselected by its position; with no earlier choice, the first
                // found model is picked, or nothing when the list is empty.
                models.SelectedIndex = !string.IsNullOrWhiteSpace(chosen)
                    ? models.Items.IndexOf(chosen)
                    : models.Items.Count > 0 ? 0 : -1;
                // The Ai_Connected text is formatted with the number of models found as its
                // argument.
                connectCard.Description = found.Count == 0
                    ? Loc.Get("Ai_ModelsNone")
                    : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Loc.Get("Ai_Connected"), found.Count);
                if (found.Count > 0 && models.SelectedItem == null)
                {
                    models.IsDropDownOpen = true;
                }
            }
            catch (Exception error) when (error is HttpRequestException
                || error is InvalidOperationException
                || error is OperationCanceledException)
            {
                // 下拉留著上一次的內容，只記下失敗
                connectCard.Description = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    Loc.Get("Ai_ModelsFailed"), error.Message);
            }
            finally
            {
                connect.IsEnabled = true;
            }
        };

        // The connect card comes first and the model card second.
        return [connectCard, Card(Loc.Get("Ai_Model"), null, models)];
    }

    /// <summary>例外清單。</summary>
    private StackPanel BuildExceptionsSection()
    {
        StackPanel panel = new() { Spacing = 4 };
        panel.Children.Add(Caption(Loc.Get("Settings_ExceptionsCaption")));
        StackPanel list = new() { Spacing = 4 };
        // This card instance is reused on every refresh and shown only when no site is listed.
        SettingsCard empty = Card(Loc.Get("Settings_ExceptionsEmpty"), null, null);
        // The list, the empty card and the box are also stored in fields right after creation, so
        // code outside this method works on these same controls.
        TextBox siteBox = new() { PlaceholderText = "example.com", Width = 240 };
        (_exceptionList, _exceptionEmpty, _siteBox) = (list, empty, siteBox);
        // Rebuilds the list from scratch, sorted by current culture and ignoring case, with one
        // expander holding a card per site.
        void RefreshList()
        {
            list.Children.Clear();
            string[] sites = settings.SitesNeedingRealBrowser
                .OrderBy(s => s, StringComparer.CurrentCultureIgnoreCase).ToArray();
            if (sites.Length == 0)
            {
                // Clear above detaches the shared empty card first, so it can be added again here
                // without already having a parent.
                list.Children.Add(empty);
                return;
            }
            SettingsExpander expander = new()
            {
                Header = Loc.Get("Settings_ExceptionsNeedBrowser"),
                Description = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Loc.Get("Settings_ExceptionsSitesCount"), sites.Length),
            };
            foreach (string site in sites)
            {
                expander.Items.Add(new SettingsCard
                {
                    Header = site,
                    Content = new Button { Content = "✕" }
                        .WithClick(() => { settings.RemoveRealBrowserSite(site); RefreshList(); }),
                });
            }
            list.Children.Add(expander);
        }

        StackPanel row = new() { Orientation = Orientation.Horizontal, Spacing = 8 };
        row.Children.Add(siteBox);
        Button addBlocked = new() { Content = Loc.Get("Settings_ExceptionAddBlocked") };
        Button addOff = new() { Content = Loc.Get("Settings_ExceptionAddPrivacyOff") };
        // Passes the box text as typed, then empties the box before the exception list is
        // refreshed.
        addBlocked.Click += (_, _) =>
        {
            settings.AddRealBrowserSite(siteBox.Text);
            siteBox.Text = "";
            RefreshExceptions();
        };
        addOff.Click += (_, _) =>
        {
            // Same flow as the button above, but the site is stored with AddPrivacyOffSite
            // instead.
            settings.AddPrivacyOffSite(siteBox.Text);
            siteBox.Text = "";
            RefreshExceptions();
        };
        row.Children.Add(addBlocked);
        row.Children.Add(addOff);
        // The box and its two buttons are wider than the header leaves at the default window size: they go below it.
        SettingsCard add = Card(Loc.Get("Settings_ExceptionAdd"), Loc.Get("Settings_ExceptionAddCaption"), row);
        // Vertical alignment places the box and buttons under the header rather than beside it.
        add.ContentAlignment = ContentAlignment.Vertical;
        panel.Children.Add(add);
        // Fills the exception list once while the section is being built.
        RefreshExceptions();
        panel.Children.Add(list);

        panel.Children.Add(Subheader(Loc.Get("Settings_LoginsHeader")));
        // Saved logins are edited in the section tagged Network; this card only links there.
        panel.Children.Add(Card(Loc.Get("Settings_ExceptionLogins"), Loc.Get("Settings_ExceptionLoginsCaption"),
            JumpLink("Network")));
        return panel;
    }

    /// <summary>網路：代理、DNS 與登入紀錄。</summary>
    private StackPanel BuildProxyDnsSection()
    {
        StackPanel panel = new() { Spacing = 4 };
        // Holds the fields used only in Custom proxy mode; its visibility is set when the mode
        // changes and again from the stored mode further down.
        StackPanel customProxy = new() { Spacing = 4, Margin = new Thickness(0, 2, 0, 6) };

        // ── 代理 ──
        (string Key, string Name)[] proxyModes =
        [
            ("None", Loc.Get("Settings_ProxyNone")),
            ("System", Loc.Get("Settings_ProxySystem")),
            ("Custom", Loc.Get("Settings_ProxyCustom")),
        ];
        panel.Children.Add(Card(Loc.Get("Settings_ProxyHeader"), Loc.Get("Settings_ProxyCaption"),
            Segments(proxyModes, settings.ProxyMode, v =>
            {
                settings.ProxyMode = v;
                customProxy.Visibility = v == "Custom" ? Visibility.Visible : Visibility.Collapsed;
            })));

        (string Key, string Name)[] proxyTypes =
        [
            ("Http", "HTTP"),
            ("Socks5", Loc.Get("Settings_ProxySocks")),
        ];
        customProxy.Children.Add(Card(Loc.Get("Settings_ProxyType"), null,
            Segments(proxyTypes, settings.ProxyType, v => settings.ProxyType = v)));
        TextBox phost = new() { Text = settings.ProxyHost, MinWidth = 200 };
        // Host and username are trimmed on each keystroke before they are stored, while the box
        // keeps the untrimmed text.
        phost.TextChanged += (_, _) => settings.ProxyHost = phost.Text.Trim();
        customProxy.Children.Add(Card(Loc.Get("Settings_ProxyHost"), null, phost));
        customProxy.Children.Add(Card(Loc.Get("Settings_ProxyPort"), null,
            Number(settings.ProxyPort, 0, 65535, 120, v => settings.ProxyPort = v, 1, 10)));
        TextBox puser = new() { Text = settings.ProxyUsername, MinWidth = 200 };
        puser.TextChanged += (_, _) => settings.ProxyUsername = puser.Text.Trim();
        customProxy.Children.Add(Card(Loc.Get("Settings_ProxyUser"), null, puser));
        // The saved password is unprotected only to fill the box, and each change is protected
        // again before storing, so this view writes the password only in its protected form.
        PasswordBox ppass = new() { Password = SecureStore.UnprotectString(settings.ProxyPassword), MinWidth = 200 };
        ppass.PasswordChanged += (_, _) => settings.ProxyPassword = SecureStore.ProtectString(ppass.Password);
        customProxy.Children.Add(Card(Loc.Get("Settings_ProxyPass"), null, ppass));
        customProxy.Children.Add(Caption(Loc.Get("Settings_ProxyFtpNote")));
        // Sets the starting visibility from the stored mode, because the segment handler runs only
        // on later changes.
        customProxy.Visibility = settings.ProxyMode == "Custom" ? Visibility.Visible : Visibility.Collapsed;
        panel.Children.Add(customProxy);

        // ── DNS（系統預設時內層設定全部縮回來）──
        StackPanel dnsDetail = new() { Spacing = 4, Margin = new Thickness(0, 2, 0, 0) };
        (string Key, string Name)[] dnsModes =
        [
            ("System", Loc.Get("Settings_DnsSystem")),
            ("DoH", Loc.Get("Settings_DnsDoH")),
            ("DoT", Loc.Get("Settings_DnsDoT")),
        ];
        panel.Children.Add(Card(Loc.Get("Settings_DnsHeader"), Loc.Get("Settings_DnsCaption"),
            Segments(dnsModes, settings.DnsMode, v =>
            {
                settings.DnsMode = v;
                // Every DNS mode except System shows the provider settings.
                dnsDetail.Visibility = v == "System" ? Visibility.Collapsed : Visibility.Visible;
            })));

        TextBox customDns = new() { PlaceholderText = "https://dns.example/dns-query", Text = settings.DnsCustomServer, MinWidth = 260 };
        customDns.TextChanged += (_, _) => settings.DnsCustomServer = customDns.Text.Trim();

        (string Key, string Name)[] providers =
        [
            ("Cloudflare", "Cloudflare (1.1.1.1)"),
            ("Google", "Google (8.8.8.8)"),
            ("Quad9", "Quad9 (9.9.9.9)"),
            ("Custom", Loc.Get("Settings_DnsCustom")),
        ];
        ComboBox combo = new() { MinWidth = 200 };
        foreach ((string key, string name) in providers)
        {
            combo.Items.Add(new ComboBoxItem { Content = name, Tag = key });
        }
        // A stored provider that matches none of the four keys gives FindIndex -1, and Math.Max
        // turns that into index 0 (Cloudflare) for display only; settings change only when the
        // user picks another entry.
        combo.SelectedIndex = Math.Max(0, Array.FindIndex(providers, p => p.Key == settings.DnsProvider));
        combo.SelectionChanged += (_, _) =>
        {
            // If the selected item has no string tag, the current provider is kept.
            string chosen = (combo.SelectedItem as ComboBoxItem)?.Tag as string ?? settings.DnsProvider;
            settings.DnsProvider = chosen;
            customDns.Visibility = chosen == "Custom" ? Visibility.Visible : Visibility.Collapsed;
        };
        dnsDetail.Children.Add(Card(Loc.Get("Settings_DnsProvider"), null, combo));
        customDns.HorizontalAlignment = HorizontalAlignment.Left;
        customDns.Margin = new Thickness(0, 2, 0, 0);
        dnsDetail.Children.Add(customDns);
        // Both visibilities start from the stored values, matching what the handlers would set.
        customDns.Visibility = settings.DnsProvider == "Custom" ? Visibility.Visible : Visibility.Collapsed;
        dnsDetail.Visibility = settings.DnsMode == "System" ? Visibility.Collapsed : Visibility.Visible;
        panel.Children.Add(dnsDetail);

        // ── 登入紀錄 ──
        loginStore = _logins;
        // The expander starts open only when logins exist; its Add button appends a blank
        // SiteLogin and redraws the entries.
        SettingsExpander loginsExpander = new()
        {
            Header = Loc.Get("Settings_LoginsHeader"),
            Description = Loc.Get("Settings_LoginsCaption"),
            Content = new Button { Content = Loc.Get("Settings_LoginAdd") }
                .WithClick(() => { loginStore.Items.Add(new SiteLogin()); RefreshLogins(); }),
            IsExpanded = loginStore.Items.Count > 0,
        };
        // Stored in a field before RefreshLogins runs, so the refresh has an expander to fill.
        _loginsExpander = loginsExpander;
        RefreshLogins();
        panel.Children.Add(loginsExpander);

        return panel;
    }


    /// <summary>回饋資料夾與新回饋工具的預設值。</summary>
    private StackPanel BuildFeedSection()
    {
        StackPanel section = new() { Spacing = 4 };

        (string Key, string Name)[] modes =
        [
            ("Downloads", Loc.Get("Settings_FeedFolderFollow")),
            ("FeedsRoot", Loc.Get("Settings_FeedFolderPerFeed")),
        ];
        // The card shows the current root from FeedFolders.RootFor, and picking a folder writes
        // FeedsRootFolder.
        SettingsCard rootCard = FolderCard(Loc.Get("Settings_FeedsRootHeader"), FeedFolders.RootFor(settings),
            folder => settings.FeedsRootFolder = folder);

        // 還沒選過根資料夾、卻已經有回饋時，問一次要放哪裡。
        void AskFirstFolder()
        {
            // Asks only when no root is set, the prompt has not been dismissed, and a registered
            // RssMonitorService already has at least one feed.
            if (!string.IsNullOrWhiteSpace(settings.FeedsRootFolder)
                || settings.DismissedFeedFolderPrompt
                || !(App.Services?.GetService(typeof(RssMonitorService)) is RssMonitorService { Feeds.Count: > 0 }))
            {
                return;
            }
            ContentDialog ask = new()
            {
                XamlRoot = XamlRoot,
                Title = Loc.Get("Settings_FeedFolderFirstTitle"),
                Content = new TextBlock { Text = Loc.Get("Settings_FeedFolderFirstBody"), TextWrapping = TextWrapping.Wrap },
                PrimaryButtonText = Loc.Get("Settings_FeedFolderFirstChoose"),
                CloseButtonText = Loc.Get("Settings_FeedFolderFirstLater"),
                DefaultButton = ContentDialogButton.Primary,
            };
            // Any result other than Primary records the dismissal, so later calls stop asking;
            // cancelling the folder picker sets nothing and does not count as a dismissal, so the
            // question can come back.
            ask.Closed += async (_, r) =>
            {
                if (r.Result != ContentDialogResult.Primary)
                {
                    settings.DismissedFeedFolderPrompt = true;
                    return;
                }
                string? folder = await _platform.PickFolderAsync();
                if (folder == null)
                {
                    return;
                }
                settings.FeedsRootFolder = folder;
                // The card was built with the earlier root, so its description is updated by hand
                // here.
                rootCard.Description = folder;
                // Feeds without a folder of their own follow FeedFolders.RootFor, so they move with it.
            };
            // The dialog is not awaited, so the section keeps building while it is open.
            _ = ask.ShowAsync();
        }

        AskFirstFolder();
        section.Children.Add(Card(Loc.Get("Settings_FeedFolderHeader"), Loc.Get("Settings_FeedFolderCaption"),
            Segments(modes, settings.FeedFolderMode, v =>
            {
                // 切到「固定」才確保選過根
                if (v == "FeedsRoot")
                {
                    // The prompt starts without being awaited, and the new mode is saved right
                    // after, whatever the answer.
                    AskFirstFolder();
                }
                settings.FeedFolderMode = v;
            })));
        section.Children.Add(rootCard);

        SettingsExpander defaults = new()
        {
            Header = Loc.Get("Settings_FeedDefaultsHeader"),
            Description = Loc.Get("Settings_FeedDefaultsCaption"),
            IsExpanded = false,
        };
        (string Key, string Name)[] reactions =
        [
            ("Download", Loc.Get("Feed_ActionDownload")),
            ("Review", Loc.Get("Feed_ActionReview")),
        ];
        defaults.Items.Add(Card(Loc.Get("Feed_OnMatch"), Loc.Get("Feed_OnMatchHint"),
            Segments(reactions, settings.FeedDefaultReview ? "Review" : "Download",
                v => settings.FeedDefaultReview = v == "Review")));
        defaults.Items.Add(Card(Loc.Get("Feed_PollEvery"), Loc.Get("Feed_PollEveryHint"),
            Number(settings.FeedDefaultPollMinutes, 5, 1440, 120, v => settings.FeedDefaultPollMinutes = v, 5, 30)));
        (string Key, string Name)[] priorities =
        [
            ("Low", Loc.Get("Priority_Low")),
            ("Normal", Loc.Get("Priority_Normal")),
            ("High", Loc.Get("Priority_High")),
        ];
        defaults.Items.Add(Card(Loc.Get("Ctx_Priority"), null,
            Segments(priorities, settings.FeedDefaultPriority.ToString(),
                v => settings.FeedDefaultPriority = v switch
                {
                    "Low" => DownloadPriority.Low,
                    "High" => DownloadPriority.High,
                    _ => DownloadPriority.Normal,
                })));
        section.Children.Add(defaults);

        return section;
    }

    private void OnNavSelectionChanged(NavigationView sender, NavigationViewSelectionChangedEventArgs args)
    {
        // Shows the prebuilt page whose key equals the item's Tag; an unknown tag leaves the
        // current page in place.
        if (args.SelectedItem is NavigationViewItem item
            && item.Tag is string key
            && panels.TryGetValue(key, out UIElement? page))
        {
            host.Content = page;
            // Scrolls the host back to the top without animation, so a new page does not open at
            // the old scroll position.
            host.ChangeView(null, 0, null, true);
        }
    }

    private void SelectSection(string key)
    {
        // Only top-level menu items are checked, and the first one whose Tag matches is selected;
        // with no match, the selection stays as it was.
        foreach (object entry in nav.MenuItems)
        {
            if (entry is NavigationViewItem item && item.Tag is string tag && tag == key)
            {
                nav.SelectedItem = item;
                return;
            }
        }
    }

    private async Task SetUpBrowserAsync(BrowserTarget target)
    {
        // Packaged installs whose browser registration is broken go through the setup dialog and a
        // repair; every other case only registers the bridge again.
        if (_platform.IsPackaged && !_platform.BrowserRegistrationIntact)
        {
            // The dialog is shown only until the user first chooses Continue; Cancel skips
            // registration here but still reaches the store step below.
            bool proceed = _platform.BrowserSetupPromptShown;
            if (!proceed)
            {
                ContentDialog setup = new()
                {
                    XamlRoot = XamlRoot,
                    Title = Loc.Get("Settings_BrowserSetupTitle"),
                    Content = new TextBlock { Text = Loc.Get("Settings_BrowserSetupBody"), TextWrapping = TextWrapping.Wrap },
                    PrimaryButtonText = Loc.Get("Settings_BrowserSetupContinue"),
                    CloseButtonText = Loc.Get("Common_Cancel"),
                    DefaultButton = ContentDialogButton.Primary,
                };
                proceed = await setup.ShowAsync() == ContentDialogResult.Primary;
                if (proceed)
                {
                    _platform.BrowserSetupPromptShown = true;
                }
            }
            if (proceed)
            {
                bool registered = false;
                try
                {
                    // Registration runs on a worker thread; an exception counts as not registered
                    // and leads to the help dialog.
                    registered = await Task.Run(() => _platform.LaunchPackagedBrowserRegistration());
                }
                catch
                {
                    // 註冊失敗就改走說明
                }
                if (!registered)
                {
                    await ShowBrowserSetupHelpAsync();
                }
            }
        }
        else
        {
            try
            {
                // Failures here are swallowed, so the store step still runs.
                _platform.RegisterBrowserBridge();
            }
            catch
            {
                // 橋接註冊失敗不擋後續
            }
        }
        // In every branch, the store page opens only when the target has a store URL.
        if (!string.IsNullOrEmpty(target.StoreUrl))
        {
            await _platform.OpenBrowserStoreAsync(target);
        }
    }
}
