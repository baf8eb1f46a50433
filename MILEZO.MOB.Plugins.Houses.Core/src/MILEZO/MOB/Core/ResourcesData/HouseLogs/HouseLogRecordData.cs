/*
 * Holds a house name with its log records, each giving an id, activity type, two labels and an
 * editable flag.
 */
using System.Collections.Generic;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Core.ResourcesData.HouseLogs
{
    public class HouseLogRecordData
    {
        public string HouseName { get; set; }

        public List<HouseLogRecord> HouseLogRecords { get; set; }

        public HouseLogRecordData()
        {
            // The list starts empty rather than null, so callers can add records directly.
            HouseLogRecords = new List<HouseLogRecord>();
        }
    }

    public class HouseLogRecord
    {
        public string HouseLogId { get; set; }
        public ActivityType ActivityType { get; set; }
        public string LeftMainLabel { get; set; }
        public string LeftDetailLabel { get; set; }
        public bool IsEditable { get; set; }
    }
}
