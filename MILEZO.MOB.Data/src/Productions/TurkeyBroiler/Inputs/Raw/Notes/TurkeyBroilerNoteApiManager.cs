/*
 * Synchronises turkey broiler notes for one farm by giving the base API manager a fetch step and a
 * store step. GetUpdatedData builds a query filtered by farm. The base calls the notes API through
 * that query and hands back the deleted and updated models to write locally. ToModel and
 * ToApiModel forward to the extension mappers, so the base can convert in both directions.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public class TurkeyBroilerNoteApiManager : BaseResourceApiManager<TurkeyBroilerNote, TurkeyBroilerNoteResponseData, TurkeyBroilerNoteRequestData, DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerNoteApiManager(TurkeyBroilerNoteApi api, TurkeyBroilerNoteManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings,IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/notes")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new DailyInputGetObjsParam
            {
                FarmId = farmId,
            };

            // The base supplies the request config to the fetch lambda, and the caller's token is
            // captured here so cancellation reaches the API call.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, getObjsParam) =>
            {
                return mApi.Get(getObjsParam, config, ct);
            }, null,
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Deletes are applied before updates, and both use the writable database handle
                // that the base passes in.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override TurkeyBroilerNote ToModel(TurkeyBroilerNoteResponseData responseData)
        {
            return responseData.ToModel();
        }
        protected override TurkeyBroilerNoteRequestData ToApiModel(TurkeyBroilerNote model)
        {
            return model.ToApiModel();
        }
    }
}
