/*
 * Syncs a farm's pest-control activities from the server into the local database through the base
 * resource manager, which is set up with the resource id "locations/pestcontrols". GetUpdatedData
 * hands the base a fetch delegate, the ToModel converter and a callback that applies the result
 * locally. ToModel and ToApiModel pass straight through to the extension methods that convert
 * between response, request and local models.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Location.Activities.PestControls;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Http;
using MOB.Common.Json;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls
{
    public class LocationPestControlApiManager : BaseResourceApiManager<LocationPestControl,
        LocationPestControlResponseData, LocationPestControlRequestData, GetLocationObjsParam>
    {
        public LocationPestControlApiManager(LocationPestControlApi api, LocationPestControlManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "locations/pestcontrols")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetLocationObjsParam() { FarmId = farmId };
            // The cancellation token is captured by the fetch lambda, while the request config
            // comes from the base when it calls the lambda. The null argument leaves that callback
            // slot empty.
            return GetUpdatedDataAction(ResourceId, farmId, param,
                ToModel,
                (config, param1) => mApi.Get(param1, config, ct),
                null,
                (List<LocationPestControl> deletedModels, List<LocationPestControl> updatedModels, DatabaseUnitOfWork writableDb,
                 ApiEventArgs < ResponseDataContainer<LocationPestControlResponseData>> apiResult) =>
                {
                    // Deletions are applied before updates, and both use the writable unit of work
                    // handed to this callback.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }

        protected override LocationPestControl ToModel(LocationPestControlResponseData responseData) => responseData.ToModel();

        protected override LocationPestControlRequestData ToApiModel(LocationPestControl model) => model.ToApiModel();
    }
}
