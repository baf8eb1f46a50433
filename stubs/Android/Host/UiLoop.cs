// Stand-in for the Android host (the main looper): one UI thread whose queued work the host program pumps.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Runtime
{
    /// <summary>
    /// The main looper: work posted from any thread runs on the UI thread (the thread that attached
    /// it) when the host pumps; awaits on the UI thread continue there too.
    /// </summary>
    internal static class UiLoop
    {
        private sealed class WorkItem
        {
            public long Due;
            public long Sequence;
            public Action Action;
            public object Token;
        }

        private static readonly object sLock = new object();
        private static readonly List<WorkItem> sQueue = new List<WorkItem>();
        private static readonly Stopwatch sClock = Stopwatch.StartNew();
        private static readonly AutoResetEvent sSignal = new AutoResetEvent(false);
        private static long sSequence;
        private static int sUiThreadId;

        internal static event Action<Exception> UnhandledException;

        internal static long Now { get { return sClock.ElapsedMilliseconds; } }

        /// <summary>Makes the calling thread the UI thread.</summary>
        internal static void Attach()
        {
            sUiThreadId = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
        }

        internal static bool IsUiThread
        {
            get
            {
                if (sUiThreadId == 0) Attach();
                return Thread.CurrentThread.ManagedThreadId == sUiThreadId;
            }
        }

        internal static void Post(Action action, long delayMillis = 0, object token = null)
        {
            if (action == null) return;
            lock (sLock)
            {
                var item = new WorkItem { Due = Now + Math.Max(0, delayMillis), Sequence = sSequence++, Action = action, Token = token };
                int index = sQueue.FindIndex(w => w.Due > item.Due);
                if (index < 0) sQueue.Add(item); else sQueue.Insert(index, item);
            }
            sSignal.Set();
        }

        /// <summary>Runs the action now when on the UI thread, else queues it.</summary>
        internal static void Run(Action action)
        {
            if (IsUiThread) action(); else Post(action);
        }

        internal static void RemoveToken(object token)
        {
            lock (sLock)
            {
                sQueue.RemoveAll(w => w.Token == token);
            }
        }

        internal static void Remove(Action action)
        {
            lock (sLock)
            {
                sQueue.RemoveAll(w => w.Action == action);
            }
        }

        private static WorkItem TakeDue()
        {
            lock (sLock)
            {
                if (sQueue.Count > 0 && sQueue[0].Due <= Now)
                {
                    WorkItem item = sQueue[0];
                    sQueue.RemoveAt(0);
                    return item;
                }
                return null;
            }
        }

        private static long NextDue()
        {
            lock (sLock)
            {
                return sQueue.Count > 0 ? sQueue[0].Due : long.MaxValue;
            }
        }

        /// <summary>Runs the work that is due now; returns how many items ran.</summary>
        internal static int RunPending()
        {
            int count = 0;
            WorkItem item;
            while ((item = TakeDue()) != null)
            {
                count++;
                Execute(item.Action);
            }
            return count;
        }

        internal static void Execute(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        internal static void Report(Exception e)
        {
            Action<Exception> handler = UnhandledException;
            if (handler != null) handler(e); else Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
        }

        /// <summary>
        /// Pumps the UI thread until nothing is due and nothing new arrives for quietMillis (work due
        /// further ahead than that does not count), or until timeoutMillis. Returns true when idle.
        /// </summary>
        internal static bool WaitIdle(int quietMillis, int timeoutMillis)
        {
            long end = Now + timeoutMillis;
            long quietSince = Now;
            while (true)
            {
                if (RunPending() > 0) quietSince = Now;
                long now = Now;
                if (now - quietSince >= quietMillis && NextDue() > now + quietMillis) return true;
                if (now >= end) return false;
                long wait = Math.Min(Math.Min(NextDue() - now, end - now), quietMillis);
                if (wait > 0) sSignal.WaitOne((int)Math.Min(wait, int.MaxValue));
            }
        }

        private sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                UiLoop.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsUiThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim(false))
                {
                    Exception error = null;
                    UiLoop.Post(() =>
                    {
                        try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); }
                    });
                    done.Wait();
                    if (error != null) throw error;
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
