/*
 * Contract for the sync service: status and selected-farm events, an on-demand fetch of updated
 * data per context and resource, initialize, start and stop calls, and pause and resume control.
 * Also defines the status values it reports.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Sync
{
    public interface ISyncService
    {
        event EventHandler<SyncEventArgs> StatusChanged;
        event EventHandler<EventArgs> SelectedFarmChanged;

        SyncStatus GetStatus { get; }

        Task<MilezoEventArgs> RequestUpdatedData(string contextId, string resourceId, CancellationToken token);
        void NotifyHasWork();

        void Initialize(System.Collections.Generic.List<Sync.Controller.ISyncChangesProvider> syncChangesProvider);
        void Uninitialize();

        void Start();
        void Stop();

        void ResumeGetWaiting(bool immediate);
        /// <summary>
        /// Pause returns a Task to await, while Resume and ResumeGetWaiting return immediately.
        /// </summary>
        Task Pause();
        void Resume();
    }

    /// <summary>
    /// Values run implicitly from Stopped = 0 to DownloadingEnd = 4.
    /// </summary>
    public enum SyncStatus
    {
        Stopped,
        Started,
        Idle,
        DownloadingStart,
        DownloadingEnd,
    }
}
