/*
 * Builds a local silo cleaning record from an API response. The shared helper fills the common
 * fields first, and then the cleaning-specific fields are copied, with Guid ids stored in their
 * string form.
 */
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings
{
    public static class SiloCleaningResponseDataExtensions
    {
        public static SiloCleaning ToModel(this SiloCleaningResponseData responseData)
        {
            var model = new SiloCleaning();

            // Common fields
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // Additional fields
            model.Id = responseData.Id.ToString();
            model.SiloId = responseData.SiloId.ToString();
            // FarmId is assigned explicitly here. GetDataQueryBySelectedFarm and
            // DeleteAllByContext filter on it, so a record without it would not match any farm.
            model.FarmId = responseData.FarmId.ToString();
            model.CleaningSubstanceId = responseData.CleaningSubstanceId.ToString();
            model.Description = responseData.Description;
            model.Dosage = responseData.Dosage;
            model.Method = responseData.Method;
            model.ServiceProviderId = responseData.ServiceProviderId.ToString();
            model.ServiceNo = responseData.ServiceNo;
            // ActivityTick is copied as is, with no time zone conversion at this stage.
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
