/*
 * Syncs broiler Campylobacter records between the server API and the local database by plugging
 * its own API client, model manager and converters into the shared resource manager base.
 * GetUpdatedData builds a farm query and hands the shared pull routine three things: how to call
 * the API, how to turn each response item into a local model, and what to do with the deleted and
 * updated records. ToModel and ToApiModel forward to the extension methods, so field mapping
 * changes belong there.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters
{
    /// <summary>
    /// Manage CRUD APIs of the model with API. Also manage CRUD local data of the models
    /// </summary>
    public class ChickenBroilerCampylobacterApiManager : BaseResourceApiManager<ChickenBroilerCampylobacter,
        ChickenBroilerCampylobacterResponseData, ChickenBroilerCampylobacterRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {

        /// <summary>
        /// The "broiler/campylobacters" string passed to the base is the resource key for this
        /// record type in the shared sync routine.
        /// </summary>
        public ChickenBroilerCampylobacterApiManager(
            ChickenBroilerCampylobacterApi api,
            ChickenBroilerCampylobacterManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/campylobacters")
        {
        }


        /// <summary>
        /// Pulls changed records for one farm; farmId goes both to the base routine and into the
        /// query parameter sent to the API.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };

            // The API lambda captures ct, so cancelling the token reaches the HTTP call made for
            // each request the base routine issues.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                                        (config, param) => mApi.Get(param, config, ct),
                                        null,
                                        (List<ChickenBroilerCampylobacter> deletedModels, List<ChickenBroilerCampylobacter> updatedModels,
                                         DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<ChickenBroilerCampylobacterResponseData>> apiResult) =>
                                        {
                                            // Deletes run before updates, and both use the same
                                            // writable unit of work, so they are saved or dropped
                                            // together.
                                            mModelManager.DeleteLocalData(writableDb, deletedModels);
                                            mModelManager.UpdateLocalData(writableDb, updatedModels);
                                        }
                                       );
        }

        protected override ChickenBroilerCampylobacter ToModel(ChickenBroilerCampylobacterResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ChickenBroilerCampylobacterRequestData ToApiModel(ChickenBroilerCampylobacter model)
        {
            return model.ToApiModel();
        }

    }
}
