/*
 * Converts a local house-empty record into the request body sent to the server.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty
{
    public static class DuckBroilerHouseEmptyRequestDataExtensions
    {
        #region Methods

        public static DuckBroilerHouseEmptyRequestData ToApiModel(this DuckBroilerHouseEmpty requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID, while the location and move-in ids go
            // through the nullable helper. Created and modified times map to Ctime and Mtime.
            var result = new DuckBroilerHouseEmptyRequestData()
            {
                Id = System.Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            return result;
        }
        #endregion
    }
}
