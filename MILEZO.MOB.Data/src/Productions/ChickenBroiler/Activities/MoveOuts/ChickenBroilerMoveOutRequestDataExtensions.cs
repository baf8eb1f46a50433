/*
 * Turns a local broiler move-out into the request object sent to the API. Id is parsed with
 * Guid.Parse, so it must hold a valid GUID string. The optional reference ids go through
 * StringToNullableGuid. SourceType and TotalBird are not copied into the request.
 */
using System;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts
{
	public static class ChickenBroilerMoveOutRequestDataExtensions
	{
		public static ChickenBroilerMoveOutRequestData ToApiModel(this ChickenBroilerMoveOut requestData)
		{
			// CreatedTime and ModifiedTime go out as Ctime and Mtime.
			var data = new ChickenBroilerMoveOutRequestData
			{
				Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                NumberOfAnimals = requestData.NumberOfAnimals,
                FeedingLineEmptyTick = requestData.FeedingLineEmptyTick,
                AnimalCatcherId = DataParsingHelper.StringToNullableGuid(requestData.AnimalCatcherId),
                StartOfLoadingTick = requestData.StartOfLoadingTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                ReceiptNo = requestData.ReceiptNo,
                ServiceNo = requestData.ServiceNo,


                Ctime = requestData.CreatedTime,
				Mtime = requestData.ModifiedTime,
			};
			return data;
		}
	}
}
