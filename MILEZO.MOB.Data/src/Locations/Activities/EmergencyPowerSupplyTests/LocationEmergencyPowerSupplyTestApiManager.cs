/*
 * Syncs emergency power supply test records between the server API and the local database.
 * GetUpdatedData fetches the records of one farm through the shared base routine and converts each
 * response item with ToModel. It then hands the deleted and updated sets to the model manager
 * inside the writable unit of work. ToModel and ToApiModel only delegate to the extension methods
 * that map between the local model and the API request and response types.
 */
using MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Http;
using ApplicationSettings = MILEZO.MOB.Data.Settings.ApplicationSettings;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests
{
    public class LocationEmergencyPowerSupplyTestApiManager : BaseResourceApiManager<
        LocationEmergencyPowerSupplyTest,
        LocationEmergencyPowerSupplyTestResponseData,
        LocationEmergencyPowerSupplyTestRequestData,
        GetLocationObjsParam>
    {
        /// <summary>
        /// The resource string given to the base is the same one the model manager sets as its
        /// ResourceType.
        /// </summary>
        public LocationEmergencyPowerSupplyTestApiManager(
            LocationEmergencyPowerSupplyTestApi api,
            LocationEmergencyPowerSupplyTestManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "locations/emergencypowersupplytest")
        {

        }

        /// <summary>
        /// The farm id is passed both as its own argument and inside the request parameter.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetLocationObjsParam();
            param.FarmId = farmId;
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, p) => mApi.Get(p, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are written before updates, and both use the writable unit of work
                    // the base routine supplies.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LocationEmergencyPowerSupplyTest ToModel(LocationEmergencyPowerSupplyTestResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LocationEmergencyPowerSupplyTestRequestData ToApiModel(LocationEmergencyPowerSupplyTest model)
        {
            return model.ToApiModel();
        }
    }
}
