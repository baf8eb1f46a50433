/*
 * Converts a local house-empty model into the request body sent to the API.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty
{
    public static class ChickenBroilerHouseEmptyRequestDataExtensions
    {
        /// <summary>
        /// Convert db model to api model
        /// </summary>
        public static ChickenBroilerHouseEmptyRequestData ToApiModel(this ChickenBroilerHouseEmpty requestData)
        {
            var apiModel = new ChickenBroilerHouseEmptyRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return apiModel;
        }
    }
}
