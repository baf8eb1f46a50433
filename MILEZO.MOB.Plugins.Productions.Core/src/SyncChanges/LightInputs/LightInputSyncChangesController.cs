/*
 * Syncs light input records in both directions: it pulls server changes through the light input
 * API manager and pushes locally created records back. SyncChangesToServerAction chooses a path by
 * change sub-type, and only Create builds models. SyncCreateAction rebuilds one LightInput per
 * object id from the detail changes using the model manager, stamps each model with the master
 * record's times and posts the whole batch in a single call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LightInputs
{
    public class LightInputSyncChangesController : BaseResourceSyncChangesController<LightInput, Api.Productions.LightInputs.LightInputResponseData,
                                                                                         Api.Productions.LightInputs.LightInputRequestData,
                                                                                         Api.Param.GetObsFarmObjsParam>
    {
        public LightInputSyncChangesController(LightInputApiManager apiManager,
                                               LightInputManager  modelManager)
        {
            mApiManager   = apiManager;
            mModelManager = modelManager;
        }


        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LightInputApiManager).GetUpdatedData(contextId, ct);
        }


        /// <summary>
        /// Update, Delete and any other sub-type return null here, so only Create changes are sent
        /// to the server by this controller.
        /// </summary>
        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            switch (changesInfo.SubType)
            {
                case (int)ChangesSubType.Create:
                    return SyncCreateAction(changesInfo, changeList, ct);

                case (int)ChangesSubType.Update:
                    return null;

                case (int)ChangesSubType.Delete:
                    return null;

                default:
                    return null;
            }
        }


        private async Task<MilezoEventArgs> SyncCreateAction(MasterChangeInfo changeInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            List<LightInput> arrModel = new List<LightInput>();

            // 1. Populate model from changes
            List<string> arrObjId = changeInfo.ObjectId.Split(';').ToList();
            // ObjectId holds several ids separated by ';'. For example, "a1;b2" yields two ids and
            // two posted models, a value with no ';' yields one id, and a repeated id yields a
            // repeated model.
            foreach (string objId in arrObjId)
            {
                List<DetailChangeInfo> oneModelChanges = changeList.Where(p => p.ObjId == objId).ToList();
                LightInput             model           = mModelManager.PopulateModelFromChanges(changeInfo, oneModelChanges);

                // Both times come from the master change record, so every model in the batch gets
                // the same created and modified ticks, overwriting whatever the populate step set.
                model.CreatedTime  = changeInfo.CreatedTicks;
                model.ModifiedTime = changeInfo.LastUpdateTicks;

                arrModel.Add(model);
            }

            // 2. Sync changes to server
            MilezoEventArgs changeResult = await (mApiManager as LightInputApiManager).Post(arrModel, ct);

            return changeResult;
        }
    }
}
