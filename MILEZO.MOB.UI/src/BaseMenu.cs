/*
 * Gives menus a RunOnUiThread: the constructor records the constructing thread, and the field
 * initializer creates a Handler on that same thread. Calls from other threads are posted there,
 * while calls on it run immediately.
 */
using System;
using System.Threading;
using Android.OS;

namespace MILEZO.MOB.UI
{
	public abstract class BaseMenu
    {
        private Handler mHandler = new Handler();

        public BaseMenu()
        {
            mUiThread = Thread.CurrentThread;
        }

        private Thread mUiThread;

        public void RunOnUiThread(global::System.Action action)
        {
            if (Thread.CurrentThread != mUiThread)
            {
                if (mHandler != null) mHandler.Post(action);
            }
            else
            {
                action();
            }
        }

        public void RunOnUiThread(Java.Lang.IRunnable action)
        {
            if (Thread.CurrentThread != mUiThread)
            {
                if (mHandler != null) mHandler.Post(action);
            }
            else
            {
                action.Run();
            }
        }
	}
}
