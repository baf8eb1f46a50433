/*
 * Builds a blank silo maintenance record with its editable property list for an add screen, then
 * saves it together with attachment changes in one writable unit of work. GetData fills a new
 * SiloMaintenanceData with a fresh id, the given silo id, the current UTC tick and, when exactly
 * one service provider exists for the selected farm, that provider. It then builds the property
 * list. SetData validates every property, creates the maintenance, applies attachment creates and
 * deletes, and commits. SaveInstance and RestoreInstance convert the data to and from a string,
 * and restoring runs the same property setup as GetData.
 */
namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Maintenances.Controllers.Add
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
    using MILEZO.MOB.Data.Masterdata.ServiceProviders;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Permissions;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Silos;
    using MILEZO.MOB.Data.Silos.Activities;
    using MILEZO.MOB.Data.Silos.Activities.Maintenances;
    using MILEZO.MOB.Data.Sync.Model.Table;
    using MILEZO.MOB.Helper;
    using MILEZO.MOB.Plugins.SiloMngt.Core.Activity.Maintenances.Property;
    using MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances;
    using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

    public class SiloMaintenanceAddController : CoreController
    {
        private IDatabaseService mDbService;
        private SiloMaintenanceManager mMaintenanceActivityManager;
        private SiloManager mSiloManager;
        private ServiceProviderManager mServiceProviderManager;
        private AttachmentManager mAttachmentManager;
        private IInputOutputHelper mIoHelper;

        public string Title => SiloMngtStrings.Maintenance_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY);

        public SiloMaintenanceAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            SiloMaintenanceManager maintenanceActivityManager,
            SiloManager siloManager, 
            ServiceProviderManager serviceProviderManager,
            AttachmentManager attachmentManager,
            IInputOutputHelper ioHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mMaintenanceActivityManager = maintenanceActivityManager;
            mSiloManager = siloManager;
            mServiceProviderManager = serviceProviderManager;
            mAttachmentManager = attachmentManager;
            mIoHelper = ioHelper;
        }

        public Task<MilezoEventArgs<SiloMaintenanceData>> GetData(string siloId)
        {
            return PerformTask("SiloMaintenanceAddController.GetData", ct =>
            {
                // The result is built completely before the readable unit of work is disposed at
                // the end of this block, so Task.FromResult wraps a finished value and nothing
                // reads the database later.
                using (var readableDb = mDbService.CreateReadable())
                {
                    return Task.FromResult(CreateResult(readableDb, siloId));
                }
            });
        }

        private MilezoEventArgs<SiloMaintenanceData> CreateResult(DatabaseUnitOfWork readableDb, string id)
        {
            var obj = new SiloMaintenanceData();
            // The maintenance is filled in first, so the properties are initialized from the new
            // id, silo, tick and provider rather than from an empty entity.
            UpdateGetObject(readableDb, obj, id);
            InitializeProperties(obj);

            return new MilezoEventArgs<SiloMaintenanceData>() { Data = obj };
        }

        private void InitializeProperties(SiloMaintenanceData obj)
        {
            var props = mMaintenanceActivityManager.GetConcretePropertyListAndInit(obj.Maintenance)
                .Select(p =>
                    {
                        // ReadOnly can only become true here: a property that is already read-only
                        // stays so, and without write permission every manager property becomes
                        // read-only; ToList forces this lambda to run once per property.
                        p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                        return p;
                    }).ToList();
            obj.MaintenanceProperties.AddRange(props);

            // Add attachment property
            AttachmentProperty attrAttProp = new AttachmentProperty();
            // The attachment property is bound to the whole data object, not to the maintenance,
            // and is added after the permission pass, so that pass never changes it.
            attrAttProp.Obj = obj;
            attrAttProp.Initialize();
            obj.MaintenanceProperties.Add(attrAttProp);
        }

        private void UpdateGetObject(DatabaseUnitOfWork readableDb, SiloMaintenanceData obj, string siloId)
        {
            // Create empty activity entity for add.
            obj.Maintenance.Id = Guid.NewGuid().ToString();
            obj.Maintenance.SiloId = siloId;
            obj.Maintenance.ActivityTick = DateTime.UtcNow.Ticks;

            // If there's only one service provider, then default it.
            if (mServiceProviderManager.GetDataQueryBySelectedFarm(readableDb).Count() == 1)
            {
                ServiceProvider sp = mServiceProviderManager.GetDataQueryBySelectedFarm(readableDb).First();
                obj.Maintenance.ServiceProviderId = sp.Id;
            }

            // Check to see if silo id is set
            if (String.IsNullOrEmpty(obj.Maintenance.SiloId))
            {
                // Set the silo to the first available silo, that should (in theory) never happen,
                // since you cannot add an activity from a list that is empty.
                Silo silo = mSiloManager.GetDataQueryBySelectedFarm(readableDb)
                    .Where(x => x.Capacity != null)
                    .FirstOrDefault();

                if (silo != null)
                    obj.Maintenance.SiloId = silo.Id;
            }
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(SiloMaintenanceData obj)
        {
            return PerformTask("SiloMaintenanceAddController.SetData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // The attachment property is validated too, and the first error returns before
                    // anything is created, so Commit is never reached for invalid input.
                    foreach (var prop in obj.MaintenanceProperties)
                    {
                        MobErrorInfo error = prop.Validate();
                        if (error != null)
                        {
                            return PackageTaskError<MasterChangeInfo>(error);
                        }
                    }

                    MasterChangeInfo result = mMaintenanceActivityManager.CreateBySelectedFarm(writableDb, obj.Maintenance);

                    // Attachment actions
                    List<string> deleteAttachmentIds = new List<string>();
                    // If storage preparation returns false, all attachment changes are skipped,
                    // but the maintenance created above is still committed.
                    if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
                    {
                        foreach (var att in obj.AttachmentTracking.ObjStatus)
                        {
                            // Only Create and Delete statuses act here; any other status is
                            // ignored.
                            switch (att.Value.Status)
                            {
                                case ObjStatus.CrudStatus.Create:
                                    HandleCreateAttachment(writableDb, obj, att.Key);
                                    break;
                                case ObjStatus.CrudStatus.Delete:
                                    deleteAttachmentIds.Add(att.Key);
                                    break;
                            }
                        }

                        // Deletions are collected during the loop and sent as one batch after all
                        // creates have been handled.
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
            // First throws if no tracked attachment object has this id, which would end SetData
            // before Commit.
            Attachment attachment = data.AttachmentTracking.Objects.First(o => o.Id == objId);
            // Linking uses the maintenance id assigned in GetData, so the attachment belongs to
            // the record created in the same transaction.
            attachment.ObjectId = data.Maintenance.Id;
            mAttachmentManager.CreateBySelectedFarm(writableDb, attachment);
        }

        public string SaveInstance(SiloMaintenanceData data)
        {
            return data.Serialize();
        }

        public SiloMaintenanceData RestoreInstance(string value)
        {
            var obj = value.Deserialize<SiloMaintenanceData>();
            // Property setup runs again on the restored object, so permission-based read-only
            // flags reflect the current permissions.
            InitializeProperties(obj);
            return obj;
        }
    }
}
