/*
 * Syncs batch reminders for one farm with the server under the resource id batchreminders.
 * GetUpdatedData hands the base class its callbacks: one converts response data to a model, one
 * fetches through the API with the farm id, and one applies the deleted and then the updated
 * models to the local database. Conversions in both directions go through the extension methods in
 * BatchReminderConverter.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api.BatchReminders;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder;

namespace MILEZO.MOB.Data.BatchReminders
{
    public class BatchReminderApiManager : BaseResourceApiManager<BatchReminder, BatchReminderResponseData, BatchReminderRequestData, GetFarmObjsParam>, IFarmSyncApiManager
    {
        public BatchReminderApiManager(BatchReminderApi api, BatchReminderManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "batchreminders")
        {

        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var reqParam = new GetFarmObjsParam() { FarmId = farmId };
            return GetUpdatedDataAction(ResourceId, farmId, reqParam,
                (responseData) => ToModel(responseData), 
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Removes deleted records first and then writes the updated ones, both through
                    // the writable database unit that the base class passes in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
                );
        }
        /// <summary>
        /// Delegates to the extension method, which also fills the common fields shared by API
        /// models.
        /// </summary>
        protected override BatchReminder ToModel(BatchReminderResponseData responseData)
        {
            return responseData.ToModel();
        }
        protected override BatchReminderRequestData ToApiModel(BatchReminder model)
        {
            return model.ToApiModel();
        }
    }
}
