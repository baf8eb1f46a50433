/*
 * Converts a local house-empty model into the request object sent to the API, turning string
 * identifiers into Guids and copying the tick and timestamps.
 */
using System;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty
{
	/**
	 * Extension method that convert request model object into api model.
	 */
    public static class LayerCommercialHouseEmptyRequestDataExtensions
    {
        public static LayerCommercialHouseEmptyRequestData ToApiModel(this LayerCommercialHouseEmpty requestData)
        {
            // Id goes through Guid.Parse, which throws on a null or malformed value, while the
            // location and move-in ids use the nullable helper; SourceType is not copied into the
            // request.
            var apiModel = new LayerCommercialHouseEmptyRequestData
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
