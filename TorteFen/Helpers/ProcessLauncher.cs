namespace TorteFen.Helpers;

/// <summary>Detach-launch a process from a path (no output redirection).
/// The implementation is supplied at app startup via Initialize.</summary>
public interface IProcessLauncher
{
    bool LaunchDetached(string exePath);
}

public static class ProcessLauncher
{
    private static IProcessLauncher? _impl;
    public static void Initialize(IProcessLauncher impl) => _impl = impl;
    public static bool IsInitialized => _impl != null;
    /// <summary>
    /// Throws InvalidOperationException when Initialize has not been called, rather than silently
    /// not launching.
    /// </summary>
    public static bool LaunchDetached(string exePath) => Require().LaunchDetached(exePath);
    private static IProcessLauncher Require() => _impl ??
        throw new InvalidOperationException("ProcessLauncher.Initialize(IProcessLauncher) must be called at app startup before use.");
}
