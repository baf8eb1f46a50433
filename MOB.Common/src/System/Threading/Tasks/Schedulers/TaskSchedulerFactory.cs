namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// Creates the schedulers of <see cref="TaskSchedulerType"/>: a Sequential scheduler runs one
    /// task at a time, a Queued scheduler runs as many as there are processors and takes
    /// priority queues (<see cref="IQueuedTaskScheduler.ActivateNewQueue(int)"/>).
    /// </summary>
    public class TaskSchedulerFactory : ITaskSchedulerFactory
    {
        /// <summary>
        /// Returns null when the created scheduler is not a T.
        /// </summary>
        public T CreateTaskScheduler<T>(TaskSchedulerType type) where T : class, ITaskScheduler
        {
            switch (type)
            {
                case TaskSchedulerType.Sequential:
                    return new QueuedTaskScheduler(1) as T;
                case TaskSchedulerType.Queued:
                default:
                    return new QueuedTaskScheduler(Environment.ProcessorCount) as T;
            }
        }
    }
}
