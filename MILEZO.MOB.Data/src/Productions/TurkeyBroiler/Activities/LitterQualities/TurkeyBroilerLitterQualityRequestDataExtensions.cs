/*
 * Builds the litter quality upload payload. Guid.Parse throws if Id is null or not a GUID, and
 * LocationId is converted by the nullable GUID helper. Amount and ActivityTick are copied as is,
 * and the created and modified times go to Ctime and Mtime.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities
{
    public static class TurkeyBroilerLitterQualityRequestDataExtensions
    {
        public static TurkeyBroilerLitterQualityRequestData ToApiModel(this TurkeyBroilerLitterQuality requestData)
        {
            var variable = new TurkeyBroilerLitterQualityRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                Amount = requestData.Amount,
                ActivityTick = requestData.ActivityTick,
            };
            variable.Ctime = requestData.CreatedTime;
            variable.Mtime = requestData.ModifiedTime;
            return variable;
        }
    }

}
