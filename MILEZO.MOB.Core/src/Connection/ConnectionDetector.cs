/*
 * Polls the server through TypeApiManager.Get in a loop and reports each result as a connected or
 * disconnected flag through ConnectionStateChanged. Start launches the loop on the scheduler's
 * high-priority queue, and Stop cancels it. mCts and mIsRunning are guarded by a lock on the
 * instance, and they stop Start from launching another loop until Stop has run.
 */
using MILEZO.MOB.Data.Types;
using MOB.Common.Data;
using MOB.Common.TaskAction;
using MOB.Common.Util;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Connection
{
    class ConnectionDetector
    {
        /// <summary>
        /// Raised after every ping, with true for Success and false for Error or Cancelled. It
        /// fires on each result, not only when the flag changes.
        /// </summary>
        public event Action<bool> ConnectionStateChanged;

        TaskHelper mTaskHelper;
        TypeApiManager mTypeApiManger;

        CancellationTokenSource mCts = null;
        bool mIsRunning = false;

        /// <summary>
        /// The loop reads this again before each wait, so a new value applies from the loop's next
        /// pause.
        /// </summary>
        public int ConnectionDetectionInterval { get; set; }

        public ConnectionDetector(TypeApiManager typeApiManager, ITaskSchedulerProvider schedulerProvider, int connectionDetectionInterval)
        {
            mTypeApiManger = typeApiManager;
            mTaskHelper = new TaskHelper(schedulerProvider.HighPriorityScheduler);

            ConnectionDetectionInterval = connectionDetectionInterval;
        }

        public void Start()
        {
            lock (this)
            {
                // Both checks must pass. Stop resets both, so a later Start can begin a fresh loop
                // with a new source.
                if (mCts == null && mIsRunning == false)
                {
                    mIsRunning = true;
                    mCts = new CancellationTokenSource();

                    var key = $"ConnectionDetector.Start";
                    // Cancels any task still registered under the same key before the new loop is
                    // queued.
                    mTaskHelper.CancelRequest(key);
                    mTaskHelper.PerformTask(key,
                        async (ct) =>
                        {
                            MilezoEventArgs<string> result = null;
                            while (!ct.IsCancellationRequested)
                            {
                                // Uses the token of the source this loop was started with, so a
                                // later Stop or Start does not affect it beyond cancelling that source.
                                result = await mTypeApiManger.Get(ct);

                                HandlePingResult(result);

                                await Task.Delay(ConnectionDetectionInterval);
                            }

                            return result;

                        }, mCts, TaskCreationOptions.DenyChildAttach).Forget();
                }
            }
        }

        /// <summary>
        /// Result states other than Success, Error and Cancelled raise no event.
        /// </summary>
        void HandlePingResult(MilezoEventArgs<string> result)
        {
            switch (result.State)
            {
                case ResultState.Success:
                    OnConnectionStateChanged(true);
                    break;

                case ResultState.Error:
                case ResultState.Cancelled:
                    OnConnectionStateChanged(false);
                    break;
            }
        }

        public void Stop()
        {
            lock (this)
            {
                if (mIsRunning)
                {
                    mIsRunning = false;
                    // Cancelling the source ends its loop at the next check, even if the pending
                    // call ignores cancellation.
                    mCts.Cancel();
                    mCts = null;
                }
            }
        }

        protected void OnConnectionStateChanged(bool isConnected)
        {
            ConnectionStateChanged?.Invoke(isConnected);
        }
    }
}
