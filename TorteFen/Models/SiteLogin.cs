namespace TorteFen.Models;

/// <summary>A login the user saved for a site.</summary>
public sealed class SiteLogin
{
    /// <summary>Host name, e.g. "example.com".</summary>
    public string Site { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    /// <summary>Only ever the output of SecureStore.ProtectString.</summary>
    public string Password { get; set; } = string.Empty;
}
