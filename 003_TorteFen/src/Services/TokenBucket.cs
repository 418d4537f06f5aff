namespace TorteFen.Services;

// SKELETON (issue 5 replaces it)
public sealed class TokenBucket(Func<long> bytesPerSecond)
{
}
