/*
 * Keeps the local copy of one farm's power failures in step with the server's
 * "farms/powerfailures" resource. GetUpdatedData builds a farm-scoped parameter and hands the base
 * class a fetch delegate and a write callback. The fetch delegate calls the api Get with the
 * caller's token. The write callback removes deleted records and writes updated ones through the
 * model manager. ToModel and ToApiModel convert between server and local shapes.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures
{
    /// <summary>
    /// Syncs power failures for one farm with the server resource "farms/powerfailures".
    /// </summary>
    public class FarmPowerFailureApiManager : BaseResourceApiManager<FarmPowerFailure, FarmPowerFailureResponseData, FarmPowerFailureRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// Forwards the api, model manager, services and resource string to the base class; no
        /// state is kept here.
        /// </summary>
        public FarmPowerFailureApiManager(FarmPowerFailureApi api, FarmPowerFailureManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "farms/powerfailures")
        {
        }

        /// <summary>
        /// Same flow as for hardware issues: farmId both fills the request parameter and is passed
        /// to GetUpdatedDataAction on its own.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam()
            {
                FarmId = farmId
            };

            // Server deletions are applied before updates, so a record both deleted and updated in
            // one batch ends up as the updated copy.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, p) => mApi.Get(p, config, ct), null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // The callback's arguments arrive from the base; this code never fetches or
                    // filters them itself.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Serves as the converter argument in GetUpdatedData, so every fetched response record
        /// passes through here.
        /// </summary>
        protected override FarmPowerFailure ToModel(FarmPowerFailureResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Converts a local power failure into its request form via the model's own ToApiModel.
        /// </summary>
        protected override FarmPowerFailureRequestData ToApiModel(FarmPowerFailure model)
        {
            return model.ToApiModel();
        }
    }
}
