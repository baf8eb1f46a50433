/*
 * Loads an existing silo maintenance for editing, with its property list and attachments, and
 * saves changed properties, attachment changes or a deletion through writable units of work.
 * GetData reads the maintenance by id, builds the properties (read-only without write permission,
 * silo always read-only), then merges stored and failed attachments newest first. SetData
 * validates all properties and passes to the manager update only those whose metadata id is in
 * DirtyIdList. It then applies attachment creates and deletes and commits. DeleteData removes the
 * maintenance by id and commits. SaveInstance and RestoreInstance convert the data to and from a
 * string, and restoring reruns the property setup.
 */
namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Maintenances.Controllers.Edit
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using global::MOB.Common;
    using global::MOB.Common.DB;
    using global::MOB.Common.Error;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core;
    using MILEZO.MOB.Core.ResourcesData;
    using MILEZO.MOB.Data.Attachments;
    using MILEZO.MOB.Data.Helper;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Permissions;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Silos.Activities;
    using MILEZO.MOB.Data.Silos.Activities.Maintenances;
    using MILEZO.MOB.Data.Sync.Model.Table;
    using MILEZO.MOB.Helper;
    using MILEZO.MOB.Plugins.SiloMngt.Core.Activity.Maintenances.Property;
    using MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances;
    using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

    public class SiloMaintenanceEditController : CoreController
    {
        private IDatabaseService mDbService;
        private SiloMaintenanceManager mMaintenanceActivityManager;
        private AttachmentManager mAttachmentManager;
        private IInputOutputHelper mIoHelper;
        private FarmTimeZoneHelper mFarmTimeZoneHelper;
        
        public string Title => SiloMngtStrings.Maintenance_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY);

        public SiloMaintenanceEditController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            SiloMaintenanceManager maintenanceActivityManager,
            AttachmentManager attachmentManager, 
            IInputOutputHelper ioHelper,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mMaintenanceActivityManager = maintenanceActivityManager;
            mAttachmentManager = attachmentManager;
            mIoHelper = ioHelper;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        public Task<MilezoEventArgs<SiloMaintenanceData>> GetData(string maintenanceActivityId)
        {
            return PerformTask("SiloMaintenanceEditController.GetData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // The whole result, attachments included, is built before the readable unit of
                    // work is disposed, so Task.FromResult wraps a finished value.
                    return Task.FromResult(CreateResult(readableDb, maintenanceActivityId));
                }
            });
        }

        private void UpdateGetProperties(SiloMaintenanceData obj)
        {
            // The silo of an existing maintenance cannot be changed
            var siloProperty = obj.MaintenanceProperties.FirstOrDefault(p => p.Metadata.Id == MILEZO.MOB.Data.Silos.Activities.Maintenances.Property.SiloIdProperty.METADATA_ID);
            if (siloProperty != null)
            {
                // This runs after the permission pass, so the silo stays read-only even for users
                // who have write permission.
                siloProperty.Metadata.ReadOnly = true;
            }
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(SiloMaintenanceData obj)
        {
            return PerformTask("SiloMaintenanceEditController.SetData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Every property is validated, not only changed ones, and the first error
                    // returns before the update, so Commit is never reached.
                    foreach (var prop in obj.MaintenanceProperties)
                    {
                        MobErrorInfo error = prop.Validate();
                        if (error != null)
                        {
                            return PackageTaskError<MasterChangeInfo>(error);
                        }
                    }

                    // Update property values from changed ids.
                    var dirtyProps = obj.MaintenanceProperties
                        .Where(p => obj.DirtyIdList.Contains(p.Metadata.Id))
                        .ToList();

                    MasterChangeInfo result = mMaintenanceActivityManager.UpdateBySelectedFarm(writableDb, obj.Maintenance.Id, dirtyProps.Cast<IObjProperty>().ToList());

                    List<string> deleteAttachmentIds = new List<string>();
                    // If storage preparation returns false, attachment changes are skipped while
                    // the property update is still committed.
                    if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
                    {
                        foreach (var att in obj.AttachmentTracking.ObjStatus)
                        {
                            switch (att.Value.Status)
                            {
                                // Statuses other than Create and Delete are ignored here.
                                case ObjStatus.CrudStatus.Create:
                                    HandleCreateAttachment(writableDb, obj, att.Key);
                                    break;
                                case ObjStatus.CrudStatus.Delete:
                                    deleteAttachmentIds.Add(att.Key);
                                    break;
                            }
                        }

                        // Deletions are batched into one call after all creates.
                        if (deleteAttachmentIds.Count > 0)
                        {
                            mAttachmentManager.DeleteBySelectedFarm(writableDb, deleteAttachmentIds);
                            deleteAttachmentIds.Clear();
                        }
                    }

                    // Commit transaction
                    writableDb.Commit();

                    return PackageTaskResult(result);
                }
            });
        }

        private void HandleCreateAttachment(DatabaseUnitOfWork writableDb, SiloMaintenanceData data, string objId)
        {
            // First throws if no tracked attachment has this id, which ends SetData before Commit.
            Attachment attachment = data.AttachmentTracking.Objects.First(o => o.Id == objId);
            attachment.ObjectId = data.Maintenance.Id;
            mAttachmentManager.CreateBySelectedFarm(writableDb, attachment);
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(SiloMaintenanceData data)
        {
            return PerformTask("SiloMaintenanceEditController.DeleteData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // This method runs no validation and does not itself handle any attachment
                    // tracking.
                    MasterChangeInfo result = mMaintenanceActivityManager.DeleteBySelectedFarm(writableDb, data.Maintenance.Id);
                    writableDb.Commit();
                    return PackageTaskResult(result);
                }
            });
        }

        private MilezoEventArgs<SiloMaintenanceData> CreateResult(DatabaseUnitOfWork readableDb, string maintenanceActivityId)
        {
            var obj = new SiloMaintenanceData();
            // The stored maintenance is loaded before the property setup so properties are
            // initialized from its saved values.
            obj.Maintenance = mMaintenanceActivityManager.GetData(readableDb, maintenanceActivityId);

            InitializeProperties(obj);
            UpdateGetObject(readableDb, obj);
            return new MilezoEventArgs<SiloMaintenanceData>() { Data = obj };
        }

        private void InitializeProperties(SiloMaintenanceData obj)
        {
            var props = mMaintenanceActivityManager.GetConcretePropertyListAndInit(obj.Maintenance)
                .Select(p =>
                    {
                        p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                        return p;
                    }).ToList();
            obj.MaintenanceProperties.AddRange(props);

            // Add Attachment Property
            AttachmentProperty attrAttProp = new AttachmentProperty();
            attrAttProp.Obj = obj;
            attrAttProp.Initialize();
            obj.MaintenanceProperties.Add(attrAttProp);
            // This runs last in the setup, on load and on restore, so the forced read-only silo
            // overrides the permission pass.
            UpdateGetProperties(obj);
        }

        private void UpdateGetObject(DatabaseUnitOfWork readableDb, SiloMaintenanceData obj)
        {
            List<Attachment> attachments = mAttachmentManager.GetAllDataByObjectId(readableDb, obj.Maintenance.Id);
            List<Attachment> failedAttachments = mAttachmentManager.GetFailedDataByObjectId(readableDb, obj.Maintenance.Id);
            // removed the old synced success attachments with old failed ones
            failedAttachments.RemoveAll(a => attachments.FindIndex(att => att.Id == a.Id) >= 0);

            // A new list is built so the stored attachment list itself is not changed by the
            // merge.
            List<Attachment> combinedAttachments = new List<Attachment>(attachments);
            combinedAttachments.AddRange(failedAttachments);

            // Attachments are shown newest first by CreatedTime, with failed ones sorted in among
            // the stored ones.
            combinedAttachments = combinedAttachments.OrderByDescending(attachment => attachment.CreatedTime).ToList();
            obj.AttachmentTracking.Objects.AddRange(combinedAttachments);
            var failedAttIds = failedAttachments.Select(a => a.Id);
            // Only failed attachments with no stored counterpart are flagged; with the example
            // above that is C alone.
            obj.UploadedFailedAttachmentIds.AddRange(failedAttIds);
        }

        public string SaveInstance(SiloMaintenanceData data)
        {
            return data.Serialize();
        }

        public SiloMaintenanceData RestoreInstance(string value)
        {
            var obj = value.Deserialize<SiloMaintenanceData>();
            // Running setup on the restored object reapplies the current permission flags and the
            // read-only silo.
            InitializeProperties(obj);
            return obj;
        }
    }
}
