/*
 * Synchronizes one user profile between the local database and the server. Pulling from the server
 * fetches the current user through the API manager. Pushing a queued change supports only updates:
 * the user is rebuilt from the stored detail changes and sent with a Put. After a push, a
 * cancelled change reloads the local copy. Stored detail rows can also be mapped back onto the
 * user's initialized property list.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Users;
using MOB.Common.DB;
using MOB.Common.Util;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class UserProfileSyncChangesController : BaseSyncChangesController
    {
        private readonly UserApiManager mApiManager;
        private readonly MILEZOUserManager mModelManager;

        public UserProfileSyncChangesController(UserApiManager apiManager, MILEZOUserManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await mApiManager.GetMe(ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(Data.Sync.Model.Table.MasterChangeInfo changesInfo, List<Data.Sync.Model.Table.DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Create and Delete only log a warning and then fall out of the switch, as does any
            // other subtype, so those cases return null rather than a task.
            switch ((ChangesSubType)(changesInfo.SubType))
            {
                case ChangesSubType.Create:
                    D.LogW("Create not possible.");
                    break;
                case ChangesSubType.Update:
                    return SyncUpdateAction(changesInfo, changeList, ct);
                case ChangesSubType.Delete:
                    D.LogW("Delete not possible.");
                    break;
            }
            return null;
        }

        private async Task<MilezoEventArgs> SyncUpdateAction(Data.Sync.Model.Table.MasterChangeInfo changeInfo,
            List<Data.Sync.Model.Table.DetailChangeInfo> changeList, CancellationToken ct)
        {
            var item = mModelManager.PopulateModelFromChanges(changeInfo, changeList);
            // The Id and ModifiedTime come from the master change record and are set after
            // population, so they override whatever the populated model held. The Put is therefore
            // sent for the changed object and carries the change's timestamp.
            item.Id = changeInfo.ObjectId;
            item.ModifiedTime = changeInfo.LastUpdateTicks;

            return await mApiManager.Put(item.Id, item.ToEditDataModel(), ct);
        }

        public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, Data.Sync.Model.Table.MasterChangeInfo changesInfo, List<Data.Sync.Model.Table.DetailChangeInfo> changeList)
        {
            // The local copy is refreshed only when the change was dropped (Cancelled). Any other status
            // leaves local data untouched.
            if (changesInfo.Status == (int)ChangesStatus.Cancelled)
            {
                mModelManager.UpdateLocalData(writableDb, changesInfo.ObjectId);
            }
        }
        
        public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, Data.Sync.Model.Table.MasterChangeInfo changesInfo)
        {
            // The detail rows are looked up by the change record's own Id, while the user's
            // ObjectId is used only to initialize the property list.
            var detailList = mModelManager.GetDetailChanges(readableDb, changesInfo.Id);
            var propertyList = new List<IObjProperty>();
            var userItem = new User();
            userItem.Id = changesInfo.ObjectId;
            var propList = mModelManager.GetPropertyListAndInit(userItem);
            // Each detail row is given to the first property whose metadata Id matches its
            // PropertyId, and the search for that row stops there. Rows without a matching
            // property are skipped. The result follows the order of the detail rows.
            foreach (var detailInfo in detailList)
            {
                foreach (var prop in propList)
                {
                    if (detailInfo.PropertyId == prop.Metadata.Id)
                    {
                        prop.Value = detailInfo.Value;
                        propertyList.Add(prop);
                        break;
                    }
                }
            }

            return propertyList;
        }
    }
}
