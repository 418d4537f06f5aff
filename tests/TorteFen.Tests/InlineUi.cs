using TorteFen.Services;

namespace TorteFen.Tests;

/// <summary>Runs UI work at once on the calling thread.</summary>
internal sealed class InlineUi : IUiDispatcher
{
    public bool HasThreadAccess => true;
    public bool TryEnqueue(Action action) { action(); return true; }
    public void Shutdown() { }
    public IUiTimer CreateTimer() => throw new NotSupportedException();
}
