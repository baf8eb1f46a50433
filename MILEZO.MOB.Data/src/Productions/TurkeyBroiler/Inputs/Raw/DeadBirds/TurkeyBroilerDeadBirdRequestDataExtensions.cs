/*
 * Builds the outgoing API request for a dead-bird daily input; the per-reason counts travel only
 * as Items, deserialized from the model's DeadReasonValueList string.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public static class TurkeyBroilerDeadBirdRequestDataExtensions
    {
        public static TurkeyBroilerDeadBirdRequestData ToApiModel(this TurkeyBroilerDeadBird requestData)
        {
            return new TurkeyBroilerDeadBirdRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                Items = requestData.DeadReasonValueList.Deserialize<System.Collections.Generic.IEnumerable<TurkeyBroilerDeadAnimalValue>>()
            };
        }
    }
}
