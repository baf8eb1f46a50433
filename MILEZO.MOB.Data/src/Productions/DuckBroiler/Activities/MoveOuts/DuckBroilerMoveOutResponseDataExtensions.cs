/*
 * Maps a server move-out response to a local DuckBroilerMoveOut. Guid ids are stored as strings.
 * The activity, loading and feeding-line-empty ticks, the animal count, and the receipt and
 * service numbers are copied directly. SourceType becomes a nullable int. Finally the shared
 * parser fills the fields common to all API models.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts
{
    public static class DuckBroilerMoveOutResponseDataExtensions
    {
        public static DuckBroilerMoveOut ToModel(this DuckBroilerMoveOutResponseData responseData)
        {
            // AnimalCatcherId uses the NullableGuidToString helper, while the location, farm and
            // move-in ids are converted with a plain ToString.
            var model = new DuckBroilerMoveOut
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

                SourceType = (int?)responseData.SourceType
            };

            // Called last, after all move-out specific fields are set on the new model.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            return model;
        }
    }
}
