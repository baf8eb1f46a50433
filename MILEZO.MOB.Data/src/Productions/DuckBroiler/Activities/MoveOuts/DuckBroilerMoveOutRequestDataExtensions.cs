/*
 * Maps a local duck broiler move-out to the request payload sent to the server. The Id string is
 * parsed to a Guid. The location, catcher and move-in ids become nullable Guids. Activity, loading
 * and feeding-line-empty ticks, the animal count, and the receipt and service numbers are copied
 * as they are. Created and modified times go out as Ctime and Mtime.
 */
using System;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts
{
    public static class DuckBroilerMoveOutRequestDataExtensions
    {
        public static DuckBroilerMoveOutRequestData ToApiModel(this DuckBroilerMoveOut requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID, so a move-out must have a valid id
            // before it is uploaded.
            var model = new DuckBroilerMoveOutRequestData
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

            return model;
        }
    }
}
