namespace TorteFen.Services;

/// <summary>
/// The OS hooks the first-run welcome and the settings page share: start-up,
/// default handler and browser registration.
/// </summary>
public interface IFirstRunPlatform
{
    /// <summary>True when installed as an OS package (browser registration then goes through the package).</summary>
    bool IsPackaged { get; }

    bool BrowserRegistrationIntact { get; }

    /// <summary>False when the packaged registration could not be started.</summary>
    bool LaunchPackagedBrowserRegistration();

    /// <summary>Registers the native-messaging bridge for the installed browsers.</summary>
    void RegisterBrowserBridge();

    /// <summary>Makes the app the default handler for torrent files and magnet links.</summary>
    void OpenDefaultAppsSettings();

    void SetRunOnStartup(bool on);
}
