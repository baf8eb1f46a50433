/*
 * Request body for sending one alarm to the server. It inherits its sync data from
 * BaseSyncRequestData and meets the IAlarmRequestDto contract. Every property is nullable, so a
 * field left unset stays null instead of taking zero or an enum's default value.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Api.Alarms
{
    public class AlarmRequestData :
        BaseSyncRequestData, IAlarmRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? FarmId { get; set; }

        public Guid? LocationId { get; set; }

        public Guid? FiLocationId { get; set; }

        public int? Group { get; set; }

        public int? Code { get; set; }

        public AlarmCategory? Category { get; set; }

        public AlarmType? Type { get; set; }

        public AlarmState? State { get; set; }

        /// <summary>
        /// The three tick values are independent and optional, and none depends on another being
        /// set.
        /// </summary>
        public long? ActivatedTick { get; set; }

        public long? DeactivatedTick { get; set; }

        public long? AcknowledgedTick { get; set; }

        /// <summary>
        /// ParameterVal and ParameterStr are separate strings and may both be null.
        /// </summary>
        public string ParameterVal { get; set; }

        public string ParameterStr { get; set; }
    }
}
