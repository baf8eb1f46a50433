/*
 * Converts a local move-in model into the request body sent to the API, reversing the renames done
 * when responses are read.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns
{
    public static class ChickenBroilerMoveInRequestDataExtensions
    {
        /// <summary>
        /// Convert db model to api model
        /// </summary>
        public static ChickenBroilerMoveInRequestData ToApiModel(this ChickenBroilerMoveIn requestData)
        {
            var apiModel = new ChickenBroilerMoveInRequestData
            {
                Id = Guid.Parse(requestData.Id),

                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                BatchName = requestData.Name,

                ActivityTick = requestData.MoveInTick,
                TargetMoveOutTick = requestData.TargetMoveOutTick,
                NumberOfAnimals = requestData.NumberOfAnimals,
                Gender = requestData.Gender == null ? null : (Gender?)requestData.Gender,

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
