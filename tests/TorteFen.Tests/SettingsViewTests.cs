/*
 * Tests the settings view in the shared UI window. OnPage builds a SettingsView over a given
 * AppSettings and opens one navigation page. The tests then change controls on that page and check
 * what lands in the settings or on disk. Controls are found by header, content or automation name,
 * which here are the bare resource keys that Loc.Get gives for a key it cannot resolve. The update
 * check is tested on its own against a local server.
 */
using System.Globalization;
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using TorteFen.Controls;
using TorteFen.Models;
using TorteFen.Services;
using TorteFen.Services.Llm;
using TorteFen.UI;
using Xunit;

namespace TorteFen.Tests;

[Collection("ui")]
public class SettingsViewTests
{
    [Fact]
    public async Task UpdateCheckReportsAvailableFromTheConfiguredServer()
    {
        // Only the releases path of the configured server answers with one non-draft release.
        // Every other path gets an empty list.
        using var server = new LocalHttp(c => LocalHttp.WriteAsync(c.Response,
            c.Request.Url!.AbsolutePath == "/repos/lorrelor/TorteFen/releases"
                ? """[{"draft":false,"tag_name":"1.0.9999.0","html_url":"http://127.0.0.1/r"}]""" : "[]"));
        Assert.Equal(UpdateAvailability.Available, await GitHubUpdateCheck.CheckAsync(new HttpClient(), server.Url));
    }

    [Fact]
    public async Task PresetSetsItsSwitchesAndChangingOneMakesItCustom()
    {
        var settings = new AppSettings();
        await OnPage(settings, "Privacy", async page =>
        {
            var strict = Walk(page).OfType<ToggleButton>().Single(b => Microsoft.UI.Xaml.Automation.AutomationProperties.GetName(b) == "Privacy_Strict");
            // Toggling through the automation peer runs the same path as a click.
            new ToggleButtonAutomationPeer(strict).Toggle();
            // The Strict preset turns anti-fingerprinting on and sets transport to HttpsOnly.
            Assert.Equal((PrivacyLevel.Strict, true, "HttpsOnly"), (settings.PrivacyLevel, settings.AntiFingerprintEnabled, settings.SecureTransport));

            Switch(page, "Settings_AntiFingerprint").IsOn = false;
            // Changing one switch by hand moves the level to Custom and leaves the other preset
            // values alone.
            Assert.Equal((PrivacyLevel.Custom, false, "HttpsOnly"), (settings.PrivacyLevel, settings.AntiFingerprintEnabled, settings.SecureTransport));
        });
    }

    [Fact]
    public async Task RoutingRulesLoadAndAreWrittenBackWithoutBlankRows()
    {
        // Of the four lines, "broken" has no '=' and "=/x" has no key, so only two rows are shown.
        var settings = new AppSettings { SaveLocationMode = "Custom", CustomRoutes = "type:Video = /v\nexample.com=/e\nbroken\n=/x" };
        await OnPage(settings, "General", async page =>
        {
            var rows = Walk(page).OfType<CustomRuleItem>().ToList();
            Assert.Equal(2, rows.Count);
            // Rules come back trimmed and with the type name lower-cased: "type:Video = /v"
            // becomes "type:video=/v".
            Assert.Equal(["type:video=/v", "example.com=/e"], rows.Select(r => r.Rule));

            // The last TextBox in a row holds the target path. Editing it rewrites the whole
            // CustomRoutes text.
            rows[0].Children.OfType<TextBox>().Last().Text = "/videos";
            await UiHost.UntilAsync(() => settings.CustomRoutes!.Contains("/videos"));
            Assert.Equal("type:video=/videos\nexample.com=/e", settings.CustomRoutes);

            // Blanking both boxes of a row removes the row, and drops its line from CustomRoutes.
            foreach (var box in rows[1].Children.OfType<TextBox>())
            {
                box.Text = "";
            }
            await UiHost.UntilAsync(() => !Walk(page).OfType<CustomRuleItem>().Skip(1).Any());
            Assert.Single(Walk(page).OfType<CustomRuleItem>());
            Assert.Equal("type:video=/videos", settings.CustomRoutes);
        });
    }

