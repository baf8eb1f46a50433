using System.Collections.Generic;
using System.Linq;

namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// A task scheduler with priority queues. Each queue activated on it is a scheduler of its own;
    /// the tasks of all queues run on thread-pool threads, at most
    /// <see cref="MaximumConcurrencyLevel"/> at once, and a free thread always takes the oldest task
    /// of the queue with the lowest priority number. Tasks queued to this scheduler itself go to a
    /// queue of priority 0.
    /// </summary>
    public class QueuedTaskScheduler : TaskScheduler, IQueuedTaskScheduler
    {
        /// <summary>
        /// The scheduler whose tasks the current thread runs; tasks of that scheduler may run
        /// inline there.
        /// </summary>
        [ThreadStatic]
        private static QueuedTaskScheduler mCurrentScheduler;

        private readonly object mLock = new object();
        private readonly List<QueuedTaskSchedulerQueue> mQueues = new List<QueuedTaskSchedulerQueue>();
        private readonly int mMaximumConcurrencyLevel;
        private readonly QueuedTaskSchedulerQueue mDefaultQueue;
        private int mRunningWorkers;
        private bool mIsDisposed;

        public QueuedTaskScheduler(int maximumConcurrencyLevel)
        {
            if (maximumConcurrencyLevel < 1)
                throw new ArgumentOutOfRangeException(nameof(maximumConcurrencyLevel));

            mMaximumConcurrencyLevel = maximumConcurrencyLevel;
            mDefaultQueue = (QueuedTaskSchedulerQueue)ActivateNewQueue(0);
        }

        public override int MaximumConcurrencyLevel => mMaximumConcurrencyLevel;

        public TaskScheduler ActivateNewQueue()
        {
            return ActivateNewQueue(0);
        }

        public TaskScheduler ActivateNewQueue(int priority)
        {
            var queue = new QueuedTaskSchedulerQueue(this, priority);
            lock (mLock)
            {
                // Kept sorted by priority; a new queue goes after those of the same priority.
                int index = mQueues.FindIndex(q => q.Priority > priority);
                mQueues.Insert(index < 0 ? mQueues.Count : index, queue);
            }
            return queue;
        }

        /// <summary>
        /// New tasks are refused afterwards; the tasks already queued still run.
        /// </summary>
        public void Dispose()
        {
            lock (mLock)
            {
                mIsDisposed = true;
            }
        }

        protected override void QueueTask(Task task)
        {
            Enqueue(mDefaultQueue, task, this);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return !taskWasPreviouslyQueued && mCurrentScheduler == this && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (mLock)
            {
                return mQueues.SelectMany(q => q.Tasks).Select(t => t.Task).ToList();
            }
        }

        /// <summary>
        /// owner is the scheduler the task was queued to, the one that must run it.
        /// </summary>
        private void Enqueue(QueuedTaskSchedulerQueue queue, Task task, TaskScheduler owner)
        {
            bool startWorker = false;
            lock (mLock)
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(GetType().Name);

                queue.Tasks.Enqueue((task, owner));
                if (mRunningWorkers < mMaximumConcurrencyLevel)
                {
                    mRunningWorkers++;
                    startWorker = true;
                }
            }

            if (startWorker)
            {
                ThreadPool.UnsafeQueueUserWorkItem(_ => RunWorker(), null);
            }
        }

        private void RunWorker()
        {
            mCurrentScheduler = this;
            try
            {
                while (true)
                {
                    (Task Task, TaskScheduler Owner) next = (null, null);
                    lock (mLock)
                    {
                        foreach (var q in mQueues)
                        {
                            if (q.Tasks.Count > 0)
                            {
                                next = q.Tasks.Dequeue();
                                break;
                            }
                        }

                        if (next.Task == null)
                        {
                            mRunningWorkers--;
                            return;
                        }
                    }

                    if (next.Owner == this)
                    {
                        TryExecuteTask(next.Task);
                    }
                    else
                    {
                        ((QueuedTaskSchedulerQueue)next.Owner).Execute(next.Task);
                    }
                }
            }
            finally
            {
                mCurrentScheduler = null;
            }
        }

        /// <summary>
        /// One priority queue of a <see cref="QueuedTaskScheduler"/>.
        /// </summary>
        private class QueuedTaskSchedulerQueue : TaskScheduler
        {
            private readonly QueuedTaskScheduler mPool;

            public QueuedTaskSchedulerQueue(QueuedTaskScheduler pool, int priority)
            {
                mPool = pool;
                Priority = priority;
                Tasks = new Queue<(Task Task, TaskScheduler Owner)>();
            }

            public int Priority { get; private set; }

            /// <summary>
            /// Guarded by the pool's lock.
            /// </summary>
            public Queue<(Task Task, TaskScheduler Owner)> Tasks { get; private set; }

            public override int MaximumConcurrencyLevel => mPool.MaximumConcurrencyLevel;

            public void Execute(Task task)
            {
                TryExecuteTask(task);
            }

            protected override void QueueTask(Task task)
            {
                mPool.Enqueue(this, task, this);
            }

            /// <summary>
            /// Only the pool's own threads run a task inline, and only one not queued yet.
            /// </summary>
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                return !taskWasPreviouslyQueued && mCurrentScheduler == mPool && TryExecuteTask(task);
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                lock (mPool.mLock)
                {
                    return Tasks.Select(t => t.Task).ToList();
                }
            }
        }
    }
}
