/*
 * Builds the two columns of the settings pane in code, each as a StackPanel of settings cards and
 * expanders. Every control starts from a value read from the passed AppSettings object, and its
 * callback writes each change straight back to that object. Expanders with a header toggle follow
 * one pattern: an array of sub-cards, a local sync function that enables or disables them, and one
 * call to it at build so the cards start in the stored state. Small helpers build the drop-downs,
 * the restart-aware cards, the action check lists and the editor for custom save rules.
 */
using System.Globalization;
using CommunityToolkit.WinUI.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace TorteFen.Controls;

/// <summary>
/// 設定ペインの中身。使い方の初期値(左)／通信・信頼(右)の2列。
/// </summary>
public sealed partial class SettingsView : UserControl
{
    /// <summary>左列を作る。</summary>
    private StackPanel LeftColumn(AppSettings settings)
    {
        // Cards appear in the order of the Children.Add calls: look cards, intake checks, save
        // location, custom rules, download window, the plain toggles, then the two action lists.
        var stack = new StackPanel { Spacing = 4 };
        AddLookCards(stack, settings);

        // ---- 取り込み時の確認と除外(左列) ----
        var triggerExpander = new CommunityToolkit.WinUI.Controls.SettingsExpander
        {
            Header = Loc.Get("Settings_IntakeHeader"),
            Description = Loc.Get("Settings_IntakeCaption"),
        };
        // Each toggle starts from the stored flag, and its callback assigns the new state directly
        // to the same settings property.
        triggerExpander.Items.Add(Lines(Loc.Get("Settings_ConfirmEach"), Loc.Get("Settings_ConfirmEachCaption"),
            Toggle(settings.ConfirmEachDownload, on => settings.ConfirmEachDownload = on)));
        triggerExpander.Items.Add(Lines(Loc.Get("Settings_WarnDuplicate"), Loc.Get("Settings_WarnDuplicateCaption"),
            Toggle(settings.WarnOnDuplicate, on => settings.WarnOnDuplicate = on)));
        triggerExpander.Items.Add(Lines(Loc.Get("Settings_MonitorClipboard"), Loc.Get("Settings_MonitorClipboardCaption"),
            Toggle(settings.MonitorClipboard, on => settings.MonitorClipboard = on)));
        // The size box and the skip toggle share one row, so the size stays editable while
        // skipping is off.
        var smallBox = NumberBox(settings.SmallDownloadKB, 1, 1_048_576, 130, v => settings.SmallDownloadKB = v,
            64, 1024);
        var smallPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal, Spacing = 8, VerticalAlignment = VerticalAlignment.Center
        };
        smallPanel.Children.Add(smallBox);
        smallPanel.Children.Add(new TextBlock { Text = Loc.Get("Settings_SmallSizeUnit"), VerticalAlignment = VerticalAlignment.Center });
        smallPanel.Children.Add(Toggle(settings.SkipSmallDownloads, on => settings.SkipSmallDownloads = on));
        triggerExpander.Items.Add(Lines(Loc.Get("Settings_SkipSmall"), Loc.Get("Settings_SkipSmallCaption"), smallPanel));

        var typesBox = new TextBox
        {
            Text = settings.ExcludedExtensions,
            Width = 320,
            PlaceholderText = "pdf, svg",
            AcceptsReturn = false,
            TextWrapping = TextWrapping.Wrap
        };
        // Every keystroke rewrites ExcludedExtensions with the raw box text; nothing is split or
        // normalised here, so "pdf, svg" is stored exactly as typed.
        typesBox.TextChanged += (_, _) => settings.ExcludedExtensions = typesBox.Text;
        triggerExpander.Items.Add(Lines(Loc.Get("Settings_ExcludedTypes"), Loc.Get("Settings_ExcludedTypesCaption"), typesBox));

        // This row carries only a link labelled Exceptions and no editor of its own.
        triggerExpander.Items.Add(Lines(Loc.Get("Settings_DenyDomains"), Loc.Get("Settings_SeeExceptions"),
            LinkText("Exceptions")));
        stack.Children.Add(triggerExpander);

