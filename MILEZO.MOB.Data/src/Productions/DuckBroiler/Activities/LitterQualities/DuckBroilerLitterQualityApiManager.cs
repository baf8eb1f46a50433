/*
 * Syncs duck broiler litter-quality records for one farm under the resource path
 * duck/maintainlitterqualities, matching the ResourceType of DuckBroilerLitterQualityManager. It
 * follows the same flow as the house-empty sync. GetUpdatedData gives the base a farm request, a
 * fetch bound to the caller's cancellation token, and a callback that updates the local store,
 * while ToModel and ToApiModel delegate to extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Helper;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities
{
    public class DuckBroilerLitterQualityApiManager : BaseResourceApiManager<DuckBroilerLitterQuality, DuckBroilerLitterQualityResponseData, DuckBroilerLitterQualityRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        #region Constructors

        public DuckBroilerLitterQualityApiManager(DuckBroilerLitterQualityApi api, DuckBroilerLitterQualityManager modelManager,
            IDatabaseService dbService, Settings.ApplicationSettings appSettings,
            Data.Integrity.IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/maintainlitterqualities")
        { }

        #endregion

        #region Methods

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam() { FarmId = farmId };
            // The callback deletes removed records and then writes the updated ones, through the
            // writable database the base passes in.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, param) => mApi.Get(param, config, ct), null, (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override DuckBroilerLitterQuality ToModel(DuckBroilerLitterQualityResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override DuckBroilerLitterQualityRequestData ToApiModel(DuckBroilerLitterQuality model)
        {
            return model.ToApiModel();
        }

        #endregion
    }
}
