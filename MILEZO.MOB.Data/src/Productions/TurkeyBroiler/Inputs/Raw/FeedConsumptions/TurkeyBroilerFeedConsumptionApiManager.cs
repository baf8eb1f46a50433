/*
 * Syncs turkey feed consumption records between the server and the local database for one farm.
 * GetUpdatedData gives the shared GetUpdatedDataAction three things: a fetch delegate, the ToModel
 * converter and a callback that applies the result locally. ToApiModel converts a local record
 * into request data. Both converters delegate to the TurkeyBroilerFeedConsumption extension
 * methods.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public class TurkeyBroilerFeedConsumptionApiManager : BaseResourceApiManager<
        TurkeyBroilerFeedConsumption,
        TurkeyBroilerFeedConsumptionResponseData,
        TurkeyBroilerFeedConsumptionRequestData,
        DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// The resource string passed to the base is the same one
        /// TurkeyBroilerFeedConsumptionManager sets as its ResourceType.
        /// </summary>
        public TurkeyBroilerFeedConsumptionApiManager(TurkeyBroilerFeedConsumptionApi api,
            TurkeyBroilerFeedConsumptionManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api,
                modelManager,
                dbService,
                appSettings,
                dataChangedNotifier,
                "turkey/feedconsumptions")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query names only the farm. The fetch lambda captures the cancellation token so
            // the API call can be cancelled.
            var param = new DailyInputGetObjsParam { FarmId = farmId };

            //Call general GetUpdatedData function
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, parameter) => mApi.Get(parameter, config, ct),
                null, (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deleted records are removed before updated ones are written, both through
                    // the writable database unit the base action supplies.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Delegates to the response extension, which builds a fresh local record.
        /// </summary>
        protected override TurkeyBroilerFeedConsumption ToModel(TurkeyBroilerFeedConsumptionResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override TurkeyBroilerFeedConsumptionRequestData ToApiModel(TurkeyBroilerFeedConsumption model)
        {
            return model.ToApiModel();
        }
    }
}