        // ---- 保存場所を一つの展開パネルにまとめる ----
        var typeCards = new[]
        {
            Folder(Loc.Get("Settings_Images"), settings.ImageFolder, v => settings.ImageFolder = v),
            Folder(Loc.Get("Settings_Video"), settings.VideoFolder, v => settings.VideoFolder = v),
            Folder(Loc.Get("Settings_Audio"), settings.MusicFolder, v => settings.MusicFolder = v),
            Folder(Loc.Get("Settings_Documents"), settings.DocumentFolder, v => settings.DocumentFolder = v),
        };
        // The rules editor is built before the expander because Apply, handed to the mode
        // selector, changes its visibility; it joins the column as a sibling after the expander,
        // not as one of its items.
        var rules = RulesEditor(settings);
        var mainFolder = Folder(Loc.Get("Settings_EverythingElse"), settings.DownloadFolder, v => settings.DownloadFolder = v);

        (string Tag, string Label)[] choices =
        [
            ("Default", Loc.Get("Settings_SaveModeDefault")),
            ("ByType", Loc.Get("Settings_SaveModeByType")),
            ("Custom", Loc.Get("Settings_SaveModeCustom")),
        ];
        var locationExpander = new CommunityToolkit.WinUI.Controls.SettingsExpander
        {
            Header = Loc.Get("Settings_SaveModeHeader"),
            Description = Loc.Get("Settings_SaveModeCaption"),
            Content = ChoiceSelector(choices, settings.SaveLocationMode, Apply),
            IsExpanded = true,
        };
        // The everything-else folder comes first, then the four type folders; all five stay in the
        // expander in every mode, and only the rules editor is ever hidden.
        locationExpander.Items.Add(mainFolder);
        foreach (var fc in typeCards)
        {
            locationExpander.Items.Add(fc);
        }

        stack.Children.Add(locationExpander);
        stack.Children.Add(rules);

        // As a local function, Apply can be passed to ChoiceSelector above its declaration. It
        // stores the tag and shows the rules editor only for "Custom"; "Default" and "ByType" both
        // collapse it.
        void Apply(string tag)
        {
            settings.SaveLocationMode = tag;
            var custom = tag == "Custom";
            rules.Visibility = custom ? Visibility.Visible : Visibility.Collapsed;
        }

        // Run once at build so the rules editor's visibility reflects the stored mode from the
        // start, not only after a later pick.
        Apply(settings.SaveLocationMode);

