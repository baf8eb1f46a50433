/*
 * Syncs grit feedings between the "turkey/gritfeedings" server resource and the local database
 * through the base resource manager. GetUpdatedData builds a farm-scoped query and hands the base
 * class its steps: map each response to a model, fetch from the API with the caller's cancellation
 * token, and, given a writable database, delete removed models before writing updated ones; the
 * third step is left null. ToModel and ToApiModel delegate to the extension mappers.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings
{
    public class TurkeyBroilerGritFeedingApiManager : BaseResourceApiManager<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingResponseData, TurkeyBroilerGritFeedingRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public TurkeyBroilerGritFeedingApiManager(TurkeyBroilerGritFeedingApi api, TurkeyBroilerGritFeedingManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/gritfeedings")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam()
            {
                FarmId = farmId,
            };

            return GetUpdatedDataAction(ResourceId, farmId, param,
                (responseData) =>
                {
                    return ToModel(responseData);
                },
                (config, param2) =>
                {
                    return mApi.Get(param2, config, ct);
                },
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Both calls share the writable database handle supplied by the base class,
                    // and deletions are applied before updates.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override TurkeyBroilerGritFeeding ToModel(TurkeyBroilerGritFeedingResponseData responseData)
        {
            // Called as a plain static method; it resolves to the same mapper that
            // responseData.ToModel() would reach.
            return TurkeyBroilerGritFeedingApiModelExtensions.ToModel(responseData);
        }

        protected override TurkeyBroilerGritFeedingRequestData ToApiModel(TurkeyBroilerGritFeeding model)
        {
            return model.ToApiModel();
        }

    }
}
