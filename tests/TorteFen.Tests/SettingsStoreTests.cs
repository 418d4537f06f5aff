/*
 * Round-trips AppSettings through SettingsStore and checks the rules settings carry. One test
 * checks that shared settings save themselves on change and one that a broken file falls back to
 * defaults. Another checks the scheduled speed limit, including a window that crosses midnight.
 * The last checks that SecureStore hides a secret and can read it back.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Xunit;

namespace TorteFen.Tests;

public class SettingsStoreTests
{
    [Fact]
    public void Saved_settings_load_back_and_the_agent_guard_reads_them()
    {
        using var dir = new TempDir();
        var settings = new AppSettings
        {
            AgentControlEnabled = true,
            SortKey = DownloadSortKey.Name,
            Density = UiDensity.Compact,
            GlobalLimitKBps = 256,
            AntiFingerprint = true,
        };
        // A site is denied by URL. The stored form is just the lower-cased host, ads.example.com,
        // as the assertion further down expects.
        settings.SetDenied("https://Ads.Example.com/x", true);
        new SettingsStore(dir.Path).Save(settings);

        var loaded = new SettingsStore(dir.Path).Load();

        Assert.True(loaded.AgentControlEnabled);
        Assert.Equal(DownloadSortKey.Name, loaded.SortKey);
        Assert.Equal(UiDensity.Compact, loaded.Density);
        Assert.Equal(256, loaded.GlobalLimitKBps);
        // The value is set through AntiFingerprint and read back through AntiFingerprintEnabled.
        Assert.True(loaded.AntiFingerprintEnabled);
        Assert.Equal(["ads.example.com"], loaded.SitesNeedingRealBrowser);
        // The agent guard reads settings.json straight from disk, without going through the store.
        Assert.True(AgentAuthorization.IsEnabledIn(Path.Combine(dir.Path, "settings.json")));
    }

    [Fact]
    public async Task A_change_to_the_shared_settings_is_saved_without_a_call()
    {
        using var dir = new TempDir();
        var shared = new SettingsStore(dir.Path).LoadShared();
        // LoadShared hands out the same instance even from a different store object for the same
        // folder.
        Assert.Same(shared, new SettingsStore(dir.Path).LoadShared());

        shared.MaxConcurrentDownloads = 7;

        // Saving happens in the background, so the file is re-read every 100 ms for up to 5 s.
        var deadline = DateTime.UtcNow.AddSeconds(5);
        while (new SettingsStore(dir.Path).Load().MaxConcurrentDownloads != 7 && DateTime.UtcNow < deadline)
            await Task.Delay(100);
        Assert.Equal(7, new SettingsStore(dir.Path).Load().MaxConcurrentDownloads);
    }

    [Fact]
    public void A_broken_file_loads_as_defaults()
    {
        using var dir = new TempDir();
        File.WriteAllText(Path.Combine(dir.Path, "settings.json"), "{ not json");

        // Unparseable JSON gives a default AppSettings rather than an exception.
        Assert.Equal(new AppSettings().MaxConcurrentDownloads, new SettingsStore(dir.Path).Load().MaxConcurrentDownloads);
    }

    [Fact]
    public void The_scheduled_limit_applies_only_in_its_hours_and_never_raises_the_global_one()
    {
        var settings = new AppSettings
        {
            GlobalLimitKBps = 100,
            ScheduledThrottleEnabled = true,
            ScheduleStartHour = 22,
            ScheduleEndHour = 6,
            ScheduleLimitKBps = 50,
        };

        // The window runs from 22:00 to 06:00 across midnight, so 23:00 and 03:00 use the 50 KB/s
        // limit, 51,200 bytes per second. Noon uses the global 102,400.
        Assert.Equal(50 * 1024, settings.EffectiveBytesPerSecondAt(new DateTime(2024, 1, 1, 23, 0, 0)));
        Assert.Equal(50 * 1024, settings.EffectiveBytesPerSecondAt(new DateTime(2024, 1, 1, 3, 0, 0)));
        Assert.Equal(100 * 1024, settings.EffectiveBytesPerSecondAt(new DateTime(2024, 1, 1, 12, 0, 0)));

        settings.ScheduleLimitKBps = 500;
        // A scheduled limit above the global one is ignored: 500 KB/s would raise it, so 100 KB/s
        // still applies.
        Assert.Equal(100 * 1024, settings.EffectiveBytesPerSecondAt(new DateTime(2024, 1, 1, 23, 0, 0)));
    }

    [Fact]
    public void A_protected_secret_is_not_stored_as_plain_text_and_reads_back()
    {
        using var dir = new TempDir();
        // Keys are kept in the temporary folder, so the test does not touch the user's real key.
        SecureStore.KeyDirectory = dir.Path;

        var stored = SecureStore.ProtectString("hunter2");

        Assert.DoesNotContain("hunter2", stored);
        Assert.Equal("hunter2", SecureStore.UnprotectString(stored));
        // Input that cannot be unprotected gives an empty string rather than an exception.
        Assert.Equal(string.Empty, SecureStore.UnprotectString("garbage"));
    }
}
