/*
 * Holds one change-log entry as a plain settable record: which module and resource changed, the
 * kind of change and its status, timing, retry count, and any error code, message and detail text.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model;
using System;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs
{
    public class ChangeLogRecordData : IModel
    {
        public string Id { get; set; }
        public ModuleType ModuleType { get; set; }
        public string ResourceName { get; set; }
        public ChangesSubType Action { get; set; }
        public ChangesStatus Status { get; set; }
        /// <summary>
        /// The update time is stored both as a string and as a number, and nothing here keeps the
        /// two in step.
        /// </summary>
        public string LastUpdateTimeInString { get; set; }
        public long LastUpdateTime { get; set; }
        public int RetryCount { get; set; }
        public long? CreatedTime { get; set; }
        public String ErrorCode { get; set; }
        public String ErrorMessage { get; set; }

        public String DetailData { get; set; }

        public ChangeLogRecordData()
        {

        }
    }

}
