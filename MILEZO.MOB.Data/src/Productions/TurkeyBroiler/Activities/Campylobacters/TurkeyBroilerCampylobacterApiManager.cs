/*
 * Pulls campylobacter activity records for one farm from the server and applies them to the local
 * database, under the resource path turkey/campylobacters. GetUpdatedData gives the base class
 * three things: a GET request function, the ToModel converter, and a callback that removes the
 * deleted records and then writes the updated ones. ToModel and ToApiModel forward to the
 * extension classes beside this one.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters
{
    public class TurkeyBroilerCampylobacterApiManager : BaseResourceApiManager<TurkeyBroilerCampylobacter,
        TurkeyBroilerCampylobacterResponseData, TurkeyBroilerCampylobacterRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public TurkeyBroilerCampylobacterApiManager(
            TurkeyBroilerCampylobacterApi api,
            TurkeyBroilerCampylobacterManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            Integrity.IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/campylobacters")
        {
        }

        public async Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var apiParam = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };
            // Captures ct, so the GET the base class issues with its own config still honours the
            // caller's cancellation.
            Task<ApiEventArgs<ResponseDataContainer<TurkeyBroilerCampylobacterResponseData>>> req(HttpConfig config,
                GetObsFarmObjsParam param)
            {
                return this.mApi.Get(param, config, ct);
            };
            var syncResult = await this.GetUpdatedDataAction(ResourceId, farmId, apiParam, ToModel, req, null,
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                this.mModelManager.DeleteLocalData(writableDb, deletedModels);
                this.mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
            return syncResult;
        }

        protected override TurkeyBroilerCampylobacter ToModel(TurkeyBroilerCampylobacterResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override TurkeyBroilerCampylobacterRequestData ToApiModel(TurkeyBroilerCampylobacter model)
        {
            return model.ToApiModel();
        }
    }
}
