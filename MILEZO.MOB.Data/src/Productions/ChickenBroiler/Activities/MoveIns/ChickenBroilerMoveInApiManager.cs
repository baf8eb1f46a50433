/*
 * Syncs broiler move-in records between the server API and the local database through the shared
 * resource manager base. GetUpdatedData builds the farm query and gives the base routine an API
 * call, a response-to-model converter, and a handler that removes deleted records and saves
 * updated ones. ToModel and ToApiModel only forward to the extension classes that hold the field
 * mapping.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns
{
    /// <summary>
    /// Manage CRUD APIs of the model with API. Also manage CRUD local data of the models
    /// </summary>
    public class ChickenBroilerMoveInApiManager : BaseResourceApiManager<ChickenBroilerMoveIn,
        ChickenBroilerMoveInResponseData, ChickenBroilerMoveInRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// "broiler/moveins" is the base's resource key for this type and matches the ResourceType
        /// set in ChickenBroilerMoveInManager.
        /// </summary>
        public ChickenBroilerMoveInApiManager(
            ChickenBroilerMoveInApi api,
            ChickenBroilerMoveInManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/moveins")
        {
        }

        /// <summary>
        /// Fetches changed move-ins for one farm; the farm id is passed to the base routine and
        /// also set in the query.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };

            // ct is captured by the API lambda, so cancellation reaches the HTTP call.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                                        (config, param) => mApi.Get(param, config, ct),
                                        null,
                                        (List<ChickenBroilerMoveIn> deletedModels, List<ChickenBroilerMoveIn> updatedModels,
                                         DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<ChickenBroilerMoveInResponseData>> apiResult) =>
                                        {
                                            // Deletes run before updates and share one writable
                                            // unit of work.
                                            mModelManager.DeleteLocalData(writableDb, deletedModels);
                                            mModelManager.UpdateLocalData(writableDb, updatedModels);
                                        }
                                       );
        }

        protected override ChickenBroilerMoveIn ToModel(ChickenBroilerMoveInResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ChickenBroilerMoveInRequestData ToApiModel(ChickenBroilerMoveIn model)
        {
            return model.ToApiModel();
        }
    }
}
