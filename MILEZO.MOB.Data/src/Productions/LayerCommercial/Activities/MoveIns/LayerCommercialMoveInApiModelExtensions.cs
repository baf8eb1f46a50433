/*
 * Builds a local move-in model from an API response.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns
{
	/**
	 * Extension method that converts response model received from API into model object.
	 */
    public static class LayerCommercialMoveInApiModelExtensions
    {
        public static LayerCommercialMoveIn ToModel(this LayerCommercialMoveInResponseData responseData)
        {
            // The API's BatchName becomes Name and ActivityTick becomes MoveInTick.
            // AnimalSupplierId goes through the nullable-Guid helper, while the other ids use
            // plain ToString. Gender and SourceType are cast from their API enums to nullable
            // ints.
            var model = new LayerCommercialMoveIn
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                Name = responseData.BatchName,
                MoveInTick = responseData.ActivityTick,
                TargetMoveOutTick = responseData.TargetMoveOutTick,
                NumberOfAnimals = responseData.NumberOfAnimals,
                Gender = (int?)responseData.Gender,
                CurveProfileId = responseData.CurveProfileId.ToString(),
                MoveInWeight = responseData.MoveInWeight,
                AnimalSupplierId = DataParsingHelper.NullableGuidToString(responseData.AnimalSupplierId),
                ParentBatchNumber = responseData.ParentBatchNumber,
                ParentAge = responseData.ParentAge,
                MoveInAge = responseData.MoveInAge,
                ReferenceFactor = responseData.ReferenceFactor,
                DeliveryNoteNo = responseData.DeliveryNoteNo,
                SourceType = (int?)responseData.SourceType
            };

            // Unlike the house-empty conversion, the common fields are parsed after the
            // initializer, so the helper's values override the ones above for any field that both
            // set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            return model;
        }
	}
}
