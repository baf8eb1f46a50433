/*
 * Event arguments that carry one SyncStatus, set at construction.
 */
using System;

namespace MILEZO.MOB.Data.Sync
{
    public class SyncEventArgs : EventArgs
    {
        public SyncStatus Status { get; set; }

        public SyncEventArgs(SyncStatus status)
        {
            Status = status;
        }
    }
}
