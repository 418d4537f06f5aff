using System.Globalization;

namespace TorteFen.Helpers;

/// <summary>Looks up a localised string by key.</summary>
public interface ILocalizer
{
    /// <summary>Null or empty when the key has no string.</summary>
    string GetString(string key);
}

/// <summary>
/// Localised strings for code. A key without a string, or any key before
/// <see cref="Initialize"/>, gives the key itself.
/// </summary>
public static class Loc
{
    private static ILocalizer? _localizer;

    public static void Initialize(ILocalizer localizer) => _localizer = localizer;

    public static string Get(string key)
    {
        var text = _localizer?.GetString(key);
        return string.IsNullOrEmpty(text) ? key : text;
    }

    /// <summary>Formats the string with the arguments in the current culture.</summary>
    public static string Get(string key, params object[] args) =>
        string.Format(CultureInfo.CurrentCulture, Get(key), args);
}
