/*
 * Pulls supplier changes for one farm from the API and applies them to the local database through
 * SupplierManager. GetUpdatedData hands the base GetUpdatedDataAction a request builder, the
 * response converter and an after-write step, and the base decides which returned models count as
 * deleted or updated. ToModel and ToApiModel are the hooks the base calls to convert between API
 * data and the local Supplier model in each direction.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Suppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Masterdata.Suppliers
{
    public class SupplierApiManager : BaseResourceApiManager<Supplier, SupplierResponseData, SupplierRequestData, GetFarmObjsParam>
    {
        public SupplierApiManager(SupplierApi api, SupplierManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, SupplierManager.RESOURCE_ID)
        {
        }

        /// <summary>
        /// The cancellation token reaches only the HTTP call inside the fetch delegate; the base
        /// supplies the request config and the search parameters built here.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var searchParams = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };
            // The after-database step runs with the base's writable unit, so deletes and updates
            // land in the same write.
            return GetUpdatedDataAction(ResourceId, farmId, searchParams, ToModel,
                (config, param) => mApi.Get(param, config, ct), 
                beforeDbAction: null,
                afterDbAction: (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // delete local first otherwise if update and delete the same data in 1 response, local update can cause it to un-delete
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Called by the base on each response item; the mapping lives in
        /// SupplierResponseDataExtensions.
        /// </summary>
        protected override Supplier ToModel(SupplierResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Used by the base when sending local changes, through SupplierRequestDataExtensions.
        /// </summary>
        protected override SupplierRequestData ToApiModel(Supplier model)
        {
            return model.ToApiModel();
        }
    }
}
