namespace TorteFen.Helpers;

/// <summary>
/// <see cref="ILocalizer"/> over the WinUI <c>ResourceLoader</c>.
/// Falls back to the key itself when a lookup returns nothing.
/// </summary>
internal sealed class UnoLocalizer : ILocalizer
{
    private Windows.ApplicationModel.Resources.ResourceLoader? _loader;

    public string GetString(string key) =>
        (_loader ??= Windows.ApplicationModel.Resources.ResourceLoader.GetForViewIndependentUse()).GetString(key) is { Length: > 0 } text ? text : key;
}
