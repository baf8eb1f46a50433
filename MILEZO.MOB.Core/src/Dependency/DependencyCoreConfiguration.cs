/*
 * Registers the app's core services in a SimpleInjector container as singletons, so each is
 * created once on first use and that same instance is handed to every later resolve. Configure
 * must run before anything is resolved, since SimpleInjector locks the container on first resolve
 * and rejects further registrations.
 */
using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Auth;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Notification;
using MOB.Common.Api;
using MOB.Common.Http;
using SimpleInjector;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Core.Dependency
{
    public static class DependencyCoreConfiguration
    {
        #region Public Methods

        /// <summary>
        /// Configure the specified container.
        /// </summary>
        /// <param name="container">Container.</param>
        public static void Configure(Container container)
        {
			// Concrete types registered as themselves must be requested by their class rather than
			// through an interface.
			container.RegisterSingleton<AppConstants>();
			container.RegisterSingleton<CoreInitializer>();
			container.RegisterSingleton<ApplicationSettings>();
			// Consumers asking for IHttpService receive the shared HttpService instance.
			container.RegisterSingleton<IHttpService, HttpService>();
			container.RegisterSingleton<IApiAuthService, MILEZOAuthService>();
            container.RegisterSingleton<ConnectionManager>();
            container.RegisterSingleton<MILEZONotificationManager>();
            container.RegisterSingleton<IMilezoAppService, MilezoAppService>();
            container.RegisterSingleton<ISyncService, DataSyncService>();
            container.RegisterSingleton<IDataChangedNotifier, DataChangedNotifier>();
            container.RegisterSingleton<IDataIntegrityController, DataIntegrityController>();
        }
        #endregion Public Methods
    }
}
