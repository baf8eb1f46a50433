using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1
{
    /// <summary>
    /// Interface IAlarmResponseDto
    /// </summary>
    public interface IAlarmResponseDto : IBaseResponseData
    {
        /// <summary>
        /// Id (unique Key)
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Client id
        /// </summary>
        Guid FarmId { get; set; }

        /// <summary>
        /// Client location id
        /// </summary>
        Guid? LocationId { get; set; }

        /// <summary>
        /// Location description
        /// </summary>
        string Where { get; set; }

        /// <summary>
        /// Location type
        /// </summary>
        LocationType? LocationType { get; set; }

        /// <summary>
        /// Gets or sets the name of the house.
        /// </summary>
        /// <value>The name of the house.</value>
        string HouseName { get; set; }

        /// <summary>
        /// Gets or sets the name of the section.
        /// </summary>
        /// <value>The name of the section.</value>
        string SectionName { get; set; }

        /// <summary>
        /// Gets or sets the name of the pen.
        /// </summary>
        /// <value>The name of the pen.</value>
        string PenName { get; set; }

        /// <summary>
        /// Alarm group
        /// </summary>
        int Group { get; set; }

        /// <summary>
        /// Alarm code
        /// </summary>
        int Code { get; set; }

        /// <summary>
        /// Alarm category
        /// </summary>
        AlarmCategory Category { get; set; }

        /// <summary>
        /// Alarm category (name)
        /// </summary>
        string CategoryName { get; set; }

        /// <summary>
        /// Alarm type
        /// </summary>
        AlarmType Type { get; set; }

        /// <summary>
        /// Alarm state
        /// </summary>
        AlarmState State { get; set; }

        /// <summary>
        /// Alarm title
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Alarm description
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Point in time the alarm was activated
        /// </summary>
        long? ActivatedTick { get; set; }

        /// <summary>
        /// Point in time the alarm was deactivated
        /// </summary>
        long? DeactivatedTick { get; set; }

        /// <summary>
        /// Point in time the alarm was acklowledged
        /// </summary>
        long? AcknowledgedTick { get; set; }

        /// <summary>
        /// Gets or sets the parameter val (for example the controller id).
        /// </summary>
        /// <value>The parameter val.</value>
        string ParameterVal { get; set; }

        /// <summary>
        /// Gets or sets the parameter string (for example the controller name).
        /// </summary>
        /// <value>The parameter string.</value>
        string ParameterStr { get; set; }

        /// <summary>
        /// Gets or sets the alarm source type.
        /// </summary>
        /// <value>The alarm source type.</value>
        SourceType SourceType { get; set; }

        /// <summary>
        /// Indication if the alarm is deleted
        /// </summary>
        bool IsDeleted { get; set; }
    }
}
