using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using MILEZO.MOB;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Droid;
using MILEZO.MOB.Plugins.Main.Core.Users.SignIn;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.UI;
using MOB.Common.DB;
using SimpleInjector;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>The result of a controller's task, failing the test with its error.</summary>
    static class ControllerResults
    {
        public static T Ok<T>(Task<T> task) where T : MilezoEventArgs
        {
            T result = task.GetAwaiter().GetResult();
            Assert.False(result.HasError, result.ErrData?.ToString());
            return result;
        }
    }

    /// <summary>
    /// One app in this test process, started as the Android system starts it (the app head's
    /// Application on the host stand-in, its own UI thread, storage in a temporary folder) and
    /// switched to demo mode through the welcome screen's controller, so that the controllers
    /// work on the demo farm.
    /// </summary>
    public sealed class DemoApp : IDisposable
    {
        readonly string mFolder = Directory.CreateTempSubdirectory("milezo-demo").FullName;
        readonly InProcessApp mApp;

        public Container Container => mApp.Container;

        public T Get<T>() where T : class => Container.GetInstance<T>();

        public DemoApp()
        {
            mApp = new InProcessApp(mFolder);
            var result = Get<WelcomeController>().TryDemo().GetAwaiter().GetResult();
            Assert.False(result.HasError, result.ErrData?.Message);
        }

        public void OnUiThread(Action action) => mApp.OnUiThread(action);

        public void Dispose() => mApp.Dispose();
    }

    [CollectionDefinition("demo app")]
    public class DemoAppCollection : ICollectionFixture<DemoApp>
    {
    }

    /// <summary>
    /// The app started in this process as the Android system starts it: the app head's Application
    /// on the host stand-in, with the repository's assets, storage in the given data folder and a
    /// thread of its own as its UI thread. The demo app runs on it, and so do the apps of the
    /// entry classes that run in an IsolatedLoadContext.
    /// </summary>
    sealed class InProcessApp : IDisposable
    {
        readonly BlockingCollection<Action> mWork = new BlockingCollection<Action>();

        public Container Container => AppState.Instance.Container;

        /// <summary>
        /// Starts the app on the data folder; with launchMainActivity its main activity too, as
        /// tapping the app's icon does.
        /// </summary>
        public InProcessApp(string dataFolder, bool launchMainActivity = false)
        {
            new Thread(() =>
            {
                while (!mWork.IsCompleted)
                {
                    if (mWork.TryTake(out Action action, 20)) action();
                    else AndroidHost.RunPending();
                }
            }) { IsBackground = true }.Start();

            OnUiThread(() =>
            {
                AndroidHost.DataDirectory = dataFolder;
                AndroidHost.AssetsDirectory = Path.Combine(Repository.Root, "MILEZO.MOB.Droid", "Assets");
                AndroidHost.Start(typeof(MainApplication));
                if (launchMainActivity) AndroidHost.LaunchMainActivity();
            });
        }

        public void OnUiThread(Action action)
        {
            var done = new ManualResetEventSlim();
            Exception error = null;
            mWork.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw new AggregateException(error);
        }

        /// <summary>Stores the server's address in the app's settings.</summary>
        public void SetServerUrl(string serverUrl)
        {
            var settings = Container.GetInstance<ApplicationSettings>();
            using (DatabaseUnitOfWork uow = Container.GetInstance<IDatabaseService>().CreateWritable(true))
            {
                settings.ServerUrl = serverUrl;
                settings.Update(uow.Db);
                uow.Commit();
            }
        }

        /// <summary>
        /// Signs in through the sign-in controller and, when that succeeds, waits for the online
        /// state that the data loading ends in; answers the sign-in's result.
        /// </summary>
        public MilezoEventArgs SignInAndWaitUntilOnline(string email, string password)
        {
            var connection = Container.GetInstance<ConnectionManager>();
            MilezoEventArgs signIn = Container.GetInstance<SignInController>().SignIn(email, password, true).GetAwaiter().GetResult();
            if (!signIn.HasError) WaitUntil(() => connection.State.Name == ConnectionStateType.ConnectedOnline, "the online state");
            return signIn;
        }

        /// <summary>Waits up to a minute for the condition; fails with what was waited for.</summary>
        public static void WaitUntil(Func<bool> condition, string what)
        {
            for (var watch = Stopwatch.StartNew(); !condition(); Thread.Sleep(200))
            {
                if (watch.Elapsed.TotalSeconds > 60) throw new TimeoutException("Waited in vain for " + what);
            }
        }

        public void Dispose()
        {
            OnUiThread(AndroidHost.Stop);
            mWork.CompleteAdding();
        }
    }
}
