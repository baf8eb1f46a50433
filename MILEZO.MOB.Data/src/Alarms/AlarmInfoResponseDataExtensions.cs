/*
 * Turns one alarm from the API into a local AlarmInfo, turning GUIDs into strings and enums into
 * nullable ints.
 */
using MILEZO.MOB.Api.Alarms;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Alarms {
    public static class AlarmInfoResponseDataExtensions {
        public static AlarmInfo ToModel(this AlarmResponseData responseData) {
            AlarmInfo alarm = new AlarmInfo();
            // The shared fields are filled in first from the common API model, and the lines after
            // it then set the alarm's own fields.
            DataParsingHelper.ParseCommonApiModel(alarm, responseData);

            // Id is converted with ToString, whereas FarmId and LocationId go through
            // NullableGuidToString, the reverse of the StringToNullableGuid calls in ToApiModel.
            alarm.Id = responseData.Id.ToString();
            alarm.Where = responseData.Where;
            alarm.LocationType = (int?) responseData.LocationType;
            alarm.HouseName = responseData.HouseName;
            alarm.SectionName = responseData.SectionName;
            alarm.PenName = responseData.PenName;
            alarm.Group = responseData.Group;
            alarm.Category = (int?) responseData.Category;
            alarm.CategoryName = responseData.CategoryName;
            alarm.Code = responseData.Code;
            alarm.Type = (int?) responseData.Type;
            alarm.State = (int?) responseData.State;
            alarm.Title = responseData.Title;
            alarm.Description = responseData.Description;
            alarm.FarmId = DataParsingHelper.NullableGuidToString(responseData.FarmId);
            alarm.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            alarm.ActivatedTick = responseData.ActivatedTick;
            alarm.DeactivatedTick = responseData.DeactivatedTick;
            alarm.AcknowledgedTick = responseData.AcknowledgedTick;
            alarm.ParameterVal = responseData.ParameterVal;
            alarm.ParameterStr = responseData.ParameterStr;
            alarm.SourceType = (int?)responseData.SourceType;

            return alarm;
        }
    }
}
