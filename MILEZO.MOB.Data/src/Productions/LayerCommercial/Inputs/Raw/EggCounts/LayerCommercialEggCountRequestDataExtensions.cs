/*
 * Builds the request record sent to the API from a local egg count row, converting the string ids
 * to Guids.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using System;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public static class LayerCommercialEggCountRequestDataExtensions
    {
        public static LayerCommercialEggCountRequestData ToApiModel(this LayerCommercialEggCount requestData)
        {
            // Guid.Parse throws if Id is not a valid GUID string, while the two optional ids go
            // through the nullable helper. Items comes from EggCountValueList, not from the
            // decimal properties, so ConvertObjectToEggCountValueListString must run after any
            // property edit or the request carries the older counts.
            var result = new LayerCommercialEggCountRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                Items = requestData.EggCountValueList.Deserialize<System.Collections.Generic.IEnumerable<LayerCommercialEggCountValue>>(),
            };

            return result;
        }
    }
}
