/*
 * Synchronises turkey broiler moves for a farm between the server's "turkey/moves" resource and
 * the local database. GetUpdatedData hands the shared GetUpdatedDataAction a farm filter, the
 * response-to-model converter and a fetch delegate. Its after-database callback receives deleted
 * and updated models and applies them through the model manager inside the writable unit of work
 * it is given. The ToModel and ToApiModel overrides let the base class convert in both directions
 * through the extension methods.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Moves;

using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

using MOB.Common.Http;
using MOB.Common.DB;
using MILEZO.MOB.Api;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves
{
    public class TurkeyBroilerMoveApiManager :
        BaseResourceApiManager<TurkeyBroilerMove, TurkeyBroilerMoveResponseData, TurkeyBroilerMoveRequestData, GetObsFarmObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerMoveApiManager(
            TurkeyBroilerMoveApi api,
            TurkeyBroilerMoveManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(
                api,
                modelManager,
                dbService,
                appSettings,
                dataChangedNotifier,
                "turkey/moves")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            GetObsFarmObjsParam param = new GetObsFarmObjsParam
            {
                FarmId = farmId,
            };
            // The cancellation token is captured by the fetch lambda, so cancelling it reaches the
            // API call; in the callback, deletions are written before updates.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, p) => mApi.Get(p, config, ct), null, afterDbAction: (List<TurkeyBroilerMove> deletedModels, List<TurkeyBroilerMove> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<TurkeyBroilerMoveResponseData>> apiResult) =>
            {
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override TurkeyBroilerMove ToModel(TurkeyBroilerMoveResponseData responseData)
        {
            return TurkeyBroilerMoveResponseDataExtensions.ToModel(responseData);
        }
        protected override TurkeyBroilerMoveRequestData ToApiModel(TurkeyBroilerMove model)
        {
            return TurkeyBroilerMoveRequestDataExtensions.ToApiModel(model);
        }
    }
}
