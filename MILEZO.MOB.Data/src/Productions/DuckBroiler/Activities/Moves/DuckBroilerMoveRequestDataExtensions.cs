/*
 * Maps a local duck broiler move to its API request, turning string ids into Guids and the stored
 * int gender into the shared enum.
 */
using System;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves
{
	public static class DuckBroilerMoveRequestDataExtensions
	{
		public static DuckBroilerMoveRequestData ToApiModel(this DuckBroilerMove requestData)
		{
			DuckBroilerMoveRequestData responseData =
				new DuckBroilerMoveRequestData() {
					Id = Guid.Parse(requestData.Id),
					LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
					ActivityTick = requestData.ActivityTick,
					MoveWeight = requestData.MoveWeight,
					NumberOfAnimals = requestData.NumberOfAnimals,
					Gender = requestData.Gender == null ? null : (Shared.Core.Enums.Gender?)requestData.Gender,
					SupportingServiceId = DataParsingHelper.StringToNullableGuid(requestData.SupportingServiceId),
					TargetLocationId =  DataParsingHelper.StringToNullableGuid(requestData.TargetLocationId),
					MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
					ServiceNo = requestData.ServiceNo,
					Ctime = requestData.CreatedTime,
					Mtime = requestData.ModifiedTime
				};
			return responseData;
		}
	}
}
