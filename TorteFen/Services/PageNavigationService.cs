namespace TorteFen.Services;

/// <summary>Jumps between pages that the page showing the link does not own.</summary>
public static class PageNavigationService
{
    /// <summary>Takes the user to the update (Settings sets it to its update action); null does nothing.</summary>
    public static Action? OnNavigateToUpdates { get; set; }
}
