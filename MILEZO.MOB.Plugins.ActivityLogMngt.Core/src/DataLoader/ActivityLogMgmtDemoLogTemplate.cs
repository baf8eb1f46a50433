/*
 * Shape for demo JSON that holds full farm log entries under the "activitylogs" key, read into
 * ActivityLogs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MILEZO.MOB.Api.Farm.Logs;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.DataLoader
{
    public class ActivityLogMgmtDemoLogTemplate
    {
        #region [JSON DATA]
        [DataMember(Name = "activitylogs")]
        public IEnumerable<FarmFullLogResponseData> ActivityLogs { get; set; }
        #endregion
    }
}