    [Fact]
    public async Task WeekdayButtonsSetAndClearOnlyTheirOwnBit()
    {
        // The mask has one bit per day button, in the culture's order; here the first two are set.
        var settings = new AppSettings { DownloadWindowDays = 0b0000011 };
        var names = CultureInfo.CurrentCulture.DateTimeFormat.ShortestDayNames;
        await OnPage(settings, "General", async page =>
        {
            // Only plain ToggleButtons are the day buttons. Derived types such as CheckBox are
            // left out by the exact type check.
            var days = Walk(page).OfType<ToggleButton>().Where(b => b.GetType() == typeof(ToggleButton)).ToList();
            Assert.Equal(names, days.Select(d => (string)d.Content));
            days[6].IsChecked = true;
            days[0].IsChecked = false;
            // Checking the seventh sets bit 6 and unchecking the first clears bit 0: 0b0000011
            // becomes 0b1000011, then 0b1000010.
            Assert.Equal(0b1000010, settings.DownloadWindowDays);
        });
    }

    [Fact]
    public async Task BlankOrOutOfRangeNumbersAreRefused()
    {
        var settings = new AppSettings { TorrentListenPort = 6881 };
        await OnPage(settings, "Torrents", async page =>
        {
            var port = Walk(page).OfType<SettingsCard>().Single(c => (string)c.Header == "Settings_TorrentListenPort").Content as Microsoft.UI.Xaml.Controls.NumberBox;
            port!.Value = 70000;
            // 70000 is above the highest port, 65535. The setting keeps 6881 and the box is put
            // back to it.
            Assert.Equal((6881, 6881.0), (settings.TorrentListenPort, port.Value));
            port.Value = double.NaN;
            // A blank box, NaN, is refused the same way.
            Assert.Equal((6881, 6881.0), (settings.TorrentListenPort, port.Value));
            port.Value = 65535;
            Assert.Equal(65535, settings.TorrentListenPort);
        });
    }

    [Fact]
    public async Task OpenLogShowsTheDiagnosticLogInTheFileManager()
    {
        TorteFen.Helpers.ShellOpener.Initialize(new LinuxShellOpener());
        await OnPage(new AppSettings(), "Advanced", async page =>
        {
            var open = Walk(page).OfType<Button>().Single(b => b.Content as string == "Settings_OpenLog");
            // Invoking through the automation peer raises the button's Click.
            new ButtonAutomationPeer(open).Invoke();
        });
        // The expected folder is the one holding the diagnostic log file.
        var folder = Path.GetDirectoryName(TorteFen.Helpers.DiagnosticLog.FilePath)!;
        // No file manager on the test session bus: the folder opens instead of the item being selected.
        Assert.NotNull(await TestEnvironment.CallAsync("xdg-open " + folder));
    }

    [Fact]
    public async Task TickingARowActionAddsItToRowActions()
    {
        var settings = new AppSettings { RowActions = "PauseResume,Open" };
        await OnPage(settings, "General", async page =>
        {
            // Ticking an action appends it to the end of the comma list, after the ones already
            // there.
            Walk(page).OfType<CheckBox>().Single(b => (string)b.Content == "Tip_Preview").IsChecked = true;
            Assert.Equal("PauseResume,Open,Preview", settings.RowActions);
        });
    }

    [Fact]
    public async Task RunOnStartupSwitchWritesAndRemovesTheAutostartEntry()
    {
        // The Linux platform writes its autostart entry under the test home directory's
        // .config/autostart.
        var entry = Path.Combine(TestEnvironment.Home, ".config", "autostart", "tortefen.desktop");
        await OnPage(new AppSettings(), "General", async page =>
        {
            Switch(page, "Settings_RunOnStartup").IsOn = true;
            Assert.Contains("--startup", File.ReadAllText(entry));
            Switch(page, "Settings_RunOnStartup").IsOn = false;
            Assert.False(File.Exists(entry));
        }, new LinuxSettingsPlatform(0));
    }

    [Fact]
    public async Task ChoosingALanguageWritesItAndTheSystemEntryClearsIt()
    {
        var settings = new AppSettings();
        await OnPage(settings, "General", async page =>
        {
            var card = Walk(page).OfType<SettingsCard>().Single(c => (string)c.Header == "Settings_Language");
            var language = Walk(card).OfType<ComboBox>().Single();
            // Picking an entry stores its tag. Index 0 is the system entry, which stores null.
            language.SelectedIndex = Array.FindIndex(AppLanguages.Choices(), l => l.Tag == "de");
            Assert.Equal("de", settings.Language);
            language.SelectedIndex = 0;
            Assert.Null(settings.Language);
        });
    }

