/*
 * Builds a local broiler move-out from an API response. The GUIDs become strings and SourceType
 * becomes an int. The shared fields are then filled by ParseCommonApiModel.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts
{
	public static class ChickenBroilerMoveOutResponseDataExtensions
	{
		public static ChickenBroilerMoveOut ToModel(this ChickenBroilerMoveOutResponseData responseData)
		{
			// LocationId and MoveInId are converted with plain ToString, while AnimalCatcherId
			// goes through NullableGuidToString.
			ChickenBroilerMoveOut mobData = new ChickenBroilerMoveOut()
			{
				// parse prperties
				Id = responseData.Id.ToString(),
				LocationId = responseData.LocationId.ToString(), 
				FarmId = responseData.FarmId.ToString(),
				ActivityTick = responseData.ActivityTick,
				NumberOfAnimals = responseData.NumberOfAnimals,
				FeedingLineEmptyTick = responseData.FeedingLineEmptyTick,
				AnimalCatcherId = DataParsingHelper.NullableGuidToString(responseData.AnimalCatcherId),
				StartOfLoadingTick = responseData.StartOfLoadingTick,
				MoveInId = responseData.MoveInId.ToString(),
				ReceiptNo = responseData.ReceiptNo,
				ServiceNo = responseData.ServiceNo,
				SourceType = (int)responseData.SourceType,
			};

			// parse parent class
			DataParsingHelper.ParseCommonApiModel(mobData, responseData);
			// ParseCommonApiModel runs after the initializer, so any field it also sets replaces
			// the value assigned above.
			return mobData;
		}
	}
}
