namespace TorteFen.UI;

/// <summary>One browser TorteFen can hand a download to.</summary>
/// <param name="Glyph">Brand mark glyph.</param>
/// <param name="Name">Display name.</param>
/// <param name="StoreUrl">Install page of the browser.</param>
/// <param name="Exe">Executable name of the browser.</param>
public sealed record BrowserTarget(string Glyph, string Name, string StoreUrl, string Exe);
