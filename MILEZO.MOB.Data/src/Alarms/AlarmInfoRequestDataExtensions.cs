/*
 * Turns a local AlarmInfo into the request object that the alarms API expects.
 */
using System;
using MILEZO.MOB.Api.Alarms;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Alarms {
    public static class AlarmInfoRequestDataExtensions {
        /// <summary>
        /// Id must be a GUID string, because Guid.Parse throws FormatException for anything else.
        /// FarmId and LocationId go through the nullable helper. Only fields that can be written
        /// are copied: the display texts, location names and SourceType stay local.
        /// </summary>
        public static AlarmRequestData ToApiModel(this AlarmInfo requestData) {
            var retVal = new AlarmRequestData() {
                Id = Guid.Parse(requestData.Id),
                Group = requestData.Group,
                Code = requestData.Code,
                Category = (AlarmCategory) requestData.Category,
                Type = (AlarmType) requestData.Type,
                State = (AlarmState) requestData.State,
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivatedTick = requestData.ActivatedTick,
                DeactivatedTick = requestData.DeactivatedTick,
                AcknowledgedTick = requestData.AcknowledgedTick,
                ParameterVal = requestData.ParameterVal,
                ParameterStr = requestData.ParameterStr,
            };

            return retVal;
        }
    }
}
