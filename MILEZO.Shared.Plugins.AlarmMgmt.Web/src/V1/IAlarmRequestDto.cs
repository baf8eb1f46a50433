using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1
{
    /// <summary>
    /// Interface IAlarmRequestDto
    /// </summary>
    public interface IAlarmRequestDto : IBaseSyncRequestData, IBaseRequestData
    {
        /// <summary>
        /// Id (unique key)
        /// </summary>
        Guid? Id { get; set; }

        /// <summary>
        /// Client id
        /// </summary>
        Guid? FarmId { get; set; }

        /// <summary>
        /// Client location id
        /// </summary>
        Guid? LocationId { get; set; }

        /// <summary>
        /// Gets or sets the fi location id.
        /// </summary>
        /// <value>The fi location id.</value>
        Guid? FiLocationId { get; set; }

        /// <summary>
        /// Alarm group
        /// </summary>
        int? Group { get; set; }

        /// <summary>
        /// Alarm code
        /// </summary>
        int? Code { get; set; }

        /// <summary>
        /// Alarm category
        /// </summary>
        AlarmCategory? Category { get; set; }

        /// <summary>
        /// Alarm type
        /// </summary>
        AlarmType? Type { get; set; }

        /// <summary>
        /// Alarm state
        /// </summary>
        AlarmState? State { get; set; }

        /// <summary>
        /// Activated tick
        /// </summary>
        long? ActivatedTick { get; set; }

        /// <summary>
        /// Deactivated tick
        /// </summary>
        long? DeactivatedTick { get; set; }

        /// <summary>
        /// Acknowledged tick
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
    }
}
