/*
 * Builds the upload payload from a local grit feeding. Guid.Parse throws if Id is null or not a
 * GUID, while LocationId goes through the nullable GUID helper. A null Granularity is sent as 0,
 * and AmountPerBird is sent as Amount, left null if unset.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings
{
    public static class TurkeyBroilerGritFeedingRequestDataExtensions
    {
        public static TurkeyBroilerGritFeedingRequestData ToApiModel(this TurkeyBroilerGritFeeding requestData)
        {
            var variable = new TurkeyBroilerGritFeedingRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                Amount = requestData.AmountPerBird,
                Granularity = requestData.Granularity ?? 0M,
                ActivityTick = requestData.ActivityTick,
            };
            variable.Ctime = requestData.CreatedTime;
            variable.Mtime = requestData.ModifiedTime;
            return variable;
        }
    }

}
