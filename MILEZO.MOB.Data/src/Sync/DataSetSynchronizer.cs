/*
 * Drains the queue of pending change records to the server in a loop. Each pass reads the pending
 * master records through a short-lived readable unit and skips those already sent in this run. It
 * then loads each record's detail rows and hands both to SyncChangesToServer, one record at a
 * time. The run ends when a pass finds nothing new, and the finally block clears the running flag
 * however the run ends.
 */
using MOB.Common.DB;
using MOB.Common.Util;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Data.Sync
{
    public partial class DataSyncService
    {
        public partial class DataSetSynchronizer
        {
            /// <summary>
            /// Sends every pending change to the server, oldest first, until none is left. Each
            /// change is sent at most once per run, so a change that stays pending (a network
            /// error) waits for the next run instead of being retried in a loop.
            /// </summary>
            private async Task<MilezoEventArgs> SyncSetAction(CancellationToken ct)
            {
                D.LogV("[SYNC-SET] Action Started");

                try
                {
                    // Kept across passes. Example: A and B are pending and both are sent, but A is
                    // still pending afterwards; the next pass filters A out, finds zero and stops.
                    // A change C created during the sends is picked up by the next pass.
                    var sentChangeIds = new HashSet<string>();
                    while (true)
                    {
                        ct.ThrowIfCancellationRequested();

                        List<MasterChangeInfo> changes;
                        // The unit is disposed before any await, so no database unit stays open
                        // across a network send.
                        using (var readableDb = mDbService.CreateReadable())
                        {
                            changes = readableDb.Db.Connection.Query<MasterChangeInfo>(MasterChangeInfo.GetQueryForStatus(ChangesStatus.Pending))
                                .Where(x => !sentChangeIds.Contains(x.Id))
                                .ToList();
                        }

                        if (changes.Count == 0)
                        {
                            break;
                        }

                        foreach (var changesInfo in changes)
                        {
                            ct.ThrowIfCancellationRequested();

                            List<DetailChangeInfo> detailChangesInfo;
                            using (var readableDb = mDbService.CreateReadable())
                            {
                                detailChangesInfo = readableDb.Db.Connection.Table<DetailChangeInfo>().Where(x => x.ChangeId == changesInfo.Id).ToList();
                            }

                            // Recorded before the send, so the change counts as handled for this
                            // run whatever the send's outcome.
                            sentChangeIds.Add(changesInfo.Id);
                            await SyncChangesToServer(changesInfo, detailChangesInfo, ct);
                        }
                    }
                }
                finally
                {
                    // Runs whether the loop ended, was cancelled or a send threw; only a normal
                    // end reaches the return below.
                    lock (mRunningLock)
                    {
                        mIsRunning = false;
                    }

                    D.LogV("[SYNC-SET] Action Stopped");
                }

                return new MilezoEventArgs();
            }
        }
    }
}
