using System.Threading.Tasks;

namespace MOB.Common.TaskAction
{
    /// <summary>
    /// The property names are abstracted around the Priority level scope they represent
    /// and NOT the actual implementation concrete scheduler. This is done for usage simplcity
    /// and standardization throughout the usages. That is to say, you know that the
    /// <see cref="HighPriorityScheduler"/> will always represent the highest posible priority for a task
    /// and won't have to normalize and know that an different scheduler provides this functionality.
    /// </summary>
    public interface ITaskSchedulerProvider
    {
        /// <summary>
        /// Highest scheduler priority for tasks
        /// </summary>
        TaskScheduler HighPriorityScheduler { get; }

        /// <summary>
        /// Medium scheduler priority for tasks
        /// </summary>
        TaskScheduler MediumPriorityScheduler { get; }

        /// <summary>
        /// Lowest scheduler priority for tasks
        /// </summary>
        TaskScheduler LowPriorityScheduler { get; }

        /// <summary>
        /// Declared here rather than by implementing IDisposable, so a using statement will not
        /// accept this type. Call it explicitly once the schedulers are no longer needed.
        /// </summary>
        void Dispose();
    }
}
