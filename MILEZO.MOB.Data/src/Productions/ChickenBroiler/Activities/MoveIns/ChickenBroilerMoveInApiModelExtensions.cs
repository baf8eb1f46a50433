/*
 * Converts a move-in API response item into the local database model, renaming fields where the
 * two shapes differ.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns
{
    public static class ChickenBroilerMoveInApiModelExtensions
    {
        /// <summary>
        /// Convert APIs Response data to DB model
        /// </summary>
        public static ChickenBroilerMoveIn ToModel(this ChickenBroilerMoveInResponseData responseData)
        {
            // BatchName is stored as Name and ActivityTick as MoveInTick; Gender and SourceType
            // are kept as int codes, and GUID ids become strings, with the supplier id going
            // through the nullable GUID helper.
            var dbModel = new ChickenBroilerMoveIn
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                Name = responseData.BatchName,

                MoveInTick = responseData.ActivityTick,
                TargetMoveOutTick = responseData.TargetMoveOutTick,
                NumberOfAnimals = responseData.NumberOfAnimals,
                Gender = (int)responseData.Gender,

                CurveProfileId = responseData.CurveProfileId.ToString(),
                MoveInWeight = responseData.MoveInWeight,

                AnimalSupplierId = DataParsingHelper.NullableGuidToString(responseData.AnimalSupplierId),
                ParentBatchNumber = responseData.ParentBatchNumber,
                ParentAge = responseData.ParentAge,
                MoveInAge = responseData.MoveInAge,

                ReferenceFactor = responseData.ReferenceFactor,
                DeliveryNoteNo = responseData.DeliveryNoteNo,
                SourceType = (int)responseData.SourceType
            };

            // NOTE: common must be last since it will check changed of the model
            DataParsingHelper.ParseCommonApiModel(dbModel, responseData);

            return dbModel;
        }
    }
}
