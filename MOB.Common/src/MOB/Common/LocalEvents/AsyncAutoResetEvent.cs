using System.Collections.Generic;
using System.Threading.Tasks;

namespace MOB.Common.LocalEvents
{
    /// <summary>
    /// An auto-reset event that is awaited instead of blocking: WaitAsync completes at once when the
    /// event is set (and resets it), otherwise when a later Set lets it through; each Set lets one
    /// waiter through, in the order they came. It starts set, so the first waiter passes.
    /// </summary>
    public class AsyncAutoResetEvent
    {
        private readonly object mLock = new object();
        private readonly Queue<TaskCompletionSource<bool>> mWaiters = new Queue<TaskCompletionSource<bool>>();
        private bool mIsSet;

        public AsyncAutoResetEvent()
        {
            mIsSet = true;
        }

        /// <summary>
        /// Back to the starting state, whoever holds the event: set, or, when a waiter is pending,
        /// that waiter let through.
        /// </summary>
        public void Initialize()
        {
            Set();
        }

        /// <summary>
        /// Lets every pending waiter through, so that none stays blocked once the users stop.
        /// </summary>
        public void Uninitialize()
        {
            List<TaskCompletionSource<bool>> waiters;
            lock (mLock)
            {
                waiters = new List<TaskCompletionSource<bool>>(mWaiters);
                mWaiters.Clear();
            }

            foreach (var waiter in waiters)
            {
                waiter.TrySetResult(true);
            }
        }

        public Task WaitAsync()
        {
            lock (mLock)
            {
                if (mIsSet)
                {
                    mIsSet = false;
                    return Task.CompletedTask;
                }

                // Continuations run asynchronously, so Set never runs the waiter's code itself.
                var waiter = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                mWaiters.Enqueue(waiter);
                return waiter.Task;
            }
        }

        public void Set()
        {
            TaskCompletionSource<bool> waiter = null;
            lock (mLock)
            {
                if (mWaiters.Count > 0)
                {
                    waiter = mWaiters.Dequeue();
                }
                else
                {
                    mIsSet = true;
                }
            }

            waiter?.TrySetResult(true);
        }
    }
}
