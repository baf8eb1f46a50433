/*
 * Sets up the app when the process starts. It registers the application on AppState and fills the
 * shared Simple Injector container with the data services, the assessment services and a lazily
 * built plugin host. It then starts AppState; at termination AppState is torn down before the base
 * class.
 */
using System;
using Android.App;
using Android.Runtime;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.ActivityLogMngt.UI;
using MILEZO.MOB.Plugins.Alarms.UI;
using MILEZO.MOB.Plugins.Assessments.UI;
using MILEZO.MOB.Plugins.Houses.UI;
using MILEZO.MOB.Plugins.Main.UI;
using MILEZO.MOB.Plugins.MasterData.UI;
using MILEZO.MOB.Plugins.Productions.UI;
using MILEZO.MOB.Plugins.SiloMngt.UI;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Dependency;
using SimpleInjector;

namespace MILEZO.MOB.Droid
{
    /// <summary>
    /// The application object the Android system creates before the first activity: it builds the
    /// container with every part's services and the UI plugins, and starts the core.
    /// </summary>
    [Application(Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
    public class MainApplication : Application
    {
        /// <summary>
        /// Xamarin.Android needs this constructor to wrap the Java-side instance it creates.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            AppState.Instance.Application = this;

            Container container = AppState.Instance.Container;
            DependencyConfiguration.Configure(container);
            DependencyConfigurationAssessment.Configure(container);
            // The factory runs once, on the first resolve of PluginHost, and configures the UI
            // plugins in the order listed.
            container.RegisterSingleton(() =>
            {
                var host = new PluginHost();
                host.Configure(typeof(MainUIPlugin));
                host.Configure(typeof(HousesUIPlugin));
                host.Configure(typeof(ProductionsUIPlugin));
                host.Configure(typeof(SiloMngtUIPlugin));
                host.Configure(typeof(AssessmentUIPlugin));
                host.Configure(typeof(ActivityLogMngtUIPlugin));
                host.Configure(typeof(MasterDataUIPlugin));
                host.Configure(typeof(AlarmsUIPlugin));
                return host;
            });

            // Comes after every registration, since Simple Injector rejects new registrations once
            // the container has resolved an instance.
            AppState.Instance.OnCreate(this);
        }

        public override void OnTerminate()
        {
            AppState.Instance.OnDestroy(this);

            base.OnTerminate();
        }
    }
}
