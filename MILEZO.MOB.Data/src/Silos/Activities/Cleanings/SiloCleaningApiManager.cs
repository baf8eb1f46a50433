/*
 * Pulls a farm's silo cleaning records from the server into the local database, and converts
 * between the local model and the API request and response types. GetUpdatedData builds a
 * farm-scoped query parameter and gives the base class two delegates: one that performs the HTTP
 * fetch, and one that writes the resulting deleted and updated records through an open writable
 * unit of work. Conversion in both directions is handed to the extension methods in the request
 * and response extension classes.
 */
using System.Collections.Generic;
using MobApi = MILEZO.MOB.Api;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api.Silo.Activities;
using System.Threading.Tasks;
using System.Threading;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings
{
    public class SiloCleaningApiManager : BaseResourceApiManager<SiloCleaning, SiloCleaningResponseData, SiloCleaningRequestData, SiloActivityGetObjsParam>
    {
        /// <summary>
        /// The resource id given to the base, "silos/cleanings", equals the ResourceType set by
        /// SiloCleaningManager.
        /// </summary>
        public SiloCleaningApiManager(SiloCleaningApi api, SiloCleaningManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "silos/cleanings") { }

        #region API call methods
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var objsParam = new SiloActivityGetObjsParam() { FarmId = farmId };

            // The lambda captures the cancellation token, so cancelling the caller's token reaches
            // the HTTP call made by mApi.Get.
            return GetUpdatedDataAction(ResourceId, farmId, objsParam, ToModel, (HttpConfig config, SiloActivityGetObjsParam param) => mApi.Get(param, config, ct), null,
                delegate (List<SiloCleaning> deletedModels, List<SiloCleaning> updatedModels, DatabaseUnitOfWork writableDb, MobApi.ApiEventArgs<MobApi.Data.ResponseDataContainer<SiloCleaningResponseData>> apiResult) {
                    // Deletions are applied before updates, and both use the same writable unit of
                    // work supplied by the base.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }
        #endregion API call methods

        #region Parse methods
        protected override SiloCleaning ToModel(SiloCleaningResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override SiloCleaningRequestData ToApiModel(SiloCleaning model)
        {
            return model.ToApiModel();
        }
        #endregion Parse methods

    }
}
