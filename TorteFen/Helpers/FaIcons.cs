namespace TorteFen.Helpers;

/// <summary>Font Awesome glyphs used by name (for <see cref="IconFont.Fa"/>).</summary>
public static class FaIcons
{
    public const string Tag = "\uF02B";
    public const string Plus = "\uF067";
}
