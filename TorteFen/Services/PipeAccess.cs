using System.IO.Pipes;

namespace TorteFen.Services;

/// <summary>
/// Shared pipe wire options. <see cref="Options"/> is the
/// server side (owner-only + async); <see cref="ClientOptions"/> is what a
/// connecting peer may request, so its filter must stay a subset of Options'.
/// </summary>
public static class PipeAccess
{
    /// <summary>
    /// CurrentUserOnly restricts the pipe to the same user account; Asynchronous is needed for the
    /// server's async waits and reads.
    /// </summary>
    public const PipeOptions Options = PipeOptions.CurrentUserOnly | PipeOptions.Asynchronous;
    public const PipeOptions ClientOptions = PipeOptions.CurrentUserOnly;
}
