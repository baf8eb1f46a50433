/*
 * Builds the house-empty upload payload. Id must parse as a GUID or Guid.Parse throws, and
 * LocationId and MoveInId go through the nullable GUID helper. Created and modified times are
 * copied to Ctime and Mtime after construction; SourceType is not sent.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty
{
    public static class TurkeyBroilerHouseEmptyRequestDataExtensions
    {
        public static TurkeyBroilerHouseEmptyRequestData ToApiModel(this TurkeyBroilerHouseEmpty requestData)
        {
            var variable = new TurkeyBroilerHouseEmptyRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId)
            };
            variable.Ctime = requestData.CreatedTime;
            variable.Mtime = requestData.ModifiedTime;
            return variable;
        }
    }

}
