namespace TorteFen.Models;

/// <summary>A named set of list filters the user saved, shown in the rail.</summary>
public sealed class SavedView
{
    public string Name { get; set; } = string.Empty;

    /// <summary>Icon-font glyph; null or empty shows the default filter glyph.</summary>
    public string? Icon { get; set; }

    /// <summary>The filter keys (see FilterCatalog) the view applies.</summary>
    public List<string> Filters { get; set; } = [];
}
