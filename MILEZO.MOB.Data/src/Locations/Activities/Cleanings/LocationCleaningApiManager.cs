/*
 * Links the location cleaning API to the local database. GetUpdatedData fetches changed cleanings
 * for one farm through the base class's update routine. It also supplies a save callback that
 * removes deleted records and writes updated ones through the model manager. ToModel and
 * ToApiModel pass the conversion work to the response and request extension methods.
 */
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Api.Location.Activities.Cleanings;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using System.Threading;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings
{
    public class LocationCleaningApiManager : BaseResourceApiManager<LocationCleaning, LocationCleaningResponseData, LocationCleaningRequestData, GetLocationObjsParam>
    {
        public LocationCleaningApiManager(LocationCleaningApi api, LocationCleaningManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "locations/cleanings") { }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query parameter carries only the farm id, and farmId is also passed to the base
            // routine as a separate argument.
            var param = new GetLocationObjsParam();
            param.FarmId = farmId;
            // The fetch lambda captures ct, so cancelling it reaches the API call. The null
            // argument leaves that optional hook of the base routine unset.
            return GetUpdatedDataAction(ResourceId, farmId, param,
                ToModel, (config, getLocationObjsParam) => mApi.Get(getLocationObjsParam, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are written before updates, and both use the same writable unit of
                    // work that the base routine passes in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LocationCleaning ToModel(LocationCleaningResponseData responseData)
        {
            return responseData.ToModel();
        }
        protected override LocationCleaningRequestData ToApiModel(LocationCleaning model)
        {
            return model.ToApiModel();
        }
    }
}
