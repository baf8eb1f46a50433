/*
 * Connects the oils API to the local oil store. The base class handles resource sync, and this
 * class adds a download of one farm's oils and the conversions between local Oil models and the
 * API's request and response data.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Oils;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.Api;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Masterdata.Oils
{
    public class OilApiManager : BaseResourceApiManager<Oil, OilResponseData, OilRequestData, GetFarmObjsParam>
    {
        public OilApiManager(OilApi api, OilManager modelManager, IDatabaseService dbService, 
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/oils")
        {
           
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            GetObsFarmObjsParam param = new GetObsFarmObjsParam();
            param.FarmId = farmId;

            // Fetches one farm's changes through mApi.Get with the caller's cancellation token.
            // The results are converted with ToModel and handed, with a writable database, to the
            // callback below.
            return this.GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, c)=>mApi.Get(c, config, ct),
                null, (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, both through the same writable
                    // database unit.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Oil ToModel(OilResponseData responseData)
        {
            return responseData.ToModel();
        }
        protected override OilRequestData ToApiModel(Oil model)
        {
            return model.ToApiModel();
        }
    }
}
