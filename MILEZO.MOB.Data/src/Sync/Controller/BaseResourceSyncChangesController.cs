/*
 * Pushes one recorded local change of a single model type to the server and answers log queries
 * about it. SyncChangesToServerAction reads the change's sub type and routes it. Create and update
 * rebuild a model from the detail rows through mModelManager and send it through mApiManager,
 * while delete sends only the object id and a timestamp. Afterwards, PostSyncChangesAction
 * refreshes local data for cancelled changes, and GetPropertyWithChangedData turns stored detail
 * rows into property objects. Neither manager field is assigned here, so a subclass must set both
 * before any of these calls run.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Data;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Sync.Controller
{
    public abstract class BaseResourceSyncChangesController<TModel, TResponseData, TRequestData, TGetObjsParam> : BaseSyncChangesController
        where TModel : BaseModel, new()
        where TResponseData : BaseResponseDto
        where TGetObjsParam : GetObjsParam
    {
        /// <summary>
        /// mApiManager performs the server calls (Post, Put, Delete), while mModelManager builds
        /// models from change rows and reads or updates local storage.
        /// </summary>
        protected BaseResourceApiManager<TModel, TResponseData, TRequestData, TGetObjsParam> mApiManager;
        protected BaseLocalChangesModelManager<TModel> mModelManager;

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo,
            List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // The sub type is stored on the change row as a plain int, so it is cast back to
            // ChangesSubType here before choosing a branch.
            ChangesSubType subType = (ChangesSubType)changesInfo.SubType;
            switch (subType)
            {
                case ChangesSubType.Create:
                    return SyncCreateAction(changesInfo, changeList, ct);
                case ChangesSubType.Update:
                    return SyncUpdateAction(changesInfo, changeList, ct);
                case ChangesSubType.Delete:
                    return SyncDeleteAction(changesInfo, ct);
                default:
                    return null;
            }
        }

        async Task<MilezoEventArgs> SyncCreateAction(MasterChangeInfo changeInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            TModel model = mModelManager.PopulateModelFromChanges(changeInfo, changeList);
            // The model's times are overwritten with the ticks recorded on the change row, so the
            // server gets the times of the local edit.
            model.CreatedTime = changeInfo.CreatedTicks;
            model.ModifiedTime = changeInfo.LastUpdateTicks;
            var response = await mApiManager.Post(model, ct);
            return response;
        }

        async Task<MilezoEventArgs> SyncUpdateAction(MasterChangeInfo changeInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            TModel model = mModelManager.PopulateModelFromChanges(changeInfo, changeList);
            // Put is addressed by model.Id, so the id is copied from the change's ObjectId. Only
            // ModifiedTime is set; CreatedTime is left as built by the model manager.
            model.Id = changeInfo.ObjectId;
            model.ModifiedTime = changeInfo.LastUpdateTicks;
            var response = await mApiManager.Put(model.Id, model, ct);
            return response;
        }

        async Task<MilezoEventArgs> SyncDeleteAction(MasterChangeInfo changeInfo, CancellationToken ct)
        {
            // Delete builds no model and passes only the object id and the change's last update
            // ticks.
            var response = await mApiManager.Delete(changeInfo.ObjectId, changeInfo.LastUpdateTicks, ct);
            return response;
        }

        public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
        {
            // Only changes whose status is Cancelled trigger local work, which rewrites the local
            // data for that object id.
            if (changesInfo.Status == (int)ChangesStatus.Cancelled)
            {
                string id = changesInfo.ObjectId;
                mModelManager.UpdateLocalData(writableDb, id);
            }
        }

        public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
        {
            List<DetailChangeInfo> details = mModelManager.GetDetailChanges(readableDb, changeInfo.Id);
            List<IObjProperty> changedProperties = new List<IObjProperty>();

            //Log only need objId and modelType for navigation object
            TModel tempModel = new TModel() { Id = changeInfo.ObjectId };

            // Each call builds a fresh property list for the temporary model, so setting Value
            // below changes no shared state.
            var propertyList = mModelManager.GetPropertyListAndInit(tempModel);
            foreach (DetailChangeInfo change in details)
            {
                // Detail rows are matched to properties by metadata id, and a row with no matching
                // property is dropped. Two rows with the same property id add the same property
                // object twice, and it holds the later value.
                IObjProperty property = propertyList.FirstOrDefault(i => i.Metadata.Id == change.PropertyId);
                if (property != null)
                {
                    property.Value = change.Value;
                    changedProperties.Add(property);
                }
            }

            return changedProperties;
        }

        protected BaseResourceSyncChangesController() : base()
        {

        }
    }
}
