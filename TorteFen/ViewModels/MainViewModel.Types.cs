using TorteFen.Helpers;

namespace TorteFen.ViewModels;

/// <summary>What the user chose when a link turns out to be another source of a running download.</summary>
public enum MirrorOffer
{
    /// <summary>Add the link as a mirror of the running download.</summary>
    Add,
    /// <summary>Download it again, as a download of its own.</summary>
    Separate,
    Cancel,
}

/// <summary>One active list filter, shown as a removable chip.</summary>
public sealed class FilterChip
{
    public FilterChip(string key)
    {
        Key = key;
        Label = LabelOf(key);
    }

    /// <summary>The filter key (see <see cref="FilterCatalog"/>).</summary>
    public string Key { get; }

    public string Label { get; }

    private static string LabelOf(string key) => key.ToLowerInvariant() switch
    {
        "st:downloading" => Loc.Get("TState_Downloading"),
        "st:paused" => Loc.Get("TState_Paused"),
        "st:scheduled" => Loc.Get("TState_Scheduled"),
        "st:completed" => Loc.Get("TState_Completed"),
        "st:failed" => Loc.Get("TState_Failed"),
        "kind:http" => "HTTP",
        "kind:ftp" => "FTP",
        "kind:torrent" => Loc.Get("Filter_Torrent"),
        "file:image" => Loc.Get("Settings_Images"),
        "file:video" => Loc.Get("Settings_Video"),
        "file:audio" => Loc.Get("Settings_Audio"),
        "file:document" => Loc.Get("Settings_Documents"),
        "file:archive" => Loc.Get("Filter_Archives"),
        "file:other" => Loc.Get("Filter_Other"),
        _ => key.IndexOf(':') is var colon and >= 0 ? key[(colon + 1)..] : key,
    };
}
