namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// Supported scheduler types
    /// </summary>
    public enum TaskSchedulerType
    {
        /// <summary>
        /// This scheduler has a thread pool with max threads set to 1 and does not 
        /// accept thread priorities. This is the scheduler of choice for short running 
        /// tasks within an Adapter. All tasks executed through this scheduler will always
        /// run in sequence and never concurrently. 
        /// 
        /// If you need more control, please take into consideration creating new instances of this
        /// schedulers for priority or SYNC/ASYNC grouping control i.e. HighPriorityScheduler
        /// </summary>
        Sequential,

        /// <summary>
        /// This scheduler works in a similar way to the default .NET threadpool but
        /// it accepts threads with different priorities. Subsequently, the execution
        /// order of your tasks matters. All tasks within a single instance of this scheduler 
        /// (i.e. the priority "group") will be priority ordered for execution but it is 
        /// possible for some concurrency.
        /// </summary>
        Queued
    }
}
