/*
 * Pulls temperature records for one farm from the "locations/temperatures" resource and writes
 * them into the local database. GetUpdatedData builds a filter that holds only the farm and passes
 * it to the shared base action. It also passes a fetch delegate, the response-to-model converter,
 * and a handler that applies the retrieved deletions and updates through the model manager. The
 * ToModel and ToApiModel overrides only forward to the extension methods, so all field mapping is
 * done there.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;

using MOB.Common.Http;
using MOB.Common.DB;

using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Api.Productions;

using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures
{
    public class LocationTemperatureApiManager :
        BaseResourceApiManager<
            LocationTemperature,
            LocationTemperatureResponseData,
            LocationTemperatureRequestData,
            DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LocationTemperatureApiManager(
            LocationTemperatureApi api,
            LocationTemperatureManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier
            ) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "locations/temperatures")
        {
        }

        //
        // --- METHODS (PUBLIC) ------------------------------------
        //
        #region Data pulling methods
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is set, so the request filters by farm alone.
            var filterParam = new DailyInputGetObjsParam()
            {
                FarmId = farmId
            };

            // Receives the deleted and updated models along with the writable unit of work; both
            // writes go through that same unit of work, with deletions applied first.
            Action<List<LocationTemperature>, List<LocationTemperature>, DatabaseUnitOfWork, ApiEventArgs<ResponseDataContainer<LocationTemperatureResponseData>>> handleRetreievedModelFunc =
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            };

            // The fetch lambda captures ct, so cancelling the caller's token reaches the API call;
            // the base action supplies the config and the filter.
            return this.GetUpdatedDataAction(
                ResourceId,
                farmId,
                filterParam,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                handleRetreievedModelFunc
            );
        }
        #endregion

        //
        // --- METHODS (PROTECTED) ---------------------------------
        //

        protected override LocationTemperature ToModel(LocationTemperatureResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LocationTemperatureRequestData ToApiModel(LocationTemperature model)
        {
            return model.ToApiModel();
        }
    }
}
