using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using MOB.Common;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using System.Net.Http;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Silos;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {
    /// <summary>
    /// this class class is responsible for getting the silo feed delivery activity changes  
    /// </summary>
    public class SiloFeedDeliveryActivitySyncChangesController : BaseResourceSyncChangesController<SiloFeedDelivery, SiloFeedDeliveryResponseData, SiloFeedDeliveryRequestData, SiloActivityGetObjsParam> {
        /// <summary>
        /// This is needed because a synced delivery changes the state of its parent silo, and that
        /// silo must be recomputed locally.
        /// </summary>
        private readonly SiloManager mSiloManager;

        public SiloFeedDeliveryActivitySyncChangesController(SiloFeedDeliveryManager modelManager, SiloFeedDeliveryApiManager apiManager, SiloManager siloManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
            mSiloManager = siloManager;
        }

        /// <summary>
        /// Server changes come straight from the delivery API manager. The cast depends on the
        /// constructor having stored a SiloFeedDeliveryApiManager.
        /// </summary>
        public override async System.Threading.Tasks.Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // use the standard SyncChangesFromServer() 
            return await (mApiManager as SiloFeedDeliveryApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }

        /// <summary>
        /// update the silo data to reflect the changes in the silo feed order
        /// </summary>
        /// <param name="writableDb"></param>
        /// <param name="changesInfo"></param>
        /// <param name="changeList"></param>
        public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList) {
            // Base handling runs first, so the delivery row is already written in writableDb when
            // the silo is recomputed from it.
            base.PostSyncChangesAction(writableDb, changesInfo, changeList);

            // only update for confirmed orders, pending orders doesn't affect the filllevel yet
            if (changesInfo.Status == 3) {
                // Only changes with Status 3 rebuild the model and update the silo. Every other
                // status leaves the silo's local data as it is.
                SiloFeedDelivery siloFeedDelivery = mModelManager.PopulateModelFromChanges(changesInfo, changeList);

                // update the silo modeldata to reflect this activity data 
                mSiloManager.UpdateLocalData(writableDb, siloFeedDelivery.SiloId);
            }
        }
    }
}
