namespace TorteFen.UI;

/// <summary>
/// The languages TorteFen can be pinned to, each named in its own script.
/// </summary>
public static class AppLanguages
{
    /// <summary>"" follows the OS language; anything else is a language tag.</summary>
    public static (string Tag, string Name)[] Choices() =>
    [
        ("", Helpers.Loc.Get("Settings_FollowOS")),
        ("en-US", "English (US)"),
        ("en-GB", "English (UK)"),
        ("ar", "العربية"),
        ("de", "Deutsch"),
        ("es", "Español"),
        ("et", "Eesti"),
        ("fr", "Français"),
        ("hi", "हिन्दी"),
        ("it", "Italiano"),
        ("pl", "Polski"),
        ("pt", "Português"),
        ("ru", "Русский"),
        ("sw", "Kiswahili"),
        ("tr", "Türkçe"),
        ("vi", "Tiếng Việt"),
        ("el", "Ελληνικά"),
        ("ja", "日本語"),
    ];
}
