/*
 * Builds the request body sent to the server for a local dead-bird record.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public static class LayerCommercialDeadBirdRequestDataExtensions
    {
        public static LayerCommercialDeadBirdRequestData ToApiModel(this LayerCommercialDeadBird requestData)
        {
            // Guid.Parse throws on a missing or malformed Id. The per-reason counts are not copied
            // field by field; they are deserialized from the DeadReasonValueList JSON into
            // LayerCommercialDeadAnimalValue items.
            return new LayerCommercialDeadBirdRequestData
            {
                Id = System.Guid.Parse(requestData.Id),
                LocationId = requestData.LocationId.StringToNullableGuid(),
                ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                MoveInId = requestData.MoveInId.StringToNullableGuid(),
                Items = requestData.DeadReasonValueList.Deserialize<IEnumerable<LayerCommercialDeadAnimalValue>>(),
            };
        }
    }
}
