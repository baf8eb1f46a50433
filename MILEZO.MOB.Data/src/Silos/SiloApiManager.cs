/*
 * Syncs silos between the server API and the local database for one farm. The constructor binds
 * the silo API and the model manager to the base under the resource id "silos". GetUpdatedData
 * fetches a farm's silos through the base update flow, converts each response with ToModel and
 * writes the result through the model manager.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Silos
{
    public class SiloApiManager : BaseResourceApiManager<
        Silo,
        SiloResponseData,
        SiloRequestData,
        GetFarmObjsParam>
    {
        public SiloApiManager(
            SiloApi api,
            SiloManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(
                api,
                modelManager,
                dbService,
                appSettings,
                dataChangedNotifier,
                "silos")
        {
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var getParam = new GetFarmObjsParam();
            getParam.FarmId = farmId;
            // The fetch lambda captures ct so the API call can be cancelled; the base supplies
            // config and the farm parameter when it invokes it.
            return await GetUpdatedDataAction(
                ResourceId,
                farmId,
                getParam,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deleted silos are removed before updated ones are written, and both steps
                    // use the writable database handle the base passes in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Silo ToModel(SiloResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override SiloRequestData ToApiModel(Silo model)
        {
            return model.ToApiModel();
        }
    }
}
