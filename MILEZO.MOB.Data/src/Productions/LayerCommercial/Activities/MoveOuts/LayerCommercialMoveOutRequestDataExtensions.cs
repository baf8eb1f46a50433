/*
 * Turns a local layer move-out into the request object sent to the server. String ids become
 * Guids, and ticks, animal count, receipt and service numbers are copied unchanged. The local
 * created and modified times become Ctime and Mtime.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MOB.Common;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts
{
    public static class LayerCommercialMoveOutRequestDataExtensions
    {
        /// <summary>
        /// Builds the move-out upload payload. Id must parse as a Guid. SourceType and FarmId are
        /// not sent.
        /// </summary>
        public static MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOutRequestData ToApiModel(this LayerCommercialMoveOut requestData)
        {
            // Only Id uses Guid.Parse, so a malformed Id throws FormatException and a null Id
            // throws ArgumentNullException before any payload exists. LocationId, AnimalCatcherId
            // and MoveInId go through StringToNullableGuid instead, so the nullable request fields
            // can stay null for unset references.
            return new MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOutRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = requestData.LocationId.StringToNullableGuid(),
                ActivityTick = requestData.ActivityTick,
                NumberOfAnimals = requestData.NumberOfAnimals,
                FeedingLineEmptyTick = requestData.FeedingLineEmptyTick,
                AnimalCatcherId = requestData.AnimalCatcherId.StringToNullableGuid(),
                StartOfLoadingTick = requestData.StartOfLoadingTick,
                MoveInId = requestData.MoveInId.StringToNullableGuid(),
                ReceiptNo = requestData.ReceiptNo,
                ServiceNo = requestData.ServiceNo,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
