using System.Threading.Tasks;
using MOB.Common.Util;

namespace MILEZO.MOB
{
    public static class MobTaskExtensions
    {
        /// <summary>
        /// A task that has already completed successfully.
        /// </summary>
        public static Task CompletedTask => Task.CompletedTask;

        /// <summary>
        /// Lets the task run on without awaiting it; a fault is logged instead of being lost.
        /// </summary>
        public static void Forget(this Task task)
        {
            task.ContinueWith(t => D.LogW("Forgotten task failed: {0}", t.Exception),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}
