/*
 * Pulls a farm's oil suppliers from the server and writes them into the local database.
 * GetUpdatedData hands the base routine a farm parameter, the response converter and a fetch
 * delegate. It also hands over a callback that applies the server's deleted and updated models
 * through the model manager. The two converter overrides forward to the extension methods, so the
 * base class can map in both directions.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Masterdata.OilSuppliers;
using MOB.Common.DB;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers
{
    /// <summary>
    /// API Manager of [OilSupplier].
    /// </summary>
    public class OilSupplierApiManager
        : BaseResourceApiManager<OilSupplier, OilSupplierResponseData, OilSupplierRequestData, GetFarmObjsParam>
    {
        public OilSupplierApiManager(OilSupplierApi api, OilSupplierManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/oilsuppliers")
        {
        }

        /// <summary>
        /// Gets the oilsupplier data of a farm from the server.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The cancellation token is captured by the fetch lambda, while the base supplies
            // config and param for each call.
            return GetUpdatedDataAction(ResourceId, farmId, new GetObsFarmObjsParam { FarmId = farmId }, ToModel, (config, param) => mApi.Get(param, config, ct),
                null, (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are written before updates, both inside the same writable unit of
                    // work the base passes in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        #region IApiModelConverter
        protected override OilSupplier ToModel(OilSupplierResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override OilSupplierRequestData ToApiModel(OilSupplier model)
        {
            return model.ToApiModel();
        }
        #endregion
    }
}
