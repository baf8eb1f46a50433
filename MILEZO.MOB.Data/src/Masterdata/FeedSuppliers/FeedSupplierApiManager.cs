/*
 * Synchronises feed suppliers between the server API and the local database under the
 * feedsuppliers resource. Records are converted in both directions by the request and response
 * extension mappers.
 */
using MILEZO.MOB.Api.Masterdata.FeedSuppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public class FeedSupplierApiManager :
        BaseResourceApiManager<FeedSupplier, FeedSupplierResponseData, FeedSupplierRequestData, GetFarmObjsParam>
    {
        public FeedSupplierApiManager(FeedSupplierApi api, FeedSupplierManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService,
            appSettings, dataChangedNotifier, "masterdata/feedsuppliers")
        {
        }

        /// <summary>
        /// Fetches changed suppliers for one farm. The shared update action calls the API with the
        /// farm parameter, the request config and this cancellation token, and maps each response
        /// through ToModel. It then passes the deleted and updated models to the callback, which
        /// writes them to the local store.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
          var apiParamObsFarmObjs = new GetObsFarmObjsParam();
          apiParamObsFarmObjs.FarmId = farmId;
          return GetUpdatedDataAction(ResourceId, farmId, apiParamObsFarmObjs, ToModel,
            (config, param) => mApi.Get(param, config, ct), null,
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
              // Deletions are applied before updates, both on the same writable unit of work given
              // by the update action.
              mModelManager.DeleteLocalData(writableDb, deletedModels);
              mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        /// <summary>
        /// The override hooks are how the base manager reaches the extension mappers in this
        /// folder.
        /// </summary>
        protected override FeedSupplier ToModel(FeedSupplierResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override FeedSupplierRequestData ToApiModel(FeedSupplier model)
        {
            return model.ToApiModel();
        }
    }
}
