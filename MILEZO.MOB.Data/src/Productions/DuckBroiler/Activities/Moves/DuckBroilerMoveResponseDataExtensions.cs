/*
 * Converts an API move response into the local model, storing Guid ids as strings and the gender
 * enum as an int.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves
{
	public static class DuckBroilerMoveResponseDataExtensions
	{
		public static DuckBroilerMove ToModel(this DuckBroilerMoveResponseData responseData)
		{
			DuckBroilerMove model =
				new DuckBroilerMove()
				{
					Id = responseData.Id.ToString(),
					LocationId = responseData.LocationId.ToString(),
					FarmId = responseData.FarmId.ToString(),
					ActivityTick = responseData.ActivityTick,
					MoveWeight = responseData.MoveWeight,
					NumberOfAnimals = responseData.NumberOfAnimals,
					Gender = (int?) responseData.Gender,
					SupportingServiceId = Helper.DataParsingHelper.NullableGuidToString(responseData.SupportingServiceId),
					TargetLocationId = responseData.TargetLocationId.ToString(),
					MoveInId = responseData.MoveInId.ToString(),
					ServiceNo = responseData.ServiceNo,
				};
			// This runs after the initializer, so any field the helper sets overrides the values
			// assigned above; the treatment mapping calls it first instead.
			Helper.DataParsingHelper.ParseCommonApiModel(model, responseData);
			return model;
		}
	}
}
