namespace TorteFen.Services.Llm;

public enum OnDeviceModelState
{
    Unsupported,
    NotReady,
    Ready,
}

/// <summary>
/// The operating system's own language model. None of the systems this build runs on (Linux,
/// macOS) offers one to apps, so it reports Unsupported and cannot be prepared.
/// </summary>
public static class OnDeviceModel
{
    public static OnDeviceModelState State => OnDeviceModelState.Unsupported;

    /// <summary>Downloads or enables the model; false when that is not possible.</summary>
    public static Task<bool> PrepareAsync(CancellationToken ct) => Task.FromResult(false);
}
