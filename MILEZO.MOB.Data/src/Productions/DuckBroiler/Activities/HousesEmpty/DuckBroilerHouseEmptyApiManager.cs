/*
 * Syncs duck broiler house-empty records for one farm under the resource path duck/houseempties,
 * the same string the model manager uses as its ResourceType. GetUpdatedData gives the base a
 * request for the farm, a fetch that calls the API, and a callback that applies the result to the
 * local database. The two overrides convert between server and local shapes through the extension
 * methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty
{
    public class DuckBroilerHouseEmptyApiManager : BaseResourceApiManager<DuckBroilerHouseEmpty, DuckBroilerHouseEmptyResponseData, DuckBroilerHouseEmptyRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        #region Constructors

        public DuckBroilerHouseEmptyApiManager(DuckBroilerHouseEmptyApi api, DuckBroilerHouseEmptyManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/houseempties")
        { }

        #endregion

        #region Methods

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam() { FarmId = farmId };
            // The fetch passes the caller's cancellation token on to the API call. The callback
            // removes deleted records before writing updated ones, both on the same writable
            // database.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, param) => mApi.Get(param, config, ct), null, (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override DuckBroilerHouseEmpty ToModel(DuckBroilerHouseEmptyResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override DuckBroilerHouseEmptyRequestData ToApiModel(DuckBroilerHouseEmpty model)
        {
            return model.ToApiModel();
        }

        #endregion
    }
}
