/*
 * Converts a Campylobacter API response item into the local database model.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters
{
    public static class ChickenBroilerCampylobacterResponseDataExtensions
    {
        /// <summary>
        /// Convert APIs Response data to DB model
        /// </summary>
        public static ChickenBroilerCampylobacter ToModel(this ChickenBroilerCampylobacterResponseData responseData)
        {
            var dbModel = new ChickenBroilerCampylobacter();

            // The shared helper copies the common fields first, so any field it sets that is also
            // assigned below is overwritten by the specific value.
            DataParsingHelper.ParseCommonApiModel(dbModel, responseData);

            dbModel.Id = responseData.Id.ToString();
            dbModel.LocationId = responseData.LocationId.ToString();
            dbModel.FarmId = responseData.FarmId.ToString();
            dbModel.ActivityTick = responseData.ActivityTick;
            // Veterinarian id goes through the nullable GUID helper, unlike the other ids, which
            // use plain ToString.
            dbModel.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
            dbModel.Description = responseData.Description;

            return dbModel;
        }

    }
}
