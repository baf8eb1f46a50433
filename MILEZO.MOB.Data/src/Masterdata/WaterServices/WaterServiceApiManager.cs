/*
 * Syncs the water services of one farm from the remote API into the local database. GetUpdatedData
 * hands the shared base routine four things: a parameter carrying the farm id, the ToModel
 * converter, a fetch that calls the API with the caller's cancellation token, and a callback that
 * applies the result. ToModel and ToApiModel delegate to the extension mappings for this type.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.WaterServices;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Masterdata.WaterServices
{
    public class WaterServiceApiManager 
        : BaseResourceApiManager<WaterService, WaterServiceResponseData, WaterServiceRequestData, GetFarmObjsParam>
    {
        public WaterServiceApiManager(WaterServiceApi api,
            WaterServiceManager modelManager, 
            IDatabaseService dbService, 
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/waterservices")
        {
        }


        #region Overrides of BaseResourceApiManager<WaterService,WaterServiceResponseData,WaterServiceRequestData,GetFarmObjsParam>

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam { FarmId = farmId };
            return GetUpdatedDataAction(ResourceId, farmId, param,
                ToModel, (config, tempParam) => mApi.Get(tempParam, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    //Databse Actions
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    // Deletions are applied before updates, and both use the same writable
                    // database unit supplied by the base routine.
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        #endregion

        #region Overrides of BaseResourceApiManager<WaterService,WaterServiceResponseData,WaterServiceRequestData,GetFarmObjsParam>

        protected override WaterService ToModel(WaterServiceResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override WaterServiceRequestData ToApiModel(WaterService model)
        {
            return model.ToApiModel();
        }
        #endregion
    }
}
