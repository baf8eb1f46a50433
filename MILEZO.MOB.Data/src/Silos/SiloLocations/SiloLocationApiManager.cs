/*
 * Fetches a farm's silo-location records from the remote API and mirrors them into the local
 * database. The generic resource base class is set up with the resource name "silolocations".
 * GetUpdatedData builds the farm parameter and hands the base two delegates: one performs the API
 * call and one stores the result. The two conversion overrides map response data to SiloLocation
 * models and models back to request data.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Silo.SiloLocations;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Silos.SiloLocations
{
    public class SiloLocationApiManager : BaseResourceApiManager<SiloLocation, SiloLocationResponseData, 
        SiloLocationRequestData, GetFarmObjsParam>
    {
        public SiloLocationApiManager(SiloLocationApi api,
            SiloLocationManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier,
                  "silolocations")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            GetFarmObjsParam farmObjsParam = new GetFarmObjsParam();
            farmObjsParam.FarmId = farmId;
            // The fetch delegate captures ct, so the API call made here can be cancelled. The
            // storing delegate receives the deleted and updated models together with the writable
            // unit of work.
            return GetUpdatedDataAction(ResourceId, farmId, farmObjsParam, ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deleted models are removed before updated ones are written, and both steps
                    // use the same writable unit of work.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }
        
        protected override SiloLocation ToModel(SiloLocationResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override SiloLocationRequestData ToApiModel(SiloLocation model)
        {
            return model.ToApiModel();
        }
    }
}
