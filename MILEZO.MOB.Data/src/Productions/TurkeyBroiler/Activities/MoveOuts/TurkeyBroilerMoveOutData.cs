/*
 * Converts turkey broiler move-outs between the API's response and request shapes and the local
 * TurkeyBroilerMoveOut model. Downloads go through ToModel, which turns Guid identifiers into
 * strings and the source-type enum into an int before DataParsingHelper fills the shared fields.
 * Uploads go through ToApiModel, which parses the strings back into Guids and carries the created
 * and modified times as Ctime and Mtime.
 */
using System;

using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveOuts;

using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts
{
    public static class TurkeyBroilerMoveOutResponseDataExtensions
    {
        public static TurkeyBroilerMoveOut ToModel(this TurkeyBroilerMoveOutResponseData responseData)
        {
            var model = new TurkeyBroilerMoveOut
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                ActivityTick = responseData.ActivityTick,
                NumberOfAnimals = responseData.NumberOfAnimals,
                FeedingLineEmptyTick = responseData.FeedingLineEmptyTick,
                AnimalCatcherId = responseData.AnimalCatcherId.NullableGuidToString(),
                StartOfLoadingTick = responseData.StartOfLoadingTick,
                MoveInId = responseData.MoveInId.ToString(),
                ReceiptNo = responseData.ReceiptNo,
                ServiceNo = responseData.ServiceNo,
                SourceType = (int)responseData.SourceType,
            };

            // Runs after the initializer, so the common fields taken from the response are applied
            // to a model whose own fields are already set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            return model;
        }
    }
    public static class TurkeyBroilerMoveOutRequestDataExtensions
    {
        public static TurkeyBroilerMoveOutRequestData ToApiModel(this TurkeyBroilerMoveOut requestData)
        {
            var request = new TurkeyBroilerMoveOutRequestData
            {
                Id = new Guid(requestData.Id),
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

            return request;
        }
    }
}
