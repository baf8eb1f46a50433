/*
 * Creates one Queued scheduler and takes three task schedulers from it, one per queue. Work
 * started on the High, Medium or Low scheduler therefore goes through the same scheduler and is
 * ordered by queue priority.
 */
using System.Threading.Tasks.Schedulers;
using MOB.Common.TaskAction;

namespace MOB.Common.DB.Helper
{
    /// <summary>
    /// One Queued scheduler with three priority queues: High runs first, then Medium, then Low.
    /// </summary>
    public class TaskSchedulerProvider : ITaskSchedulerProvider
    {
        private readonly IQueuedTaskScheduler mScheduler;

        public System.Threading.Tasks.TaskScheduler HighPriorityScheduler { get; }

        public System.Threading.Tasks.TaskScheduler MediumPriorityScheduler { get; }

        public System.Threading.Tasks.TaskScheduler LowPriorityScheduler { get; }

        public TaskSchedulerProvider()
        {
            mScheduler = new TaskSchedulerFactory().CreateTaskScheduler<IQueuedTaskScheduler>(TaskSchedulerType.Queued);
            HighPriorityScheduler = mScheduler.ActivateNewQueue(0);
            MediumPriorityScheduler = mScheduler.ActivateNewQueue(1);
            LowPriorityScheduler = mScheduler.ActivateNewQueue(2);
        }

        /// <summary>
        /// Disposes the shared scheduler from which all three queue schedulers were taken.
        /// </summary>
        public void Dispose()
        {
            mScheduler.Dispose();
        }
    }
}
