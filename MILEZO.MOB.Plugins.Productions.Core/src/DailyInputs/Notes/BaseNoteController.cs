/*
 * Loads, edits and saves the notes of one production location for a single batch day, along with
 * each note's attachments. GetData turns the batch day into a start and end tick and builds one
 * NoteData per stored note, newest first, each with its own note property and its attachments,
 * including failed uploads and their error messages. SetData reads the create, update and delete
 * status tracked for every note and attachment and applies it through the managers inside one
 * writable unit of work, which it commits once at the end. Subclasses supply the concrete note and
 * its property. The save and restore methods serialize the list, then bind a fresh property to
 * each entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Helper;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes
{
    public abstract partial class BaseNoteController<TData, TDataManager> : CoreController
        where TData : class, INote, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly IDatabaseService mDbService;
        protected readonly IInputOutputHelper mIoHelper;
        protected readonly ApplicationSettings mAppSettings;
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly TDataManager mManager;
        protected readonly AttachmentManager mAttachmentManager;

        /// <summary>
        /// Builds an unsaved note for the location, stamped with the given tick; CreateNewData
        /// passes the batch day's start tick.
        /// </summary>
        protected abstract TData CreateNote(string locationId, long activityTick);
        /// <summary>
        /// Called for every NoteData that is built or restored, and once per tracked status in
        /// SetData, so each call should return a new, unbound instance.
        /// </summary>
        protected abstract NoteProperty<TData> CreateNoteProperty();

        /// <summary>
        /// Fills the shared daily-input title format with the note title and the day number; batch
        /// day 12 puts 12 in the day placeholder.
        /// </summary>
        public string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, ProductionsStrings.DailyInput_Note_Title, batchDay);
        }

        /// <summary>
        /// Checks the same WRITE_BROILER_NOTE permission for every subclass, whatever its note
        /// type.
        /// </summary>
        public bool HasWritePermission
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_NOTE); }
        }

        /// <summary>
        /// Passes the provider's medium-priority scheduler to the base controller, which
        /// PerformTask uses.
        /// </summary>
        protected BaseNoteController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            IInputOutputHelper ioHelper,
            ApplicationSettings appSettings,
            ProductionsHelper productionHelper,
            TDataManager manager,
            AttachmentManager attachmentManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mIoHelper = ioHelper;
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;
            mManager = manager;
            mAttachmentManager = attachmentManager;
        }

        /// <summary>
        /// The readable unit of work is disposed when the lambda returns, after CreateResult has
        /// built the whole list; each note's attachments are read through a separate readable unit
        /// of work.
        /// </summary>
        public virtual Task<MilezoEventArgs<NoteDataList<TData>>> GetData(ProductionData prodData, int batchDay)
        {
            return PerformTask<MilezoEventArgs<NoteDataList<TData>>>("BaseNoteController.GetData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var batchDayStartTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var batchDayEndTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    return Task.FromResult(new MilezoEventArgs<NoteDataList<TData>>
                    {
                        Data = CreateResult(readableDb, prodData.LocationId, batchDayStartTick, batchDayEndTick)
                    });
                }
            });
        }

        /// <summary>
        /// Every note and attachment change goes through a single writable unit of work, and Commit
        /// is only reached after all entries are processed, so an exception part-way through skips
        /// the commit.
        /// </summary>
        public virtual Task<MilezoEventArgs> SetData(NoteDataList<TData> datas)
        {
            return PerformTask("BaseNoteController.SetData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Holds note ids first and then attachment ids; it is cleared after each
                    // batch, so every delete call only receives one entry's ids of one kind.
                    var deleteIds = new List<string>();
                    foreach (var data in datas.Datas)
                    {
                        foreach (var objStatus in data.NoteTracking.ObjStatus)
                        {
                            var noteProp = CreateNoteProperty();
                            // Finds the tracked object whose Id equals the status key.
                            var obj = data.NoteTracking.Objects.FirstOrDefault(o => ((IModel)o).Id == objStatus.Key);
                            switch (objStatus.Value.Status)
                            {
                                case ObjStatus.CrudStatus.Create:
                                    var createModel = mManager;
                                    // A created note is inserted as it is; the note property is
                                    // not used on this path.
                                    createModel.CreateBySelectedFarm(writableDb, obj);
                                    break;
                                case ObjStatus.CrudStatus.Update:
                                    // For an update, the property is bound to the object before
                                    // Initialize, then passed as the only property to
                                    // UpdateBySelectedFarm along with the object's Id.
                                    noteProp.Obj = obj;
                                    noteProp.Initialize();

                                    var props = new List<IObjProperty>
                                    {
                                        noteProp,
                                    };

                                    var model = mManager;
                                    model.UpdateBySelectedFarm(writableDb, ((IModel)obj).Id, props);
                                    break;
                                case ObjStatus.CrudStatus.Delete:
                                    // Note deletions are only collected here and removed in one
                                    // call once this entry's status loop has finished.
                                    deleteIds.Add(objStatus.Key);
                                    break;
                            }
                        }
                        if (deleteIds.Count > 0)
                        {
                            var deleteModel = mManager;
                            deleteModel.DeleteBySelectedFarm(writableDb, deleteIds);
                            deleteIds.Clear();
                        }
                        // Attachment changes are applied only when PrepareAttachmentStorage
                        // returns true; otherwise this entry's attachment statuses are skipped
                        // entirely.
                        if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
                        {
                            foreach (var attObjStatus in data.AttachmentTracking.ObjStatus)
                            {
                                var attachment = data.AttachmentTracking.Objects.FirstOrDefault(o => o.Id == attObjStatus.Key);
                                // Only Create and Delete are handled; an attachment marked Update
                                // falls through and nothing is written for it.
                                switch (attObjStatus.Value.Status)
                                {
                                    case ObjStatus.CrudStatus.Create:
                                        // A new attachment is linked to whichever note is bound to
                                        // the entry's NoteProperty, so that property must hold the
                                        // note before saving.
                                        attachment.ObjectId = ((IModel)data.NoteProperty.Obj).Id;
                                        mAttachmentManager.CreateBySelectedFarm(writableDb, attachment);
                                        break;
                                    case ObjStatus.CrudStatus.Delete:
                                        deleteIds.Add(attObjStatus.Key);
                                        break;
                                }
                            }
                        }
                        if (deleteIds.Count > 0)
                        {
                            mAttachmentManager.DeleteBySelectedFarm(writableDb, deleteIds);
                            deleteIds.Clear();
                        }
                    }
                    writableDb.Commit();
                }
                return Task.FromResult(new MilezoEventArgs());
            });
        }

        /// <summary>
        /// The new note exists only in memory, tracked for creation, until SetData saves it.
        /// </summary>
        public NoteData<TData> CreateNewData(ProductionData prodData, int batchDay)
        {
            var batchDayStartTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
            return CreateNoteData(prodData.LocationId, batchDayStartTick);
        }

        private NoteData<TData> CreateNoteData(string locationId, long activityTick)
        {
            var data = new NoteData<TData>(CreateNoteProperty());
            var product = CreateNote(locationId, activityTick);
            // Uses NoteTracking.Add, whereas ConvertData puts loaded notes straight into Objects;
            // that difference decides which notes SetData sees with a status.
            data.NoteTracking.Add(product);
            data.NoteProperty.Obj = product;
            return data;
        }

        /// <summary>
        /// Lists the location's notes whose tick lies within the range, newest first, each with
        /// its attachments.
        /// </summary>
        private NoteDataList<TData> CreateResult(DatabaseUnitOfWork readableDb, string locationId, long batchDayStartTick, long batchDayEndTick)
        {
            var result = new NoteDataList<TData>();
            // Both bounds are inclusive, so a note stamped exactly at the end tick is included.
            var notes = mManager.GetDataQueryBySelectedFarm(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= batchDayStartTick && x.ActivityTick <= batchDayEndTick)
                .OrderByDescending(x => x.ActivityTick)
                .ToList();
            foreach (var note in notes)
            {
                result.Add(ConvertData(note));
            }
            return result;
        }

        private NoteData<TData> ConvertData(TData note)
        {
            // The property given to the constructor is replaced two lines later by noteProp. Here
            // Initialize runs before the note is bound, the reverse of the order in SetData and
            // the restore methods.
            var viewData = new NoteData<TData>(CreateNoteProperty());
            var noteProp = CreateNoteProperty();
            noteProp.Initialize();
            noteProp.Obj = note;

            viewData.NoteProperty = noteProp;
            viewData.NoteTracking.Objects.Add(note);
            // Each call opens its own readable unit of work, so loading N notes opens N more.
            GetNoteAttachment(((IModel)note).Id, viewData);
            return viewData;
        }

        private void GetNoteAttachment(string objectId, NoteData<TData> noteViewData)
        {
            using (var db = mDbService.CreateReadable())
            {
                var attachments = mAttachmentManager.GetAllDataByObjectId(db, objectId);
                var failedAttachments = mAttachmentManager.GetFailedDataByObjectId(db, objectId);
                // Drops failed entries whose Id is already in the main list so that each
                // attachment appears once. Example: main A,B and failed B,C leaves failed C, and
                // A,B,C are then sorted by CreatedTime, newest first.
                failedAttachments.RemoveAll(a => attachments.FindIndex(att => att.Id == a.Id) >= 0);

                var datas = new List<Attachment>(attachments);
                datas.AddRange(failedAttachments);
                datas = datas.OrderByDescending(attachment => attachment.CreatedTime).ToList();

                noteViewData.AttachmentTracking.Objects.AddRange(datas);

                // A lazy query over the de-duplicated failed list, enumerated by AddRange and
                // again by the loop below.
                var failedIds = failedAttachments.Select(a => a.Id);
                noteViewData.UploadedFailedAttachmentIds.AddRange(failedIds);

                var failedDict = new Dictionary<string, string>();
                foreach (var failedId in failedIds)
                {
                    // Takes the first MasterChangeInfo row for each failed id; ids without such a
                    // row have no entry in the message dictionary.
                    var failedChange = db.Db.Connection.Table<MasterChangeInfo>().FirstOrDefault(x => x.ObjectId == failedId);
                    if (failedChange != null)
                    {
                        failedDict[failedId] = failedChange.ErrorMessage;
                    }
                }

                noteViewData.UploadedFailedAttachmentMessage = failedDict;
            }
        }

        /// <summary>
        /// Serializes the whole list. The restore methods below rebuild each entry's NoteProperty
        /// instead of relying on the serialized one.
        /// </summary>
        public string SaveInstanceState(NoteDataList<TData> data)
        {
            return data.Serialize();
        }

        public NoteDataList<TData> RestoreInstanceState(string value)
        {
            var data = value.Deserialize<NoteDataList<TData>>();
            foreach (var viewData in data.Datas)
            {
                // Binds a fresh property to the entry's first note, then initializes it; an entry
                // with no notes gets a property whose Obj is null.
                viewData.NoteProperty = CreateNoteProperty();
                viewData.NoteProperty.Obj = viewData.Notes.FirstOrDefault();
                viewData.NoteProperty.Initialize();
            }
            return data;
        }

        public NoteData<TData> RestorePageData(string data)
        {
            // Same rebuild as RestoreInstanceState, for a single page's NoteData.
            var viewData = data.Deserialize<NoteData<TData>>();
            viewData.NoteProperty = CreateNoteProperty();
            viewData.NoteProperty.Obj = viewData.Notes.FirstOrDefault();
            viewData.NoteProperty.Initialize();
            return viewData;
        }
    }
}
