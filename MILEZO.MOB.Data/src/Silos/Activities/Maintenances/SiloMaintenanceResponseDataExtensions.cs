/*
 * Builds a local maintenance row from an API response, mirroring the request extension field for
 * field.
 */
namespace MILEZO.MOB.Data.Silos.Activities.Maintenances
{
    using MILEZO.MOB.Api.Silo.Activities.Maintenances;
    using MILEZO.MOB.Data.Helper;

    public static class SiloMaintenanceResponseDataExtensions
    {
        public static SiloMaintenance ToModel(this SiloMaintenanceResponseData responseData)
        {
            var model = new SiloMaintenance();

            // Called first so the explicit assignments below, including Id and FarmId, win over
            // any value it set for the same fields.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.SiloId = responseData.SiloId.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Description = responseData.Description;
            model.ServiceProviderId = responseData.ServiceProviderId.ToString();
            model.ServiceNo = responseData.ServiceNo;
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
