/*
 * Syncs layer commercial notes between the server and the local database for one farm.
 * GetUpdatedData builds a farm-scoped query and hands the base class a fetch delegate, the
 * response-to-model converter and a callback that removes deleted notes and writes changed ones
 * through the same writable database handle. The two overrides only forward to the extension
 * converters, so field mapping changes belong in those files.
 */
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;

using MOB.Common.DB;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public class LayerCommercialNoteApiManager :
        BaseResourceApiManager<LayerCommercialNote, LayerCommercialNoteResponseData,
        LayerCommercialNoteRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialNoteApiManager(
            LayerCommercialNoteApi api,
            LayerCommercialNoteManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/notes")
        {
        }

        /// <summary>
        /// The cancellation token is captured only by the fetch delegate, so cancelling affects the
        /// API call and nothing else handed to the base method.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only the farm id is set on the query; other filter fields keep their defaults.
            var getObjsParam = new DailyInputGetObjsParam { FarmId = farmId };

            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                getObjsParam,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Local model changed actions are executed within the MOB transaction.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LayerCommercialNote ToModel(
            LayerCommercialNoteResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialNoteRequestData ToApiModel(LayerCommercialNote model)
        {
            return model.ToApiModel();
        }
    }
}
