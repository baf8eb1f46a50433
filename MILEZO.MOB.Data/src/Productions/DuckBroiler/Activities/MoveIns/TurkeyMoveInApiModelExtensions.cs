/*
 * Converts a server move-in response into a local DuckBroilerMoveIn. Guid identifiers become
 * strings. BatchName becomes Name, and the response's ActivityTick becomes MoveInTick. The Gender
 * and SourceType enums are stored as nullable ints. The other quantities are copied unchanged. The
 * fields shared by all API models are then filled by the common parsing helper.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns
{
    public static class TurkeyMoveInApiModelExtensions
    {
        public static DuckBroilerMoveIn ToModel(this DuckBroilerMoveInResponseData responseData)
        {
            // AnimalSupplierId goes through NullableGuidToString, while the other ids are
            // converted with a plain ToString.
            var model = new DuckBroilerMoveIn()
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

                AnimalSupplierId = responseData.AnimalSupplierId.NullableGuidToString(),
                ParentBatchNumber = responseData.ParentBatchNumber,
                ParentAge = responseData.ParentAge,
                MoveInAge = responseData.MoveInAge,
                ReferenceFactor = responseData.ReferenceFactor,
                DeliveryNoteNo = responseData.DeliveryNoteNo,

                SourceType = (int?)responseData.SourceType
            };

            // Runs after the initializer, so the common parsing sees a model whose type-specific
            // fields are already set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            return model;
        }
    }
}
