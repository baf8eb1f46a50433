/*
 * Syncs farm alarms between the server and the local store: GetUpdatedData fetches one farm's
 * alarms and applies deletions and updates locally, while ToModel and ToApiModel convert between
 * API and local models.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Farms.Activities.Alarms
{
    public class FarmAlarmApiManager: BaseResourceApiManager<FarmAlarm, FarmAlarmResponseData, FarmAlarmRequestData, GetObsFarmObjsParam>
    {
        public FarmAlarmApiManager(FarmAlarmApi api, FarmAlarmManager modelManager, IDatabaseService dbService, 
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) 
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "farms/alarms")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };
            // Passes the base action the resource id, the farm id, the query param, the converter,
            // a fetch delegate that calls the API with the config the base supplies, and a
            // callback that applies the results.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, getParam) =>
            {
                return mApi.Get(getParam, config, ct);
            }, null, (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Deletions are applied before updates, inside the same writable unit of work the
                // base passes in.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override FarmAlarm ToModel(FarmAlarmResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override FarmAlarmRequestData ToApiModel(FarmAlarm model)
        {
            return model.ToApiModel();
        }
    }

    public static class FarmAlarmResponseDataExtensions
    {
        public static FarmAlarm ToModel(this FarmAlarmResponseData responseData)
        {
            var model = new FarmAlarm();
            // Common fields are parsed first; the assignments below then overwrite Id and FarmId
            // with the string forms of the response's values.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.Description = responseData.Description;
            return model;
        }
    }
}
