using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.Automation;

/// <summary>Save-location rules ("type:&lt;name&gt; = folder", see <see cref="AppSettings.CustomRoutes"/>).</summary>
public static class AutoRule
{
    /// <summary>The type names a rule can name: the file categories, as SaveLocations matches them.</summary>
    public static IReadOnlyList<string> KnownTypes { get; } =
        Enum.GetValues<FileCategory>().Where(c => c != FileCategory.ImageAnimated)
            .Select(c => c.ToString().ToLowerInvariant()).ToList();
}
