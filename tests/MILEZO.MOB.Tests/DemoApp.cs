using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Android.App;
using MILEZO.MOB.Droid;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.UI;
using SimpleInjector;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// One app in this test process, started as the Android system starts it (the app head's
    /// Application on the host stand-in, its own UI thread, storage in a temporary folder) and
    /// switched to demo mode through the welcome screen's controller, so that the controllers
    /// work on the demo farm.
    /// </summary>
    public sealed class DemoApp : IDisposable
    {
        readonly BlockingCollection<Action> mWork = new BlockingCollection<Action>();
        readonly string mFolder = Directory.CreateTempSubdirectory("milezo-demo").FullName;

        public Container Container => AppState.Instance.Container;

        public T Get<T>() where T : class => Container.GetInstance<T>();

        public DemoApp()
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
                AndroidHost.DataDirectory = mFolder;
                AndroidHost.AssetsDirectory = Path.Combine(Repository.Root, "033_MILEZOMOBDroid", "Assets");
                AndroidHost.Start(typeof(MainApplication));
            });
            var result = Get<WelcomeController>().TryDemo().GetAwaiter().GetResult();
            Assert.False(result.HasError, result.ErrData?.Message);
        }

        public void OnUiThread(Action action)
        {
            var done = new ManualResetEventSlim();
            Exception error = null;
            mWork.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw new AggregateException(error);
        }

        public void Dispose()
        {
            OnUiThread(AndroidHost.Stop);
            mWork.CompleteAdding();
        }
    }

    [CollectionDefinition("demo app")]
    public class DemoAppCollection : ICollectionFixture<DemoApp>
    {
    }
}