        // ---- ダウンロード条件 ----
        var dayButtons = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 4,
            HorizontalAlignment = HorizontalAlignment.Right,
        };
        // ShortestDayNames starts at Sunday, so bit 0 of DownloadWindowDays is Sunday and bit 6 is
        // Saturday, whatever the culture's first day of the week is.
        var dayNames = CultureInfo.CurrentCulture.DateTimeFormat.ShortestDayNames;
        for (var i = 0; i < 7; i++)
        {
            // The loop index is copied because the Checked and Unchecked lambdas capture it;
            // capturing i itself would make every button act on its final value, 7.
            var day = i;
            var toggle = new ToggleButton
            {
                Content = dayNames[i],
                IsChecked = (settings.DownloadWindowDays & (1 << day)) != 0,
                MinWidth = 40,
                Padding = new Thickness(2),
            };
            // Each button sets or clears only its own bit. With Sunday and Monday on, the mask is
            // 3; unchecking Monday (day 1) computes 3 & ~2 = 1 and leaves Sunday set. IsChecked
            // was set in the initializer before these handlers were attached, so building the
            // buttons writes nothing.
            toggle.Checked += (_, _) => settings.DownloadWindowDays |= 1 << day;
            toggle.Unchecked += (_, _) => settings.DownloadWindowDays &= ~(1 << day);
            dayButtons.Children.Add(toggle);
        }

        // Both hour boxes are given the bounds 0 and 23. No ordering between start and end is
        // enforced here, so a pair such as 22 and 6 is stored as entered.
        CommunityToolkit.WinUI.Controls.SettingsCard[] windowSubs =
        [
            Lines(Loc.Get("Settings_DownloadWindowStart"), null,
                NumberBox(settings.DownloadWindowStartHour, 0, 23, 110, v => settings.DownloadWindowStartHour = v,
                    1, 10)),
            Lines(Loc.Get("Settings_DownloadWindowEnd"), null,
                NumberBox(settings.DownloadWindowEndHour, 0, 23, 110, v => settings.DownloadWindowEndHour = v,
                    1, 10)),
            Lines(Loc.Get("Settings_DownloadWindowDays"), null, dayButtons),
        ];
        var windowExpander = new CommunityToolkit.WinUI.Controls.SettingsExpander
        {
            Header = Loc.Get("Settings_DownloadWindowHeader"),
            Description = Loc.Get("Settings_DownloadWindowCaption"),
            Content = Toggle(settings.DownloadWindowEnabled, on => { settings.DownloadWindowEnabled = on; Sync(on); }),
            IsExpanded = settings.DownloadWindowEnabled,
        };
        foreach (var sub in windowSubs)
        {
            windowExpander.Items.Add(sub);
        }

        // Sync only enables or disables the three sub-cards; they stay in the expander and keep
        // their values while disabled.
        void Sync(bool on)
        {
            foreach (var sub in windowSubs)
            {
                sub.IsEnabled = on;
            }
        }

        // Puts the sub-cards in the state of the stored flag at build.
        Sync(settings.DownloadWindowEnabled);
        stack.Children.Add(windowExpander);

        stack.Children.Add(Lines(Loc.Get("Settings_AutoOpenHeader"), Loc.Get("Settings_AutoOpenCaption"),
            Toggle(settings.AutoOpenOnCompletion, on => settings.AutoOpenOnCompletion = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_KeepRunningOnClose"), Loc.Get("Settings_KeepRunningOnCloseCaption"),
            Toggle(settings.KeepRunningOnClose, on => settings.KeepRunningOnClose = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_KeepRunningInTaskbar"), Loc.Get("Settings_KeepRunningInTaskbarCaption"),
            Toggle(settings.KeepRunningInTaskbar, on => settings.KeepRunningInTaskbar = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_TaskbarBadge"), Loc.Get("Settings_TaskbarBadgeCaption"),
            Toggle(settings.ShowTaskbarBadge, on => settings.ShowTaskbarBadge = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_FlashTaskbar"), Loc.Get("Settings_FlashTaskbarCaption"),
            Toggle(settings.FlashTaskbarOnFinish, on => settings.FlashTaskbarOnFinish = on)));
        // Run-on-startup is read from and written to the platform service, not AppSettings, so
        // this row's state is not part of the settings object.
        stack.Children.Add(Lines(Loc.Get("Settings_RunOnStartup"), Loc.Get("Settings_RunOnStartupCaption"),
            Toggle(_platform.RunsOnStartup, _platform.SetRunOnStartup)));

        // Row actions offer every catalog action and the toolbar only the MainToolbarPool subset.
        // The getter is passed rather than a value so each tick reads the latest stored list.
        stack.Children.Add(ActionsExpander(Loc.Get("Settings_RowActions"), Loc.Get("Settings_RowActionsCaption"),
            ActionCatalog.All, () => settings.RowActions, v => settings.RowActions = v));
        stack.Children.Add(ActionsExpander(Loc.Get("Settings_ToolbarActions"), Loc.Get("Settings_ToolbarActionsCaption"),
            ActionCatalog.MainToolbarPool, () => settings.ToolbarActions, v => settings.ToolbarActions = v));

        return stack;
    }

    /// <summary>The look, the language and the app font; the last two take effect at the next start.</summary>
    private void AddLookCards(StackPanel stack, AppSettings settings)
    {
        // Any stored Appearance other than "Light" or "Dark", including an empty value, selects
        // the Default segment, so one segment is always selected.
        stack.Children.Add(Lines(Loc.Get("Settings_Theme"), null, Segments(
            [("Default", Loc.Get("FirstRun_System")), ("Light", Loc.Get("FirstRun_Light")), ("Dark", Loc.Get("FirstRun_Dark"))],
            settings.Appearance is "Light" or "Dark" ? settings.Appearance : "Default", v => settings.Appearance = v)));
        // Colour entries use each catalog entry's Id as key and its Name as label; the selected
        // key is the Id that ThemeCatalog.Get returns for the setting, not the raw setting.
        stack.Children.Add(Lines(Loc.Get("FirstRun_Color"), null, ChoiceList(
            TorteFen.Theming.ThemeCatalog.Colors.Select(o => (o.Id, o.Name)).ToArray(),
            TorteFen.Theming.ThemeCatalog.Get(settings.ThemeColor).Id, v => settings.ThemeColor = v)));
        // Only "Theme" selects the plain segment; any other stored IconColorMode shows as Default.
        stack.Children.Add(Lines(Loc.Get("Settings_IconColor"), Loc.Get("Settings_IconColorCaption"), Segments(
            [("Default", Loc.Get("Settings_IconColorAccent")), ("Theme", Loc.Get("Settings_IconColorPlain"))],
            settings.IconColorMode == "Theme" ? "Theme" : "Default", v => settings.IconColorMode = v)));
        stack.Children.Add(Lines(Loc.Get("Settings_UseSystemAccent"), Loc.Get("Settings_UseSystemAccentCaption"),
            Toggle(settings.UseSystemAccent, on => settings.UseSystemAccent = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_Animations"), Loc.Get("Settings_AnimationsCaption"),
            Toggle(settings.AnimationsEnabled, on => settings.AnimationsEnabled = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_ModalDialogs"), Loc.Get("Settings_ModalDialogsCaption"),
            Toggle(settings.ModalDialogs, on => settings.ModalDialogs = on)));

        // A code that isn't offered shows as the system entry, the language the program then starts in.
        var languages = TorteFen.UI.AppLanguages.Choices();
        // The empty key stands for the system entry. Picking it stores null, while any other code
        // is stored as given.
        stack.Children.Add(RestartCard(Loc.Get("Settings_Language"), ChoiceList(languages,
            languages.Any(l => l.Tag == settings.Language) ? settings.Language! : "", v => settings.Language = v.Length > 0 ? v : null)));

        // Without font choices the card gets the unavailable caption and no control, and the
        // method returns at once, so the font card has to stay the last card this method adds.
        if (_platform.FontChoices.Count == 0)
        {
            stack.Children.Add(Lines(Loc.Get("Settings_AppFont"), Loc.Get("Settings_AppFontUnavailable"), null));
            return;
        }
        // A saved family that is no longer installed shows as the default entry.
        stack.Children.Add(RestartCard(Loc.Get("Settings_AppFont"), ChoiceList(
            [("", Loc.Get("Settings_AppFontDefault")), .. _platform.FontChoices.Select(f => (f, f))],
            _platform.FontChoices.Contains(settings.AppFont) ? settings.AppFont : "", v => settings.AppFont = v)));
    }

    /// <summary>A drop-down of the choices; picking one passes its key on.</summary>
    private static ComboBox ChoiceList((string Key, string Label)[] choices, string current, Action<string> apply)
    {
        // Items keep the order of choices, so a ComboBox index maps straight back to the same
        // position in the array.
        var box = new ComboBox { MinWidth = 200 };
        foreach (var (key, label) in choices)
        {
            box.Items.Add(new ComboBoxItem { Content = label, Tag = key });
        }
        // FindIndex returns -1 when current matches no key, which leaves the box with nothing
        // selected. The index is set before the handler is attached, so building the box never
        // calls apply.
        box.SelectedIndex = Array.FindIndex(choices, c => c.Key == current);
        box.SelectionChanged += (_, _) =>
        {
            // Skips the -1 index that comes with a cleared selection, so choices is never indexed
            // out of range.
            if (box.SelectedIndex >= 0)
            {
                apply(choices[box.SelectedIndex].Key);
            }
        };
        return box;
    }

    /// <summary>A card whose choice takes effect at the next start; a change offers a restart beside it.</summary>
    private SettingsCard RestartCard(string header, ComboBox choice)
    {
        // The button stays collapsed until the first selection change after building, because this
        // handler is attached only after ChoiceList has set the initial index. Once shown it stays
        // visible, even if the user picks the original value again.
        var restart = new Button { Content = Loc.Get("Settings_Restart"), Visibility = Visibility.Collapsed };
        restart.Click += (_, _) => _platform.RestartApp();
        choice.SelectionChanged += (_, _) => restart.Visibility = Visibility.Visible;
        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        row.Children.Add(restart);
        row.Children.Add(choice);
        return Lines(header, Loc.Get("Settings_NextStartCaption"), row);
    }

    /// <summary>
    /// One check box per action of the pool, in the pool's order. Ticking appends the action to the
    /// stored comma list and unticking removes it; the other entries keep their order.
    /// </summary>
    private static CommunityToolkit.WinUI.Controls.SettingsExpander ActionsExpander(string header, string description,
        IReadOnlyList<DownloadAction> pool, Func<string> read, Action<string> write)
    {
        // Each check box writes through the read and write pair, so this helper works unchanged
        // for any stored comma list.
        var expander = new CommunityToolkit.WinUI.Controls.SettingsExpander { Header = header, Description = description };
        foreach (var action in pool)
        {
            // IsChecked is set in the initializer, before Checked and Unchecked are attached, so
            // building the list stores nothing.
            var box = new CheckBox { Content = ActionCatalog.DisplayName(action), IsChecked = ActionCatalog.Parse(read()).Contains(action) };
            void Write(bool on)
            {
                // The stored list is parsed again on every tick rather than captured once, so
                // changes made through the other boxes in the meantime survive. Removing before
                // adding avoids a duplicate: with [A, B, C], unticking B gives [A, C] and ticking
                // it again gives [A, C, B].
                var actions = ActionCatalog.Parse(read());
                actions.Remove(action);
                if (on) actions.Add(action);
                write(ActionCatalog.Serialize(actions));
            }
            box.Checked += (_, _) => Write(true);
            box.Unchecked += (_, _) => Write(false);
            expander.Items.Add(box);
        }
        return expander;
    }


    // ----------------------------------------------------------------------
    // 右列:通信と信頼
    // ----------------------------------------------------------------------

    /// <summary>
    /// 右列を作る。リンクの事前確認／並列と分割／帯域制御(即時+時間帯の予約)／
    /// 再開と再試行／完了後の検査とチェックサム検証を束ねる。
    /// </summary>
    private StackPanel RightColumn(AppSettings settings)
    {
        // Display order follows the Children.Add calls, not the order the controls are built in.
        var stack = new StackPanel { Spacing = 4 };

        // ---- 時間帯の予約による帯域制限を一つの展開パネルにまとめる ----
        CommunityToolkit.WinUI.Controls.SettingsCard[] throttleSubs =
        [
            Lines(Loc.Get("Settings_ScheduleStart"), null,
                NumberBox(settings.ScheduleStartHour, 0, 23, 110, v => settings.ScheduleStartHour = v, 1, 10)),
            Lines(Loc.Get("Settings_ScheduleEnd"), null,
                NumberBox(settings.ScheduleEndHour, 0, 23, 110, v => settings.ScheduleEndHour = v, 1, 10)),
            Lines(Loc.Get("Settings_ScheduleLimit"), Loc.Get("Settings_ScheduleLimitCaption"),
                NumberBox(settings.ScheduleLimitKBps, 0, 1_000_000, 160, v => settings.ScheduleLimitKBps = Math.Max(0, v),
                    128, 1024)),
        ];
        // The throttle expander is built first so its sub-cards exist for SyncThrottle, but it is
        // added to the column only after the per-download limit.
        var throttleExpander = new CommunityToolkit.WinUI.Controls.SettingsExpander
        {
            Header = Loc.Get("Settings_ScheduleHeader"),
            Description = Loc.Get("Settings_ScheduleCaption"),
            Content = Toggle(settings.ScheduledThrottleEnabled,
                on => { settings.ScheduledThrottleEnabled = on; SyncThrottle(on); }),
            IsExpanded = settings.ScheduledThrottleEnabled,
        };
        foreach (var sub in throttleSubs)
        {
            throttleExpander.Items.Add(sub);
        }

        void SyncThrottle(bool on)
        {
            foreach (var sub in throttleSubs)
            {
                sub.IsEnabled = on;
            }
        }

        // Sets the throttle sub-cards to the stored flag at build.
        SyncThrottle(settings.ScheduledThrottleEnabled);

        stack.Children.Add(Lines(Loc.Get("Settings_ValidateLinks"), Loc.Get("Settings_ValidateLinksCaption"),
            Toggle(settings.ValidateLinksBeforeStart, on => settings.ValidateLinksBeforeStart = on)));
        // The concurrency box is given the bounds 1 and 20.
        stack.Children.Add(Lines(Loc.Get("Settings_MaxConcurrent"), null,
            NumberBox(settings.MaxConcurrentDownloads, 1, 20, 120, v => settings.MaxConcurrentDownloads = v, 1, 10)));
        // Math.Max(0, v) turns any negative value into 0 before storing; the per-download limit
        // and the scheduled limit do the same.
        stack.Children.Add(Lines(Loc.Get("Settings_GlobalLimit"), null,
            NumberBox(settings.GlobalLimitKBps, 0, 1_000_000, 160, v => settings.GlobalLimitKBps = Math.Max(0, v), 128,
                1024)));
        stack.Children.Add(Lines(Loc.Get("Settings_PerLimit"), null,
            NumberBox(settings.PerDownloadLimitKBps, 0, 1_000_000, 160,
                v => settings.PerDownloadLimitKBps = Math.Max(0, v), 128, 1024)));
        stack.Children.Add(throttleExpander);
        // MaxParts is given the bounds 0 and 32 and is also clamped at 0.
        stack.Children.Add(Lines(Loc.Get("Settings_MaxThreads"), Loc.Get("Settings_ThreadsCaption"),
            NumberBox(settings.MaxParts, 0, 32, 120, v => settings.MaxParts = Math.Max(0, v), 1, 10)));
        stack.Children.Add(Lines(Loc.Get("Settings_StreamVideoHeader"), Loc.Get("Settings_StreamVideoCaption"),
            Toggle(settings.StreamableVideoDownloads, on => settings.StreamableVideoDownloads = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_ResumeOnStartHeader"), Loc.Get("Settings_ResumeOnStartCaption"),
            Toggle(settings.ResumeInterruptedOnStart, on => settings.ResumeInterruptedOnStart = on)));
        stack.Children.Add(Lines(Loc.Get("Settings_ServerMirrors"), Loc.Get("Settings_ServerMirrorsCaption"),
            Toggle(settings.UseServerMirrors, on => settings.UseServerMirrors = on)));
        CommunityToolkit.WinUI.Controls.SettingsCard[] retrySubs =
        [
            Lines(Loc.Get("Settings_AutoRetryCount"), null,
                NumberBox(settings.AutoRetryCount, 1, 20, 110, v => settings.AutoRetryCount = v, 1, 10)),
            Lines(Loc.Get("Settings_AutoRetryDelay"), null,
                NumberBox(settings.AutoRetryDelaySeconds, 1, 3600, 110, v => settings.AutoRetryDelaySeconds = v, 5,
                    30)),
        ];
        var retryExpander = new CommunityToolkit.WinUI.Controls.SettingsExpander
        {
            Header = Loc.Get("Settings_AutoRetryHeader"),
            Description = Loc.Get("Settings_AutoRetryCaption"),
            Content = Toggle(settings.AutoRetryEnabled, on => { settings.AutoRetryEnabled = on; SyncRetry(on); }),
            IsExpanded = settings.AutoRetryEnabled,
        };
        foreach (var sub in retrySubs)
        {
            retryExpander.Items.Add(sub);
        }

        // This card is added to the expander but not to retrySubs, so SyncRetry never disables it
        // and it stays usable while auto retry is off.
        retryExpander.Items.Add(Lines(Loc.Get("Settings_HandOffToBrowser"),
            Loc.Get("Settings_HandOffToBrowserCaption"),
            Toggle(settings.HandOffToBrowserOnFailure, on => settings.HandOffToBrowserOnFailure = on)));

        void SyncRetry(bool on)
        {
            foreach (var sub in retrySubs)
            {
                sub.IsEnabled = on;
            }
        }

        SyncRetry(settings.AutoRetryEnabled);
        stack.Children.Add(retryExpander);

        // ---- 完了後の検査とチェックサム検証 ----
        var scannerPathBox = new TextBox
        {
            Text = settings.ScannerPath, PlaceholderText = Loc.Get("Settings_ScannerDefault"), MinWidth = 240,
        };
        // The path is stored raw on every change; clearing the box stores an empty string.
        scannerPathBox.TextChanged += (_, _) => settings.ScannerPath = scannerPathBox.Text;
        var pathButton = new Button { Content = Loc.Get("Settings_Change") };
        pathButton.Click += async (s, _) =>
        {
            // Returns without opening a picker when the sender has no XamlRoot, which is the case
            // when it is not in a live visual tree.
            if (s is not FrameworkElement { XamlRoot: var xamlRoot } || xamlRoot is null)
            {
                return;
            }

            // The filter lists ".exe" and also "*", so any file can be picked.
            var picker = new Windows.Storage.Pickers.FileOpenPicker();
            picker.FileTypeFilter.Add(".exe");
            picker.FileTypeFilter.Add("*");
            // A picker in a WinUI desktop app must be bound to a window handle before it is shown;
            // the handle comes from App.MainAppWindow, which has to be set by then.
            WinRT.Interop.InitializeWithWindow.Initialize(picker,
                WinRT.Interop.WindowNative.GetWindowHandle(App.MainAppWindow!));
            var file = await picker.PickSingleFileAsync();
            // Cancelling returns null and leaves the path alone. Setting Text raises TextChanged,
            // so a picked path reaches settings through the same handler as typing.
            if (file is not null)
            {
                scannerPathBox.Text = file.Path;
            }
        };
        var pathRow = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        pathRow.Children.Add(scannerPathBox);
        pathRow.Children.Add(pathButton);

        var scannerArgsBox = new TextBox
        {
            Text = settings.ScannerArguments, PlaceholderText = "{file}", MinWidth = 240,
        };
        // The arguments are stored exactly as typed, on every change.
        scannerArgsBox.TextChanged += (_, _) => settings.ScannerArguments = scannerArgsBox.Text;

        CommunityToolkit.WinUI.Controls.SettingsCard[] scanSubs =
        [
            Lines(Loc.Get("Settings_ScannerPath"), Loc.Get("Settings_ScannerDefault"), pathRow),
            Lines(Loc.Get("Settings_ScannerArgs"), Loc.Get("Settings_ScannerArgsCaption"), scannerArgsBox),
            Lines(Loc.Get("Settings_ScannerThreatCode"), Loc.Get("Settings_ScannerThreatCodeCaption"),
                NumberBox(settings.ScannerThreatExitCode, -1, 255, 110,
                    v => settings.ScannerThreatExitCode = v, 1, 10)),
        ];
        var scanExpander = new CommunityToolkit.WinUI.Controls.SettingsExpander
        {
            Header = Loc.Get("Settings_ScanHeader"),
            Description = Loc.Get("Settings_ScanCaption"),
            Content = Toggle(settings.ScanOnCompletion,
                on =>
                {
                    // The flag is stored before the sub-cards are enabled or disabled.
                    settings.ScanOnCompletion = on;
                    SyncScanner(on);
                }),
            IsExpanded = settings.ScanOnCompletion,
        };
        foreach (var sub in scanSubs)
        {
            scanExpander.Items.Add(sub);
        }

        void SyncScanner(bool on)
        {
            foreach (var sub in scanSubs)
            {
                sub.IsEnabled = on;
            }
        }

        // Sets the scanner sub-cards to the stored flag at build.
        SyncScanner(settings.ScanOnCompletion);
        stack.Children.Add(scanExpander);
        stack.Children.Add(Lines(Loc.Get("Settings_AutoVerify"), Loc.Get("Settings_AutoVerifyCaption"),
            Toggle(settings.AutoVerifyChecksum, on => settings.AutoVerifyChecksum = on)));
        return stack;
    }

    // ----------------------------------------------------------------------
    // 行の組み立て
    // ----------------------------------------------------------------------

    /// <summary>保存場所の上書きルールの編集表(種別・フォルダ・削除)。</summary>
    private StackPanel RulesEditor(AppSettings settings)
    {
        // The caption comes first, then the rows panel, then the add button, so new rows appear
        // above the button.
        var root = new StackPanel { Spacing = 4 };
        root.Children.Add(Hint(Loc.Get("Settings_CustomRulesCaption")));
        // The rows panel goes into the field list rather than a local, and the removal callback
        // below reaches it through that field.
        list = new StackPanel { Spacing = 4 };
        root.Children.Add(list);

        // Add appends one row to list, and each row gets the same removal callback.
        void Add(string? typeValue, string domain, string folder)
        {
            // The callback sweeps the whole list, not only the row that raised it: every
            // CustomRuleItem reporting IsEmpty is removed, and UpdateSettingsState runs
            // afterwards.
            var item = new CustomRuleItem(typeValue, domain, folder, () =>
            {
                // Walks backwards so RemoveAt does not shift rows that have not been checked yet;
                // a forward loop would skip the row that follows each removal.
                for (var i = list.Children.Count - 1; i >= 0; i--)
                {
                    if (list.Children[i] is CustomRuleItem r && r.IsEmpty)
                    {
                        list.Children.RemoveAt(i);
                    }
                }
                UpdateSettingsState();
            });
            list.Children.Add(item);
        }

        // A null setting becomes an empty string and yields no rows. Lines are split on '\n' alone
        // with empty entries dropped; a trailing '\r' ends up at the end of the folder part and is
        // removed by the Trim below.
        var saved = (settings.CustomRoutes ?? string.Empty)
            .Split('\n', StringSplitOptions.RemoveEmptyEntries);
        foreach (var line in saved)
        {
            // IndexOf finds the first '=', so the folder part may contain '=' itself. A line with
            // no '=' (-1) or one that starts with '=' (0) has no key and is skipped.
            var eq = line.IndexOf('=');
            if (eq <= 0)
            {
                continue;
            }

            var who = line[..eq].Trim();
            var where = line[(eq + 1)..].Trim();
            // A key starting with "type:" in any case becomes a type rule with an empty domain:
            // "Type: Image = Pics" gives type "Image" and folder "Pics". Any other key, such as
            // "host = Sites", becomes a domain rule with no type.
            if (who.StartsWith("type:", StringComparison.OrdinalIgnoreCase))
            {
                Add(who["type:".Length..].Trim(), string.Empty, where);
            }
            else
            {
                Add(null, who, where);
            }
        }

        var addButton = new Button
        {
            Content = Loc.Get("Settings_CustomRuleAdd"), Margin = new Thickness(0, 4, 0, 0),
        };
        // A new row starts as an image-type rule with an empty domain and an empty folder.
        addButton.Click += (_, _) => Add(AppSettings.Type.Image, string.Empty, string.Empty);
        root.Children.Add(addButton);
        return root;
    }
}
