/*
 * Flat, display-ready row of the alarm overview list, filled by the overview controller and
 * serialized with the list when the screen state is saved.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Alarms.Core.Overview
{

    public class AlarmOverviewData
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Where { get; set; }
        public AlarmCategory Category { get; set; }
        public AlarmType Type { get; set; }
        public AlarmState State { get; set; }
        public bool IsAcknowledged { get; set; }
    }
}
