namespace TorteFen.Models;

/// <summary>Where a download stands. Stored by name, so members may be reordered.</summary>
public enum DownloadStatus
{
    Queued,
    Downloading,
    Paused,
    Completed,
    Failed,
    /// <summary>Failed in a way retrying alone will not fix (e.g. a login or a full disk).</summary>
    ErrorNeedsHuman,
}

/// <summary>Queue priority; <see cref="Normal"/> is the default value.</summary>
public enum DownloadPriority
{
    Low = -1,
    Normal = 0,
    High = 1,
}

/// <summary>Result of the virus scan run after a download finishes.</summary>
public enum ScanState
{
    None,
    Scanning,
    Clean,
    Threat,
    Failed,
}

/// <summary>Result of checking the file against <see cref="DownloadItem.ExpectedHash"/>.</summary>
public enum VerifyState
{
    None,
    Verifying,
    Match,
    Mismatch,
}

/// <summary>The short tint a row shows when an item arrives or leaves.</summary>
public enum FlashKind
{
    None,
    Arrival,
    Departure,
}

/// <summary>Layout of the download list.</summary>
public enum DownloadViewMode
{
    Details,
    Cards,
}

/// <summary>Privacy preset; <see cref="Custom"/> is any combination no preset makes.</summary>
public enum PrivacyLevel
{
    Standard,
    Strict,
    Custom,
}
