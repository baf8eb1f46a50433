/*
 * Pulls feed-delivery changes for one farm from the server and writes them into the local
 * database, mapping each response to the model with ToModel and each model to a request with
 * ToApiModel. GetUpdatedData hands the base class a request for the farm, the API call and a
 * callback that runs after the fetch. That callback applies deletions and updates, then writes
 * again every local silo referenced by a changed delivery.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries
{
    public class SiloFeedDeliveryApiManager : BaseResourceApiManager<SiloFeedDelivery, SiloFeedDeliveryResponseData, SiloFeedDeliveryRequestData, SiloActivityGetObjsParam>
    {
        /// <summary>
        /// Used only inside the after-database callback, to reload and rewrite the silos touched by
        /// a sync.
        /// </summary>
        private readonly SiloManager mSiloManager;

        public SiloFeedDeliveryApiManager(SiloFeedDeliveryApi api,
            SiloFeedDeliveryManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier,
            SiloManager siloManager) : base(
            api, modelManager, dbService, appSettings, dataChangedNotifier, "silos/feeddeliveries")
        {
            mSiloManager = siloManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            return GetUpdatedDataAction<SiloActivityGetObjsParam>(ResourceId, farmId,
                reqParam: new SiloActivityGetObjsParam { FarmId = farmId },
                toModelFunc: ToModel,
                apiFunc: (config, param) => mApi.Get(param, config, ct),
                afterDbAction: (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, both on the writable unit of work that
                    // the base class passes in.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);

                    var siloIdList = new List<string>();
                    siloIdList.AddRange(deletedModels.Select(x => x.SiloId).ToList());
                    siloIdList.AddRange(updatedModels.Select(x => x.SiloId).ToList());

                    // This list holds the silos of deleted and updated deliveries alike. A silo id
                    // repeated in siloIdList still yields that silo once, and ids with no local
                    // silo are dropped.
                    var delSiloList = mSiloManager.GetAllQuery(writableDb).Where(i => siloIdList.Contains(i.Id)).ToList();
                    mSiloManager.UpdateLocalData(writableDb, delSiloList);
                });
        }

        protected override SiloFeedDelivery ToModel(SiloFeedDeliveryResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override SiloFeedDeliveryRequestData ToApiModel(SiloFeedDelivery model)
        {
            return model.ToApiModel();
        }
    }
}
