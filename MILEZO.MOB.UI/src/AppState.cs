/*
 * Process-wide singleton that holds the dependency container, the current and previous activity
 * and the application, and runs app start-up and shutdown. One flag guards OnCreate and OnDestroy
 * so repeated calls do nothing. Start-up resolves CoreInitializer and then FirebaseManager from
 * the container and initializes them in that order. Shutdown uninitializes them in the same order.
 */
using Android.App;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MOB.Common.Util;
using SimpleInjector;

namespace MILEZO.MOB.UI
{
    public class AppState
    {
        internal class Nested
        {
            /// <summary>
            /// The runtime runs this static initializer once, so only one AppState exists.
            /// </summary>
            internal static readonly AppState Instance = new AppState();
        }

        public static AppState Instance => Nested.Instance;

        public BaseActivity PreviousActivity { get; set; }

        public BaseActivity CurrentActivity { get; set; }

        private CoreInitializer mCoreInitializer;

        private bool mIsInitialized;
        public bool IsInitialized => mIsInitialized;

        private FirebaseManager mFirebaseManager;

        public Android.App.Application Application { get; set; }

        public Container Container { get; set; }

        private AppState()
        {
            mIsInitialized = false;

            D.Logger = new ConsoleLogger();

            Container = new Container();
        }

        public void OnCreate(Android.App.Application app)
        {
            if (mIsInitialized)
            {
                return;
            }

            ApplicationInfo.Initialize(Platform.Android, AppBuildType.Release);

            mCoreInitializer = Container.GetInstance<CoreInitializer>();
            mCoreInitializer.Initialize();

            mFirebaseManager = Container.GetInstance<FirebaseManager>();
            mFirebaseManager.Initialize();

            // Set only after both initializers have succeeded; if either throws, the flag stays
            // false and the next OnCreate tries again.
            mIsInitialized = true;
        }

        public void OnDestroy(Android.App.Application app)
        {
            if (!mIsInitialized)
            {
                return;
            }
            mIsInitialized = false;

            mCoreInitializer.Uninitialize();

            mFirebaseManager.Uninitialize();
        }
    }
}
