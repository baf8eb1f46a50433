/*
 * Shape for demo JSON that holds farm activity response data in four lists: alarms, hardware
 * issues, power failures and visits.
 */
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Api.Farm.Activities.Visits;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.DataLoader
{
    public class ActivityLogMngtDemoDataTemplate
    {
        #region [JSON DATA]

        /// <summary>
        /// Each DataMember name is the JSON key that fills the property below it.
        /// </summary>
        [DataMember(Name = "alarmsystemactivities")]
        public IEnumerable<FarmAlarmResponseData> AlarmSystemActivities { get; set; }

        [DataMember(Name = "hardwareissuesactivities")]
        public IEnumerable<FarmHardwareIssueResponseData> HardwareIssuesActivities { get; set; }

        [DataMember(Name = "powerfailureactivities")]
        public IEnumerable<FarmPowerFailureResponseData> PowerFailureActivities { get; set; }

        [DataMember(Name = "visitactivities")]
        public IEnumerable<FarmVisitResponseData> VisitActivities { get; set; }
        #endregion
    }
}
