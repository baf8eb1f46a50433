/*
 * Converts a house-empty API response item into the local database model.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty
{
    public static class ChickenHouseEmptyResponseDataExtensions
    {
        /// <summary>
        /// Convert APIs Response data to DB model
        /// </summary>
        public static ChickenBroilerHouseEmpty ToModel(this ChickenBroilerHouseEmptyResponseData responseData)
        {
            var dbModel = new ChickenBroilerHouseEmpty();

            // Common fields are parsed first; the assignments below then overwrite any of those
            // fields the helper also set.
            DataParsingHelper.ParseCommonApiModel(dbModel, responseData);

            dbModel.Id = responseData.Id.ToString();
            dbModel.LocationId = responseData.LocationId.ToString();
            dbModel.FarmId = responseData.FarmId.ToString();
            dbModel.ActivityTick = responseData.ActivityTick;
            dbModel.MoveInId = responseData.MoveInId.ToString();
            // SourceType is cast to int for storage, matching the int? field on the model.
            dbModel.SourceType = (int)responseData.SourceType;

            return dbModel;
        }
    }
}
