namespace TorteFen.Services;

/// <summary>The browser the app passes for while anti-fingerprinting is on.</summary>
public static class BrowserProfile
{
    /// <summary>The user agent sent instead of the app's own.</summary>
    public static string UserAgent => RoutedClientFactory.BrowserUserAgent;
}
