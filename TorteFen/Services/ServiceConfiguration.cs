/*
 * Registers every service as a singleton and builds the provider, so each type is created once, on
 * first request, and then shared. Registration order does not matter, because the factories
 * resolve their dependencies only when they are called. That is why services registered above
 * HttpDownloadService can still take it.
 */
using Microsoft.Extensions.DependencyInjection;

namespace TorteFen.Services;

/// <summary>
/// Builds the application's <see cref="IServiceProvider"/>: stores, settings, download services
/// and the main view model, each taking its inputs as constructor dependencies.
/// </summary>
internal static class ServiceConfiguration
{
    public static IServiceProvider Build()
    {
        var services = new ServiceCollection();
        // The dispatcher is captured from the thread that calls Build.
        services.AddSingleton(Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread());
        services.AddSingleton<IUiDispatcher>(sp => new UnoUiDispatcher(sp.GetRequiredService<Microsoft.UI.Dispatching.DispatcherQueue>()));

        services.AddSingleton<SettingsStore>();
        services.AddSingleton<DownloadStore>();
        services.AddSingleton<SiteLoginStore>();
        services.AddSingleton<ISavedViewStore, SavedViewStore>();

        // LoadShared runs once, on the first request for the settings, and that one instance goes
        // to every consumer.
        services.AddSingleton(sp => sp.GetRequiredService<SettingsStore>().LoadShared());

        services.AddSingleton(sp => new Llm.LlmService(sp.GetRequiredService<Models.AppSettings>(), sp.GetRequiredService<HttpDownloadService>()));
        // The client is passed as a delegate, so it is read from HttpDownloadService on each call
        // instead of being captured when the validator is built.
        services.AddSingleton(sp => new LinkValidator(
            sp.GetRequiredService<Models.AppSettings>(),
            sp.GetRequiredService<Llm.LlmService>(),
            () => sp.GetRequiredService<HttpDownloadService>().RoutedClient));
        services.AddSingleton(sp => new RssMonitorService(sp.GetRequiredService<Models.AppSettings>(), () => sp.GetRequiredService<HttpDownloadService>().RoutedClient, sp.GetRequiredService<IUiDispatcher>()));
        // The delegate reads the effective limit each time it is called, so a settings change
        // reaches the bucket without rebuilding it.
        services.AddSingleton(sp => new TokenBucket(() => sp.GetRequiredService<Models.AppSettings>().EffectiveGlobalBytesPerSecond));

        services.AddSingleton<HttpDownloadService>();
        services.AddSingleton<FtpDownloadService>();
        services.AddSingleton<MagnetDownloadService>();
        // Lets a consumer put off resolving the magnet service until it first needs it.
        services.AddSingleton<Func<MagnetDownloadService>>(sp => () => sp.GetRequiredService<MagnetDownloadService>());
        services.AddSingleton<CompositeDownloadService>();
        // Maps the interface to the same composite instance instead of creating a second one.
        services.AddSingleton<IDownloadService>(sp => sp.GetRequiredService<CompositeDownloadService>());
        services.AddSingleton(sp => new DownloadQueue(sp.GetRequiredService<Models.AppSettings>(), sp.GetRequiredService<IDownloadService>(),
            sp.GetRequiredService<IUiDispatcher>(), sp.GetRequiredService<LinkValidator>()));

        services.AddSingleton<ViewModels.MainViewModel>();

        return services.BuildServiceProvider();
    }
}
