/*
 * Builds a local silo disinfection from an API response. A helper first copies the fields common
 * to all API models. Id, FarmId and the three reference ids are then written as strings via
 * ToString, and the remaining fields are copied unchanged.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using Api = MILEZO.MOB.Api.Silo.Activities.Disinfections;
using SiloActivitiesApi = MILEZO.MOB.Api.Silo.Activities;


namespace MILEZO.MOB.Data.Silos.Activities.Disinfections
{
    public static class SiloDisinfectionResponseDataExtensions
    {
        public static SiloDisinfection ToModel(this SiloDisinfectionResponseData responseData)
        {
            var model = new SiloDisinfection();
			DataParsingHelper.ParseCommonApiModel(model, responseData);

			// These assignments come after the helper call, so they override anything the helper
			// set on the same fields.
			model.Id = responseData.Id.ToString();
			model.SiloId = responseData.SiloId.ToString();
			model.FarmId = responseData.FarmId.ToString();
			model.DisinfectantId = responseData.DisinfectantId.ToString();
			model.Description = responseData.Description;
			model.Dosage = responseData.Dosage;
			model.Method = responseData.Method;
			model.ServiceProviderId = responseData.ServiceProviderId.ToString();
			model.ServiceNo = responseData.ServiceNo;
			model.ActivityTick = responseData.ActivityTick;
			return model;
        }
    }
}
