/*
 * Converts a local Oil model into the request data sent to the oils API.
 */
using System;
using MILEZO.MOB.Api.Masterdata.Oils;
using MILEZO.MOB.Data.Helper;
namespace MILEZO.MOB.Data.Masterdata.Oils
{
    public static class OilRequestDataExtensions
    {
        public static OilRequestData ToApiModel(this Oil requestData)
        {
            OilRequestData newRequestData = new OilRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                Description = requestData.Description,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return newRequestData;
        }

    }
}
