/*
 * Builds the upload payload for a local move-in, the reverse of the response mapping. Name goes
 * back out as BatchName and MoveInTick as ActivityTick. Gender is cast back to the shared Gender
 * enum. String ids become Guids. The local CreatedTime and ModifiedTime travel as Ctime and Mtime.
 */
using System;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns
{
    public static class TurkeyMoveInRequestDataExtensions
    {
        public static DuckBroilerMoveInRequestData ToApiModel(this DuckBroilerMoveIn requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID, so a model must carry a valid id
            // before upload. The optional ids use StringToNullableGuid instead.
            var model = new DuckBroilerMoveInRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = requestData.LocationId.StringToNullableGuid(),
                BatchName = requestData.Name,
                ActivityTick = requestData.MoveInTick,
                TargetMoveOutTick = requestData.TargetMoveOutTick,
                NumberOfAnimals = requestData.NumberOfAnimals,
                Gender = (Gender?)requestData.Gender,
                CurveProfileId = requestData.CurveProfileId.StringToNullableGuid(),

                MoveInWeight = requestData.MoveInWeight,

                AnimalSupplierId = requestData.AnimalSupplierId.StringToNullableGuid(),
                ParentBatchNumber = requestData.ParentBatchNumber,
                ParentAge = requestData.ParentAge,
                MoveInAge = requestData.MoveInAge,
                ReferenceFactor = requestData.ReferenceFactor,
                DeliveryNoteNo = requestData.DeliveryNoteNo,

                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return model;
        }
    }
}
