using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1
{
    /// <summary>
    /// Interface ISectionAlarmOverviewResponseDto
    /// </summary>
    public interface ISectionAlarmOverviewResponseDto
    {
        /// <summary>
        /// Client's unique identifier
        /// </summary>
        Guid FarmId { get; set; }

        /// <summary>
        /// Section's unique identifier
        /// </summary>
        Guid SectionId { get; set; }

        /// <summary>
        /// Section name
        /// </summary>
        string SectionName { get; set; }

        /// <summary>
        /// Section priority
        /// </summary>
        int SectionPriority { get; set; }

        /// <summary>
        /// Number of active alarms
        /// </summary>
        int ActiveCount { get; set; }

        /// <summary>
        /// Number of acknowledged alarms
        /// </summary>
        int AcknowledgedCount { get; set; }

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
