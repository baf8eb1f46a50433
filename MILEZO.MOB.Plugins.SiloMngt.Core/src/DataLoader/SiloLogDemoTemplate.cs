using System.Collections.Generic;
using System.Runtime.Serialization;

using MILEZO.MOB.Api.Silo.Logs;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.DataLoader
{
    /// <summary>
    /// This is a class to convert json to Model for Silo Logs
    /// </summary>
    public class SiloLogDemoTemplate
    {
        /// <summary>
        /// Key must match the demo JSON key for the log list.
        /// </summary>
        [DataMember(Name = "activitylogs")]
        public IEnumerable<SiloLogResponseData> ActivityLogs { get; set; }
    }
}
