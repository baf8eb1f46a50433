namespace System.Threading.Tasks.Schedulers
{
    /// <summary>
    /// Interface that defines a common basic interface for our MobileSystem4 task schedulers.
    /// TWO schedulers supported native and vendor implementation for Android platform.
    /// </summary>
    public interface ITaskScheduler
    {
        /// <summary>
        /// Gets the maximum concurrency level
        /// </summary>
        int MaximumConcurrencyLevel { get; }
    }
}
