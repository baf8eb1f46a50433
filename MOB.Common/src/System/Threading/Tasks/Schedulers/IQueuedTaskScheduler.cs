using System;

namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// Interface which is a specialized to a 
    /// <c>System.Threading.Tasks.TaskScheduler</c> to enable dynamic tasks 
    /// control.
    /// Supports queue activation which allows clients to request a new task with a different queue. 
    /// This provides a mechanism for tasks to be supported at different priority levels.
    /// Lower priority tasks see fewer execution opportunities than higher priority tasks.
    /// This class also provides runtime support to order and prioritize requests across different
    /// priority levels and supports concurrency limits on a per-queue basis.
    /// </summary>
    public interface IQueuedTaskScheduler: ITaskScheduler, IDisposable
    {
        /// <summary>
        /// Activates a new queue at default level
        /// </summary>
        /// <returns></returns>
        TaskScheduler ActivateNewQueue();

        /// <summary>
        /// Activates a new queue
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        TaskScheduler ActivateNewQueue(int priority);
    }
}
