/*
 * Links the location disinfection API to the local database. GetUpdatedData asks the base update
 * routine for changed disinfections of one farm and then converts each response with ToModel. A
 * callback removes deleted records and stores updated ones in the writable database. ToApiModel
 * delegates to the request extension when local records are sent.
 */
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Api.Data;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using System.Threading;
using MILEZO.MOB.Api.Location.Activities.Disinfections;
namespace MILEZO.MOB.Data.Locations.Activities.Disinfections
{
    public class LocationDisinfectionApiManager : BaseResourceApiManager<LocationDisinfection, LocationDisinfectionResponseData, LocationDisinfectionRequestData, GetLocationObjsParam>
    {
        public LocationDisinfectionApiManager(LocationDisinfectionApi api, LocationDisinfectionManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "locations/disinfections") { }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The request parameter only names the farm, and farmId is passed to the base routine
            // on its own as well.
            var param = new GetLocationObjsParam();
            param.FarmId = farmId;
            // The API call runs with the configuration the base routine supplies and with the
            // caller's cancellation token. The null leaves that optional callback unset.
            return GetUpdatedDataAction(ResourceId, farmId, param,
                ToModel, (config, getLocationObjsParam) => mApi.Get(getLocationObjsParam, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deleted models are removed before updated ones are written, and both go
                    // through the same writable unit of work.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LocationDisinfection ToModel(LocationDisinfectionResponseData responseData)
        {
            return responseData.ToModel();
        }
        protected override LocationDisinfectionRequestData ToApiModel(LocationDisinfection model)
        {
            return model.ToApiModel();
        }
    }
}
