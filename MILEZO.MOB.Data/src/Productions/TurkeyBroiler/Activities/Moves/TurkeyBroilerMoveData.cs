/*
 * Maps turkey broiler moves between the API data types and the local TurkeyBroilerMove model.
 * ToModel stringifies the Guid identifiers, stores the Gender enum as its int value and then lets
 * DataParsingHelper fill the shared fields. ToApiModel reverses this, parsing identifier strings
 * back into Guids and casting the stored int back to a nullable Gender, so both directions rely on
 * the same enum values.
 */
using System;

using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Moves;

using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves
{
    public static class TurkeyBroilerMoveResponseDataExtensions
    {
        public static TurkeyBroilerMove ToModel(this TurkeyBroilerMoveResponseData responseData)
        {
            var model = new TurkeyBroilerMove
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                ActivityTick = responseData.ActivityTick,
                MoveWeight = responseData.MoveWeight,
                NumberOfAnimals = responseData.NumberOfAnimals,
                Gender = (int)responseData.Gender,
                SupportingServiceId = responseData.SupportingServiceId.NullableGuidToString(),
                TargetLocationId = responseData.TargetLocationId.ToString(),
                MoveInId = responseData.MoveInId.ToString(),
                ServiceNo = responseData.ServiceNo,
            };

            DataParsingHelper.ParseCommonApiModel(model, responseData);
            return model;
        }
    }
    public static class TurkeyBroilerMoveRequestDataExtensions
    {
        public static TurkeyBroilerMoveRequestData ToApiModel(this TurkeyBroilerMove requestData)
        {
            var request = new TurkeyBroilerMoveRequestData
            {
                Id = new Guid(requestData.Id),
                LocationId = requestData.LocationId.StringToNullableGuid(),
                ActivityTick = requestData.ActivityTick,
                MoveWeight = requestData.MoveWeight,
                NumberOfAnimals = requestData.NumberOfAnimals,
                Gender = (Gender?)requestData.Gender,
                SupportingServiceId = requestData.SupportingServiceId.StringToNullableGuid(),
                TargetLocationId = requestData.TargetLocationId.StringToNullableGuid(),
                MoveInId = requestData.MoveInId.StringToNullableGuid(),
                ServiceNo = requestData.ServiceNo,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return request;
        }
    }
}
