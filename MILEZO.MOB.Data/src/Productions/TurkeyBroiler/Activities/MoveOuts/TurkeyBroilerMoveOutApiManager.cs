/*
 * Syncs turkey move-out records for one farm between the server API and the local database. The
 * constructor hands the API client, the model manager and the "turkey/moveouts" resource id to the
 * base manager. GetUpdatedData builds a farm-scoped query and passes the base sync routine a fetch
 * delegate, a converter and a callback that applies deletions and updates to the local store.
 * ToModel and ToApiModel convert between server payloads and local models by delegating to
 * extension classes.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;
using System.Collections.Generic;	
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveOuts;	
using MOB.Common.Http;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts
{
    /// <summary>
    /// Syncs move-outs under the "turkey/moveouts" resource.
    /// </summary>
    public class TurkeyBroilerMoveOutApiManager : 
        BaseResourceApiManager<TurkeyBroilerMoveOut, TurkeyBroilerMoveOutResponseData, TurkeyBroilerMoveOutRequestData, GetObsFarmObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerMoveOutApiManager(
            TurkeyBroilerMoveOutApi api,
            TurkeyBroilerMoveOutManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(
                api,
                modelManager,
                dbService,
                appSettings,
                dataChangedNotifier,
                "turkey/moveouts")
        {
        }

        /// <summary>
        /// The returned task comes straight from GetUpdatedDataAction; the cancellation token
        /// reaches only the API call, through the fetch lambda.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query carries only the farm id, so the fetch is scoped to a single farm.
            GetObsFarmObjsParam param = new GetObsFarmObjsParam
            {
                FarmId = farmId,
            };
            // Only the deleted and updated lists are used; the API result is ignored.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, p) => mApi.Get(p, config, ct), null, afterDbAction: (List<TurkeyBroilerMoveOut> deletedModels, List<TurkeyBroilerMoveOut> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<TurkeyBroilerMoveOutResponseData>> apiResult) =>
            {
                // Deletes come first, so a record that also appears as updated is written back.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                // Both calls write through the same writableDb unit of work that the base routine
                // supplies.
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        /// <summary>
        /// Passed to GetUpdatedDataAction as the converter that turns server records into local
        /// models.
        /// </summary>
        protected override TurkeyBroilerMoveOut ToModel(TurkeyBroilerMoveOutResponseData responseData)
        {
            return TurkeyBroilerMoveOutResponseDataExtensions.ToModel(responseData);
        }
        /// <summary>
        /// The reverse of ToModel: builds the request payload from a local model.
        /// </summary>
        protected override TurkeyBroilerMoveOutRequestData ToApiModel(TurkeyBroilerMoveOut model)
        {
            return TurkeyBroilerMoveOutRequestDataExtensions.ToApiModel(model);
        }
    }
}
