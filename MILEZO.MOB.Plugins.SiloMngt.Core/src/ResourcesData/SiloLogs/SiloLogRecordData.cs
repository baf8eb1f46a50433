/*
 * Holds log rows for one named silo, each row having an activity type, left-hand main and detail
 * labels, a right-hand label and a flag for whether it can be edited.
 */
using System.Collections.Generic;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs
{
    public class SiloLogRecordData
    {
        public string SiloName { get; set; }

        public List<SiloLogRecord> SiloLogRecords { get; set; }

        public SiloLogRecordData()
        {
            // The list starts empty rather than null, so callers can add records to a new instance
            // straight away.
            SiloLogRecords = new List<SiloLogRecord>();
        }
    }

    public class SiloLogRecord
    {
        public string SiloLogId { get; set; }

        public ActivityType ActivityType { get; set; }

        public string LeftMainLabel { get; set; }

        public string LeftDetailLabel { get; set; }

        public string RightLabel { get; set; }

        public bool IsEditable { get; set; }
    }
}
