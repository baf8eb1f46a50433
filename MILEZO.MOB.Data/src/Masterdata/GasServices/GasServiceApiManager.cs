/*
 * Connects the gas-service API to local storage under the resource id masterdata/gasservices.
 * GetUpdatedData hands a farm filter, the ToModel converter and an API fetch to the base class's
 * update routine, then writes the resulting deletions and updates through the model manager.
 * ToModel and ToApiModel only forward to extension methods that map fields between API and data
 * models.
 */
using MILEZO.MOB.Api.Masterdata.GasServices;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Masterdata.GasServices
{
    public class GasServiceApiManager : BaseResourceApiManager<
        GasService,
        GasServiceResponseData,
        GasServiceRequestData,
        GetFarmObjsParam>
    {
        public GasServiceApiManager(GasServiceApi api,
            GasServiceManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/gasservices")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The request parameter carries only the farm id; the cancellation token reaches the
            // API call through the fetch lambda.
            GetObsFarmObjsParam param = new GetObsFarmObjsParam();
            param.FarmId = farmId;
            return GetUpdatedDataAction(ResourceId,
                farmId,
                param,
                ToModel,
                (config, param1) => mApi.Get(param1, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult1) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        #region Convert to
        protected override GasService ToModel(GasServiceResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override GasServiceRequestData ToApiModel(GasService model)
        {
            return model.ToApiModel();
        }
        #endregion Convert to

    }
}
