/*
 * Manages attachment rows in the local database and the change log of local edits awaiting sync,
 * scoped to the farm chosen in ApplicationSettings. The BySelectedFarm methods read SelectedFarm
 * on each call and pass it to the base class's create, update and delete routines. GetFailedDatas
 * rebuilds attachments from failed change entries by replaying their create, update and delete
 * steps in order. DeleteAllByContext clears one farm's rows from both the main and the merged
 * database.
 */
using MILEZO.MOB.Data.Attachments.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Attachments
{
    public class AttachmentManager : BaseLocalChangesModelManager<Attachment>, IFarmContextModelManager<Attachment>
    {
        /// <summary>
        /// Read on every call for SelectedFarm, so a farm switch affects the next call.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public AttachmentManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper) :
            base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "attachments";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // The three tick-based properties receive the farm time-zone helper. The other six
            // take no dependency.
            return new List<IObjProperty>
            {
                new IdProperty(),
                new CaptionProperty(),
                new ObjectIdProperty(),
                new WebPathProperty(),
                new LocalFilePathProperty(),
                new LinkExpiryTickProperty(mFarmTimeZoneHelper),
                new TemporaryFilePathProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
        }

        #region Database

        #region Select

        public TableQuery<Attachment> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Returns an unexecuted query, so callers can add further conditions or ordering
            // before running it.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public List<Attachment> GetAllDataByObjectId(DatabaseUnitOfWork readableDb, string objectId)
        {
            return GetAllQuery(readableDb).Where(x => x.ObjectId == objectId).ToList();
        }

        /// <summary>
        /// Get all failed attachments data by object id
        /// </summary>
        /// <param name="readableDb"></param>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public List<Attachment> GetFailedDataByObjectId(DatabaseUnitOfWork readableDb, string objectId)
        {
            var failedData = GetFailedDatas(readableDb);
            // Filtering happens after the full replay, so updates and deletes have already been
            // applied. The list is pruned in place.
            failedData.RemoveAll(a => a.ObjectId != objectId);
            return failedData;
        }

        /// <summary>
        /// Get all failed attachments data by its attachment properties
        /// </summary>
        /// <param name="readableDb"></param>
        /// <returns></returns>
        public List<Attachment> GetFailedDatas(DatabaseUnitOfWork readableDb)
        {
            var attachmentList = new List<Attachment>();

            // Only Failed change entries for the selected farm are used. Order matters because
            // Update and Delete entries look up attachments added by earlier Create entries. For
            // example, Create A, then Update A's caption, then Delete B yields A with the new
            // caption.
            foreach (var changeInfo in GetMasterChangeInfoListByStatus(readableDb, new[] { (int)ChangesStatus.Failed }, mAppSettings.SelectedFarm))
            {
                var detailChanges = GetDetailChanges(readableDb, changeInfo.Id);

                switch ((ChangesSubType)changeInfo.SubType)
                {
                    case ChangesSubType.Create:
                        var att = PopulateModelFromChanges(changeInfo, detailChanges);
                        // The id comes from the change entry's ObjectId, so later Update or Delete
                        // entries for the same object can find it.
                        att.Id = changeInfo.ObjectId;
                        attachmentList.Add(att);
                        break;
                    case ChangesSubType.Update:
                        var y = attachmentList.Find(o => o.Id == changeInfo.ObjectId);
                        // An Update with no earlier failed Create for that object is skipped.
                        if (y != null)
                        {
                            UpdateObjFromProperties(detailChanges, ref y);
                        }
                        break;
                    case ChangesSubType.Delete:
                        // A Delete with no matching earlier Create leaves the list unchanged.
                        attachmentList.RemoveAll(o => o.Id == changeInfo.ObjectId);
                        break;
                }
            }

            return attachmentList;
        }
        #endregion

        #region Create

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // Each create, update and delete wrapper below returns the base routine's change
            // record for the selected farm.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Attachment model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Attachment> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }
        #endregion

        #region Update

        public Sync.Model.Table.MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }
        #endregion

        #region Delete

        public Sync.Model.Table.MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<Sync.Model.Table.MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }
        #endregion

        #region Delete All
        /// <summary>
        /// Delete all attachment data in local database by context (farm)
        /// </summary>
        /// <param name="writableDb"></param>
        /// <param name="contextId"></param>
        /// <returns></returns>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // The returned count adds both tables, so 3 rows in the main and 2 in the merged
            // database returns 5. Only Attachment tables are touched here.
            return writableDb.Db.Connection.Table<Attachment>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<Attachment>().Delete(x => x.FarmId == contextId);
        }
        #endregion

        #endregion
    }
}
