/*
 * Defines the turkey broiler litter-quality record and the manager that syncs it with the server
 * for one farm. GetUpdatedData pulls changed records through the base class's
 * GetUpdatedDataAction, which converts each response with ToModel. It then writes deletions and
 * updates into the local database through the model manager. ToApiModel supplies the reverse
 * conversion for outgoing requests.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities
{
    public class TurkeyBroilerLitterQuality : BaseFarmModel, ILitterQuality
    {
        public string LocationId { get; set; }
        /// <summary>
        /// Tick and amount are nullable, so a record can exist without an activity time or a
        /// measured amount.
        /// </summary>
        public long? ActivityTick { get; set; }
        public decimal? Amount { get; set; }
    }

    public class TurkeyBroilerLitterQualityApiManager : BaseResourceApiManager<TurkeyBroilerLitterQuality,
        TurkeyBroilerLitterQualityResponseData, TurkeyBroilerLitterQualityRequestData, Api.Param.GetObsFarmObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerLitterQualityApiManager(
            TurkeyBroilerLitterQualityApi api, TurkeyBroilerLitterQualityManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier
        ) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/maintainlitterqualities")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The request is scoped only by farm id, and the same id is also passed separately as
            // the farm argument below.
            var param = new Api.Param.GetObsFarmObjsParam { FarmId = farmId };

            return GetUpdatedDataAction(
                ResourceId, farmId, param, ToModel,
                (config, p) => mApi.Get(p, config, ct),
               null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deleted models are removed before updated ones are written, both on the same
                    // writable unit of work supplied by the base.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }

        protected override TurkeyBroilerLitterQuality ToModel(TurkeyBroilerLitterQualityResponseData responseData)
        {
            return TurkeyBroilerLitterQualityApiModelExtensions.ToModel(responseData);
        }

        protected override TurkeyBroilerLitterQualityRequestData ToApiModel(TurkeyBroilerLitterQuality model)
        {
            return TurkeyBroilerLitterQualityRequestDataExtensions.ToApiModel(model);
        }
    }
}
