/*
 * Delivers data-change events to listeners on a low-priority scheduler. AddChange and AddChanges
 * put one event per call in a queue, but only while the notifier is started. They launch a named
 * worker task when none is marked running. The worker drains the queue and passes each event to
 * the live listeners registered for its resource id. It exits once the queue is empty or the
 * notifier is stopped. Listeners are held weakly, and dead ones are pruned during dispatch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using MOB.Common.Data;
using MOB.Common.TaskAction;
using MOB.Common.Util;

using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Core
{
    public class DataChangedNotifier : IDataChangedNotifier
    {
        #region Member Variables
        private const string TaskId = "IDataChangedNotifier";

        /// <summary>
        /// Starts true, so nothing is queued until Start is called.
        /// </summary>
        private bool mIsStop = true;
        private object mStartStopLock = new object();

        private bool mThreadRunning;
        private object mThreadLock = new object();
        private TaskHelper mTaskHelper;
        /// <summary>
        /// Recreated by each Start and disposed by Stop; its token is attached to every event
        /// dispatched in between.
        /// </summary>
        private CancellationTokenSource mCts;

        private List<ListenerInfo> mListenerInfos;
        private ConcurrentQueue<DataChangedEventArgs> mDataUpdatedList;
        #endregion

        #region Constructors
        public DataChangedNotifier(ITaskSchedulerProvider schedulerProvider)
        {
            mTaskHelper = new TaskHelper(schedulerProvider.LowPriorityScheduler);
            mListenerInfos = new List<ListenerInfo>();
            mDataUpdatedList = new ConcurrentQueue<DataChangedEventArgs>();
        }
        #endregion

        #region Functions
        /// <summary>
        /// Calling Start twice has no effect until Stop runs. The worker it launches finds the
        /// queue empty and exits at once if nothing has been queued yet.
        /// </summary>
        public void Start()
        {
            lock (mStartStopLock)
            {
                if (this.mIsStop)
                {
                    this.mIsStop = false;
                    this.mTaskHelper.CancelRequest(TaskId);
                    this.mCts = new CancellationTokenSource();
                    mTaskHelper.PerformTask<MilezoEventArgs>(TaskId, Thread_DataNotifier).Forget();
                }
            }
        }

        public void Stop()
        {
            lock (mStartStopLock)
            {
                if (!this.mIsStop)
                {
                    this.mIsStop = true;

                    if (this.mCts != null)
                    {
                        // Cancelling the token signals listeners that are still handling events
                        // which already carry it.
                        this.mCts.Cancel();
                        this.mCts.Dispose();
                        this.mCts = null;
                    }

                    this.mTaskHelper.CancelRequest(TaskId);
                }
            }
        }

        /// <summary>
        /// Runs each listener call synchronously on the worker. The task it returns is already
        /// complete by the time the whole queue has been handled.
        /// </summary>
        private Task<MilezoEventArgs> Thread_DataNotifier(CancellationToken ct)
        {
            try
            {
                D.LogD("Thread_DataNotifier Start.");
                mThreadRunning = true;
        
                // The loop exits once the queue is empty; a later AddChange starts a new worker
                // when mThreadRunning is false. Finding the queue empty and clearing the flag are
                // one step under mThreadLock, as AddChange's check of the flag is, so a change
                // queued in between still starts a worker.
                while(true)
                {
                    lock (mThreadLock)
                    {
                        if (mDataUpdatedList.Count == 0)
                        {
                            mThreadRunning = false;
                            break;
                        }
                    }
                    // A stop leaves the rest of the queue in place; those events are dispatched by
                    // the next worker that a later AddChange starts.
                    if (this.mIsStop) break;

                    DataChangedEventArgs args = null;
                    if (this.mDataUpdatedList.TryDequeue(out args))
                    {
                        args.Token = this.mCts.Token;
                        OnDataUpdated(args);
                    }
                }
            }
            catch(Exception e)
            {
                // An exception thrown by a listener ends this worker. The events left in the queue
                // wait for the next AddChange.
                D.LogW("IDataChangedNotifier Exception: {0}", e);
            }
            finally
            {
                D.LogD("Thread_DataNotifier Ended.");
                // Reset here as well, so a worker ended by an exception or by a stop does not
                // block a new one from starting.
                mThreadRunning = false;
            }

            return Task.FromResult(new MilezoEventArgs());
        }

        public void AddChange(string resourceId, DataChanged change)
        {
            // While stopped, changes are dropped instead of queued.
            if(this.mIsStop == false) // Add requests into queue.
            {
                this.mDataUpdatedList.Enqueue(
                        new DataChangedEventArgs() { ResourceId = resourceId, Datas = new List<DataChanged>() { change } }
                    );

                // This check is not atomic with the worker setting the flag; CancelRequest makes
                // sure at most one named worker stays active.
                lock (mThreadLock)
                {
                    if (!mThreadRunning)
                    {
                        mTaskHelper.CancelRequest(TaskId);
                        mTaskHelper.PerformTask<MilezoEventArgs>(TaskId, Thread_DataNotifier).Forget();
                    }
                }
            }
        }

        public void AddChanges(string resourceId, List<DataChanged> changes)
        {
            if (this.mIsStop == false) // Add requests into queue.
            {
                // The list is copied, so later edits to the caller's list do not alter the queued
                // event. The whole batch reaches listeners as one event.
                this.mDataUpdatedList.Enqueue(
                        new DataChangedEventArgs() { ResourceId = resourceId, Datas = new List<DataChanged>(changes) }
                    );

                lock (mThreadLock)
                {
                    if (!mThreadRunning)
                    {
                        mTaskHelper.CancelRequest(TaskId);
                        mTaskHelper.PerformTask<MilezoEventArgs>(TaskId, Thread_DataNotifier).Forget();
                    }
                }
            }
        }

        public void ClearChanges()
        {
            // Swaps in a new queue instead of draining the old one. A worker already dequeuing may
            // still finish the event it holds.
            this.mDataUpdatedList = new ConcurrentQueue<DataChangedEventArgs>();
        }

        protected void OnDataUpdated(DataChangedEventArgs e)
        {
            // Listeners register and unregister on other threads, so the list is read and changed
            // under its own lock.
            lock (mListenerInfos)
            {
                // Indices of listeners that were garbage-collected; they are only recorded during
                // the forward pass, so the loop indices stay valid.
                List<int> removeList = new List<int>();
                for (int i = 0; i < mListenerInfos.Count; ++i)
                {
                    ListenerInfo info = mListenerInfos[i];

                    IDataChangedListener listener;
                    if (info.Listener.TryGetTarget(out listener))
                    {
                        if (info.ResourceId == e.ResourceId)
                        {
                            listener.OnDataChanged(e);
                        }
                    }
                    else
                    {
                        removeList.Add(i);
                    }
                }

                // Removing from the highest index down keeps the lower indices correct. For
                // example, dead entries at 1 and 3 are removed as 3, then 1.
                for (int i = removeList.Count - 1; i >= 0; --i)
                {
                    mListenerInfos.RemoveAt(removeList[i]);
                }
            }
        }

        public void RegisterDataUpdateListener(string resourceId, IDataChangedListener listener)
        {
            // Only a weak reference is kept, so registering does not keep the listener alive.
            // Registering the same pair twice adds two entries and delivers each event twice.
            lock (mListenerInfos) mListenerInfos.Add(new ListenerInfo() { ResourceId = resourceId, Listener = new WeakReference<IDataChangedListener>(listener) });
        }

        public void UnregisterDataUpdateListener(string resourceId, IDataChangedListener listener)
        {
            IDataChangedListener tempListener;
            // Removes every entry for this resource id whose target is the same listener instance.
            // Entries whose target has been collected are left for OnDataUpdated to prune.
            lock (mListenerInfos) mListenerInfos.RemoveAll(x => x.ResourceId == resourceId && 
                                          x.Listener.TryGetTarget(out tempListener) && 
                                          tempListener == listener);
        }
        #endregion

        #region Class ListenerInfo
        /// <summary>
        /// Pairs the resource id a listener asked for with a weak handle to that listener.
        /// </summary>
        private class ListenerInfo
        {
            public string ResourceId { get; set; }
            public WeakReference<IDataChangedListener> Listener { get; set; }
        }
        #endregion
    }
}
