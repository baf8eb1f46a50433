using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1
{
    /// <summary>
    /// Interface IFarmAlarmOverviewResponseDto
    /// </summary>
    public interface IFarmAlarmOverviewResponseDto
    {
        /// <summary>
        /// Client's unique identifier
        /// </summary>
        Guid FarmId { get; set; }

        /// <summary>
        /// Client name
        /// </summary>
        string FarmName { get; set; }

        /// <summary>
        /// Client priority
        /// </summary>
        int FarmPriority { get; set; }

        /// <summary>
        /// Number of active alarms
        /// </summary>
        int ActiveCount { get; set; }

        /// <summary>
        /// Number of acknowledged alarms
        /// </summary>
        int AcknowledgedCount { get; set; }

        /// <summary>
        /// Number of inactive device
        /// </summary>
        int InactiveDeviceCount { get; set; }

        /// <summary>
        /// Number of device
        /// </summary>
        int TotalDeviceCount { get; set; }
        
        /// <summary>
        /// Number of inactive controller
        /// </summary>
        int InactiveControllerCount { get; set; }

        /// <summary>
        /// Number of controller
        /// </summary>
        int TotalControllerCount { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        AlarmStatus Status { get; set; }
    }
}
