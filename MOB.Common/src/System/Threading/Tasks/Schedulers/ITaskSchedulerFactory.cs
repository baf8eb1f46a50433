namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// Interface for the Task.Action Scheduler factory
    /// </summary>
    public interface ITaskSchedulerFactory
    {
        /// <summary>
        /// Creates a new Task.Action Scheduler 
        /// </summary>
        /// <param name="type"></param>
        /// <typeparam name="T"> The Task scheduler type</typeparam>
        /// <returns>a generic user specified interface of task Scheduler</returns>
        T CreateTaskScheduler<T>(TaskSchedulerType type) where T:class, ITaskScheduler;
    }
}
