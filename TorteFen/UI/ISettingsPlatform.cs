namespace TorteFen.UI;

/// <summary>
/// The small OS surface of the settings page: folder picking, font enumeration,
/// restart, update, and the in-app panel slot.
/// </summary>
public interface ISettingsPlatform : TorteFen.Services.IFirstRunPlatform
{
    /// <summary>Null when the picker is cancelled.</summary>
    Task<string?> PickFolderAsync();

    /// <summary>Null when the picker is cancelled.</summary>
    Task<string?> PickExecutableAsync();

    /// <summary>
    /// Font names offered in the settings page.
    /// </summary>
    IReadOnlyList<string> FontChoices { get; }

    /// <summary>True while the start-up entry that SetRunOnStartup writes exists.</summary>
    bool RunsOnStartup { get; }

    /// <summary>
    /// The result reports whether a restart was started.
    /// </summary>
    bool RestartApp();

    bool UpdateSupported { get; }

    /// <summary>True when updating opens a page in the browser instead of replacing binaries.</summary>
    bool UpdateOpensBrowser { get; }

    /// <summary>
    /// Unsupported, UpToDate, Available or Error; callers handle all four.
    /// </summary>
    Task<UpdateAvailability> CheckForUpdateAsync();

    Task<bool> RunUpdateAsync();

    /// <summary>Shows content in an in-app panel.</summary>
    Task ShowPanelAsync(string title, Microsoft.UI.Xaml.FrameworkElement content, int width, int height);

    IReadOnlyList<BrowserTarget> Browsers { get; }

    bool BrowserSetupPromptShown { get; set; }

    /// <summary>Path of the browser setup file.</summary>
    string BrowserSetupFile { get; }

    /// <summary>Highlights the last setup file in the OS file manager.</summary>
    void RevealBrowserSetupFile();

    /// <summary>Opens the extension's install page in the target browser.</summary>
    Task OpenBrowserStoreAsync(BrowserTarget target);
}

/// <summary>
/// Error is separate from UpToDate, so a failed check is never reported as current.
/// </summary>
public enum UpdateAvailability { Unsupported, UpToDate, Available, Error }