    [Fact]
    public async Task ClearingTheLanguageClearsUnosSavedOverride()
    {
        var shared = new SettingsStore().LoadShared();
        var culture = CultureInfo.CurrentCulture;
        // Runs on the UI thread because the language override goes through the
        // Windows.Globalization API there.
        await UiHost.Instance.RunAsync(_ =>
        {
            try
            {
                shared.Language = "de-DE";
                Program.ApplyLanguageOverride();
                // A set language becomes the primary language override.
                Assert.Equal("de-DE", Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride);
                shared.Language = null;
                Program.ApplyLanguageOverride();
                // A null language clears the override to "" and puts the culture back to the
                // installed UI culture.
                Assert.Equal("", Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride);
                Assert.Equal(CultureInfo.InstalledUICulture.Name, CultureInfo.CurrentCulture.Name);
            }
            finally
            {
                // The process-wide cultures are restored even if an assertion fails, so later
                // tests in the process are not affected.
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = null;
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
            }
            return Task.FromResult(true);
        });
    }

    /// <summary>Builds the view in the test window, opens one page and runs the checks there.</summary>
    private static Task OnPage(AppSettings settings, string key, Func<UIElement, Task> check, ISettingsPlatform? platform = null) =>
        UiHost.Instance.RunAsync(async window =>
        {
            // These fonts are set before the view is built so its styles can resolve them.
            Application.Current.Resources["BrandFont"] = new FontFamily("Arial");
            Application.Current.Resources["FileTypeFont"] = new FontFamily("Arial");
            var llm = new LlmService(settings, () => new HttpClient());
            // Without a platform the FakePlatform is used, whose members change nothing.
            var view = new SettingsView(settings, platform ?? new FakePlatform(), llm, new SiteLoginStore(new TempDir().Path));
            window.Content = view;
            var nav = (NavigationView)view.Content;
            // Pages are chosen by the Tag of their navigation item, such as "General" or
            // "Torrents".
            nav.SelectedItem = nav.MenuItems.OfType<NavigationViewItem>().Single(i => (string)i.Tag == key);
            await UiHost.UntilAsync(() => view.ActualHeight > 0);
            // Each page's content sits inside the ScrollViewer that the NavigationView shows.
            await check((UIElement)((ScrollViewer)nav.Content).Content);
            return true;
        });

    /// <summary>
    /// Finds the card whose header is the given key and takes its content as the switch.
    /// </summary>
    private static ToggleSwitch Switch(UIElement page, string header) =>
        (ToggleSwitch)Walk(page).OfType<SettingsCard>().Single(c => (string)c.Header == header).Content;

    /// <summary>Every control the page holds, shown or not (expander items included).</summary>
    private static IEnumerable<object> Walk(object? root)
    {
        if (root is null)
        {
            yield break;
        }
        yield return root;
        // Follows content properties instead of the visual tree. This reaches expander items that
        // are never laid out while collapsed, which UiHost.Descendants would miss.
        IEnumerable<object?> children = root switch
        {
            Panel p => p.Children,
            SettingsExpander e => e.Items.Prepend(e.Content),
            ContentControl c => [c.Content],
            Border b => [b.Child],
            _ => [],
        };
        foreach (var child in children)
        {
            foreach (var item in Walk(child))
            {
                yield return item;
            }
        }
    }

    /// <summary>
    /// Stub platform: pickers return null, registration and update checks report success or up to
    /// date, and the void members do nothing.
    /// </summary>
    private sealed class FakePlatform : ISettingsPlatform
    {
        public bool IsPackaged => false;
        public bool BrowserRegistrationIntact => true;
        public bool LaunchPackagedBrowserRegistration() => true;
        public void RegisterBrowserBridge() { }
        public void OpenDefaultAppsSettings() { }
        public void SetRunOnStartup(bool on) { }
        public bool RunsOnStartup => false;
        public Task<string?> PickFolderAsync() => Task.FromResult<string?>(null);
        public Task<string?> PickExecutableAsync() => Task.FromResult<string?>(null);
        public IReadOnlyList<string> FontChoices => [];
        public bool RestartApp() => false;
        public bool UpdateSupported => true;
        public bool UpdateOpensBrowser => true;
        public Task<UpdateAvailability> CheckForUpdateAsync() => Task.FromResult(UpdateAvailability.UpToDate);
        public Task<bool> RunUpdateAsync() => Task.FromResult(true);
        public Task ShowPanelAsync(string title, FrameworkElement content, int width, int height) => Task.CompletedTask;
        public IReadOnlyList<BrowserTarget> Browsers => [];
        public bool BrowserSetupPromptShown { get; set; }
        public string BrowserSetupFile => "";
        public void RevealBrowserSetupFile() { }
        public Task OpenBrowserStoreAsync(BrowserTarget target) => Task.CompletedTask;
    }
}
