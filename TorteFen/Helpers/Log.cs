using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace TorteFen.Helpers;

/// Category logger factory (ILogger). One app-wide file log on
/// every platform: <see cref="DiagnosticLogProvider"/>, fed by the
/// cache path ($XDG_CACHE_HOME/TorteFen/tortefen.log on Linux) with temp fallback.
public static class Log
{
    private static ILoggerFactory? _factory;

    /// Explicit factory (tests inject NullLoggerFactory).
    public static void Initialize(ILoggerFactory factory) => _factory = factory;

    /// Adopts the app-built provider in an owning single-provider factory.
    public static void Initialize(ILoggerProvider provider) =>
        _factory = new SingleProviderFactory(provider);

    public static bool Enabled => _factory != null;

    /// <summary>
    /// Before Initialize, every logger is the no-op NullLogger, so early calls are dropped rather
    /// than failing.
    /// </summary>
    public static ILogger For(string category) =>
        _factory?.CreateLogger(category) ?? NullLogger.Instance;

    /// Minimal ILoggerFactory over exactly one (already-built, owned) provider.
    private sealed class SingleProviderFactory : ILoggerFactory
    {
        private readonly ILoggerProvider _provider;
        public SingleProviderFactory(ILoggerProvider provider) => _provider = provider;
        public ILogger CreateLogger(string categoryName) => _provider.CreateLogger(categoryName);
        /// <summary>
        /// Added providers are ignored; the single provider passed at construction is the only
        /// output.
        /// </summary>
        public void AddProvider(ILoggerProvider provider) { } // factory is fixed at creation
        /// <summary>
        /// Disposing this factory disposes the provider it owns.
        /// </summary>
        public void Dispose() => _provider.Dispose();
    }
}

/// <summary>
/// ILogger writing to <see cref="DiagnosticLog"/> (the app-wide file log).
/// The minimum-level filter lives at the provider.
/// </summary>
public sealed class DiagnosticLogProvider : ILoggerProvider
{
    private readonly LogLevel _minimum;
    public DiagnosticLogProvider(LogLevel minimum = LogLevel.Debug) => _minimum = minimum;
    public ILogger CreateLogger(string categoryName) => new DiagnosticLogger(categoryName, _minimum);
    public void Dispose() { }

    private sealed class DiagnosticLogger : ILogger
    {
        private readonly string _category;
        private readonly LogLevel _minimum;
        public DiagnosticLogger(string category, LogLevel minimum) { _category = category; _minimum = minimum; }
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        /// <summary>
        /// LogLevel.None is never enabled even when the minimum is None.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => logLevel >= _minimum && logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state,
                                Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (!IsEnabled(logLevel)) { return; }
            // Critical and any unknown level both map to "crit".
            var level = logLevel switch
            {
                LogLevel.Trace => "trce", LogLevel.Debug => "dbug", LogLevel.Information => "info",
                LogLevel.Warning => "warn", LogLevel.Error => "fail", _ => "crit"
            };
            // The exception goes through as the detail, so its text is redacted and written on the
            // following line.
            DiagnosticLog.Append($"{level} {_category}: {formatter(state, exception)}", exception);
        }
    }
}
