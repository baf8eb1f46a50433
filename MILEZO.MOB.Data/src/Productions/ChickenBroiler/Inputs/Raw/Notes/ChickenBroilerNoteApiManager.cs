/*
 * Links the broiler note API client to the local note store for per-farm sync. GetUpdatedData
 * gives the shared base routine a farm-scoped query, a fetch delegate, ToModel as the
 * response-to-model converter and a write-back callback. The callback receives the deleted and
 * updated models and applies them to the local database through ChickenBroilerNoteManager.
 * ToApiModel supplies the reverse mapping for outgoing records. Both directions use the extension
 * methods in the note request and response data classes.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public class ChickenBroilerNoteApiManager : BaseResourceApiManager<ChickenBroilerNote, ChickenBroilerNoteResponseData, ChickenBroilerNoteRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// The resource string passed to the base, "broiler/notes", is the same value
        /// ChickenBroilerNoteManager sets as its ResourceType.
        /// </summary>
        public ChickenBroilerNoteApiManager(
            ChickenBroilerNoteApi api,
            ChickenBroilerNoteManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier
        ) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/notes")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is set, so the query is scoped to one farm and every other field of the
            // parameter keeps its default.
            var param = new DailyInputGetObjsParam()
            {
                FarmId = farmId,
            };

            // The fetch delegate captures ct, so cancelling that token reaches the API call made
            // inside the base routine.
            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                param,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, and both use the same writable
                    // database handle that the base routine passes in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
                );
        }

        #region Overrides of BaseApiManager<ChickenBroilerNote,ChickenBroilerNoteResponseData,ChickenBroilerNoteRequestData>

        protected override ChickenBroilerNote ToModel(ChickenBroilerNoteResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ChickenBroilerNoteRequestData ToApiModel(ChickenBroilerNote model)
        {
            return model.ToApiModel();
        }
        #endregion
    }
}
