/*
 * Converts a local move-in model into the request object sent to the API, reversing the mapping
 * used when responses are read.
 */
using System;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns
{
	/**
	 * Extension method that convert request model object into api model.
	 */
    public static class LayerCommercialMoveInRequestDataExtensions
    {
        public static LayerCommercialMoveInRequestData ToApiModel(this LayerCommercialMoveIn requestData)
        {
            // Name is sent as BatchName and MoveInTick as ActivityTick. Id uses Guid.Parse, which
            // throws on a null or malformed value, while the other ids use the nullable helper.
            // Gender is cast from int straight to the shared enum without a range check, so any
            // int passes through unchanged, for example 7 becomes (Gender)7. SourceType is not
            // sent, and Ctime and Mtime come from the local created and modified times.
            var apiModel = new LayerCommercialMoveInRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                BatchName = requestData.Name,
                ActivityTick = requestData.MoveInTick,
                TargetMoveOutTick = requestData.TargetMoveOutTick,
                NumberOfAnimals = requestData.NumberOfAnimals,
                Gender = (Shared.Core.Enums.Gender?)requestData.Gender,
                CurveProfileId = DataParsingHelper.StringToNullableGuid(requestData.CurveProfileId),
                MoveInWeight = requestData.MoveInWeight,
                AnimalSupplierId = DataParsingHelper.StringToNullableGuid(requestData.AnimalSupplierId),
                ParentBatchNumber = requestData.ParentBatchNumber,
                ParentAge = requestData.ParentAge,
                MoveInAge = requestData.MoveInAge,
                ReferenceFactor = requestData.ReferenceFactor,
                DeliveryNoteNo = requestData.DeliveryNoteNo,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            
            return apiModel;
        }
    }
}
