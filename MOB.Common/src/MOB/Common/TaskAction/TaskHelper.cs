using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.Util;

namespace MOB.Common.TaskAction
{
    /// <summary>
    /// Runs tasks on one scheduler and keeps the cancellation source of each running task under
    /// its key, so that a request can be cancelled by name. A cancelled or failed task does not
    /// throw to the caller: it completes with a result whose State is Cancelled or Error.
    /// </summary>
    public class TaskHelper
    {
        private readonly TaskScheduler mScheduler;
        private readonly Dictionary<string, CancellationTokenSource> mRequests;

        public TaskHelper(TaskScheduler scheduler)
        {
            mScheduler = scheduler;
            mRequests = new Dictionary<string, CancellationTokenSource>();
        }

        /// <summary>
        /// Starts func on the scheduler with the token of cts (a new source when none is given) and
        /// registers cts under key until the task ends. A key still registered is replaced, not
        /// cancelled: callers cancel it first with <see cref="CancelRequest"/>.
        /// </summary>
        public Task<T> PerformTask<T>(string key, Func<CancellationToken, Task<T>> func,
            CancellationTokenSource cts = null,
            TaskCreationOptions creationOptions = TaskCreationOptions.None) where T : ITaskResult, new()
        {
            if (cts == null)
            {
                cts = new CancellationTokenSource();
            }

            lock (mRequests)
            {
                mRequests[key] = cts;
            }

            return RunTask(key, func, cts, creationOptions);
        }

        /// <summary>
        /// Cancels the source registered under key, if any, and forgets it.
        /// </summary>
        public void CancelRequest(string key)
        {
            CancellationTokenSource cts;
            lock (mRequests)
            {
                if (!mRequests.TryGetValue(key, out cts))
                {
                    return;
                }
                mRequests.Remove(key);
            }

            Cancel(cts);
        }

        public void CancelAllRequests()
        {
            List<CancellationTokenSource> requests;
            lock (mRequests)
            {
                requests = mRequests.Values.ToList();
                mRequests.Clear();
            }

            foreach (var cts in requests)
            {
                Cancel(cts);
            }
        }

        private async Task<T> RunTask<T>(string key, Func<CancellationToken, Task<T>> func,
            CancellationTokenSource cts, TaskCreationOptions creationOptions) where T : ITaskResult, new()
        {
            try
            {
                // Token throws ObjectDisposedException when the owner disposed the source already.
                CancellationToken ct = cts.Token;
                return await Task.Factory.StartNew(() => func(ct), ct, creationOptions, mScheduler).Unwrap().ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is OperationCanceledException || (ex is ObjectDisposedException && cts.IsCancellationRequested))
            {
                D.LogD("[TASK] Cancelled: {0}", key);
                T result = new T();
                result.State = ResultState.Cancelled;
                result.ErrData = new MobErrorData(new MobErrorInfo((int)CommonErrorCode.TaskCancelled,
                    CommonErrorCode.TaskCancelled.ToString(), MobErrorType.Cancelled));
                return result;
            }
            catch (Exception ex)
            {
                D.LogW("[TASK] Failed: {0}: {1}", key, ex);
                T result = new T();
                result.State = ResultState.Error;
                result.ErrData = new MobErrorData(new MobErrorInfo((int)CommonErrorCode.TaskError, ex.Message, MobErrorType.Error));
                result.ErrData.Exception = ex;
                return result;
            }
            finally
            {
                lock (mRequests)
                {
                    CancellationTokenSource current;
                    // A newer request under the same key keeps its entry.
                    if (mRequests.TryGetValue(key, out current) && current == cts)
                    {
                        mRequests.Remove(key);
                    }
                }
            }
        }

        private static void Cancel(CancellationTokenSource cts)
        {
            try
            {
                cts.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // The owner already disposed it, after cancelling it itself.
            }
        }
    }
}
