/*
 * Syncs broiler house-empty records between the server API and the local database through the
 * shared resource manager base. GetUpdatedData sends a farm query and hands the base routine three
 * things: how to call the API, how to convert each response item, and how to apply deleted and
 * updated records to local storage. ToModel and ToApiModel forward to the extension methods that
 * hold the actual field mapping.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty
{
    /// <summary>
    /// Manage CRUD APIs of the model with API. Also manage CRUD local data of the models
    /// </summary>
    public class ChickenBroilerHouseEmptyApiManager : BaseResourceApiManager<ChickenBroilerHouseEmpty,
        ChickenBroilerHouseEmptyResponseData, ChickenBroilerHouseEmptyRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// "broiler/houseempties" is the resource key the base uses for this type; it matches the
        /// ResourceType the model manager sets.
        /// </summary>
        public ChickenBroilerHouseEmptyApiManager(
            ChickenBroilerHouseEmptyApi api,
            ChickenBroilerHouseEmptyManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier
            )
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/houseempties")
        {
        }

        /// <summary>
        /// Fetches changed house-empty records for one farm; the farm id is passed to the base and
        /// also set in the API query.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };

            // ct is captured inside the API lambda, so cancellation reaches the HTTP request
            // rather than only this method.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                                        (config, param) => mApi.Get(param, config, ct),
                                        null,
                                        (List<ChickenBroilerHouseEmpty> deletedModels, List<ChickenBroilerHouseEmpty> updatedModels,
                                         DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<ChickenBroilerHouseEmptyResponseData>> apiResult) =>
                                        {
                                            // Deletes are applied before updates, inside the one
                                            // writable unit of work the base routine supplies.
                                            mModelManager.DeleteLocalData(writableDb, deletedModels);
                                            mModelManager.UpdateLocalData(writableDb, updatedModels);
                                        }
                                       );
        }

        protected override ChickenBroilerHouseEmpty ToModel(ChickenBroilerHouseEmptyResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ChickenBroilerHouseEmptyRequestData ToApiModel(ChickenBroilerHouseEmpty model)
        {
            return model.ToApiModel();
        }
    }
}
