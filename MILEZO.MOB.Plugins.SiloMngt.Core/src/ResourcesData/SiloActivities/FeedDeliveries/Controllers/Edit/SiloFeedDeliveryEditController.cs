/*
 * Loads, edits, saves and deletes one silo feed delivery for an edit screen, running each database
 * job through the base controller's PerformTask on the medium-priority scheduler. GetData builds
 * the screen object in a fixed order: it fetches the record, creates its property list, merges its
 * attachments and clears links to missing components or suppliers, then locks the silo property.
 * SetData validates every property against the edited record, writes only the dirty ones, applies
 * attachment creates and deletes, and commits once. RestoreInstance rebuilds the property list for
 * a deserialized object without reading the database.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Helper;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FeedDeliveries.Controllers.Edit
{
    public class SiloFeedDeliveryEditController: CoreController
    {
        private readonly IDatabaseService mDbService;
        private SiloFeedDeliveryManager mFeedDeliveryActivityManager;
        private SiloManager mSiloManager;
        private ComponentManager mComponentManager;
        private FeedSupplierManager mFeedSupplierManager;

        private AttachmentManager mAttachmentManager;
        private IInputOutputHelper mIoHelper;
        private FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Checked on every read, so each call to InitializeProperties sees the current permission
        /// state.
        /// </summary>
        public bool HasWritePermission { get => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY); }

        #region constructor

        public SiloFeedDeliveryEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            SiloFeedDeliveryManager feedDeliveryActivityManager,
            SiloManager siloManager,
            ComponentManager componentManager,
            FeedSupplierManager feedSupplierManager,
            AttachmentManager attachmentManager, IInputOutputHelper ioHelper,
            FarmTimeZoneHelper farmTimeZoneHelper
            ) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFeedDeliveryActivityManager = feedDeliveryActivityManager;
            mSiloManager = siloManager;
            mComponentManager = componentManager;
            mFeedSupplierManager = feedSupplierManager;

            mAttachmentManager = attachmentManager;
            mIoHelper = ioHelper;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        #endregion constructor

        #region task: get object

        /// <summary>
        /// CreateResult runs to completion inside the using block, so the readable unit of work is
        /// still open for every lookup and is disposed before the task result is seen.
        /// </summary>
        public Task<MilezoEventArgs<FeedDeliveryData>> GetData(string id)
        {
            return PerformTask(nameof(SiloFeedDeliveryEditController) + "." + nameof(GetData),
                (ct) =>
                {
                    using (var readableDb = mDbService.CreateReadable())
                    {
                        return Task.FromResult(CreateResult(readableDb, id));
                    }
                });
        }

        /// <summary>
        /// Builds one attachment list from the stored and the upload-failed attachments, newest
        /// first. Example: stored {A, B} and failed {B, C} leave failed as {C}, so Objects gets A,
        /// B and C sorted by CreatedTime, and only C is recorded in UploadedFailedAttachmentIds.
        /// </summary>
        private void UpdateGetObject(DatabaseUnitOfWork readableDb, FeedDeliveryData obj)
        {
            //attachments           
            var attachments = mAttachmentManager.GetAllDataByObjectId(readableDb, obj.FeedDelivery.Id);
            //get upload-failed attachments of this feed delivery
            var uploadFailedAttachments = mAttachmentManager.GetFailedDataByObjectId(readableDb, obj.FeedDelivery.Id);
            //remove related attachments from the upload-failed attachments if they have been appended to all attachments
            uploadFailedAttachments.RemoveAll(a => (attachments.FindIndex(att => att.Id == a.Id) >= 0));
            var allAttachments = new List<Attachment>(attachments);
            allAttachments.AddRange(uploadFailedAttachments);
            allAttachments = allAttachments.OrderByDescending(attachment => attachment.CreatedTime).ToList();
            obj.AttachmentTracking.Objects.AddRange(allAttachments);
            //update UploadedFailedAttachmentIds from upload-failed attachments 
            var uploadFailedIds = uploadFailedAttachments.Select(a => a.Id);
            obj.UploadedFailedAttachmentIds.AddRange(uploadFailedIds);

            // When the silo is found, its id is written back onto the delivery.
            var silo = mSiloManager.GetData(readableDb, obj.FeedDelivery.SiloId);
            if (silo != null)
            {
                silo.ComponentId = obj.FeedDelivery.ComponentId;
                obj.FeedDelivery.SiloId = silo.Id;
            }

            // A component id that no longer resolves is replaced with an empty string on the
            // delivery and on the loaded silo, so the form holds no reference to a missing
            // component.
            if (mComponentManager.GetData(readableDb, obj.FeedDelivery.ComponentId) == null)
            {
                if (silo != null)
                {
                    silo.ComponentId = string.Empty;
                }
                obj.FeedDelivery.ComponentId = string.Empty;
            }

            // A supplier id that no longer resolves is cleared to an empty string for the same
            // reason.
            if (mFeedSupplierManager.GetData(readableDb, obj.FeedDelivery.FeedSupplierId) == null)
            {
                obj.FeedDelivery.FeedSupplierId = string.Empty;
            }
        }

        /// <summary>
        /// Makes the silo of an existing delivery read-only. It must run after
        /// InitializeProperties, because on an empty property list nothing is found and nothing is
        /// locked.
        /// </summary>
        private void UpdateGetProperties(FeedDeliveryData obj)
        {
            var siloProperty = obj.FeedDeliveryProperties.FirstOrDefault(p => p.Metadata.Id == SiloIdProperty.METADATA_ID);
            if (siloProperty != null)
            {
                siloProperty.Metadata.ReadOnly = true;
            }
        }
        #endregion task: get object

        #region task: set data

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(FeedDeliveryData data)
        {
            return PerformTask(nameof(SiloFeedDeliveryEditController) + "." + nameof(SetData),
                (ct) =>
                {
                    using (var writableDb = mDbService.CreateWritable(true))
                    {
                        //firstly init obj for properties                               
                        var properties = mFeedDeliveryActivityManager.GetPropertyList();
                        //validate each property
                        foreach (var p in properties)
                        {
                            // Each property is bound to the incoming record and initialized before
                            // Validate, so validation checks the edited values and not stale ones.
                            var objProperty = p as BaseObjProperty<SiloFeedDelivery>;
                            objProperty.Obj = data.FeedDelivery;
                            objProperty.Initialize();

                            var error = p.Validate();
                            if (error != null)
                            {
                                // Returns on the first failing property, before any write, so the
                                // unit of work is disposed without a commit.
                                return PackageTaskError<MasterChangeInfo>(error);
                            }
                        }

                        //update properties to db, except for CURRENT_FILL_LEVEL & NEW_FILL_LEVEL
                        var updateablePropertyList = properties.Where(p => data.DirtyIdList.Contains(p.Metadata.Id)
                            && p.Metadata.Id != CurrentFillLevelProperty.METADATA_ID
                            && p.Metadata.Id != NewFillLevelProperty.METADATA_ID).ToList();
                        // Only properties listed in DirtyIdList are written, and the two
                        // fill-level properties never are. Example: a DirtyIdList holding the
                        // supplier id and the new fill level updates just the supplier property.
                        var result = mFeedDeliveryActivityManager.UpdateBySelectedFarm(writableDb, data.FeedDelivery.Id, updateablePropertyList);

                        //handle attachments
                        var attachments = new List<string>();
                        // Attachment changes are applied only when storage preparation returns
                        // true. Otherwise the property updates are still committed and the
                        // attachment changes are left out.
                        if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
                        {
                            foreach (var entry in data.AttachmentTracking.ObjStatus)
                            {
                                var status = entry.Value;
                                switch (status.Status)
                                {
                                    case ObjStatus.CrudStatus.Create:
                                        // New attachments are linked and inserted one at a time,
                                        // while deletions are gathered and removed in a single
                                        // call. Any other status is ignored.
                                        HandleCreateAttachment(writableDb, data, entry.Key);
                                        break;

                                    case ObjStatus.CrudStatus.Delete:
                                        attachments.Add(entry.Key);
                                        break;
                                }
                            }

                            if (attachments.Count > 0)
                            {
                                //delete db data
                                mAttachmentManager.DeleteBySelectedFarm(writableDb, attachments);
                                attachments.Clear();
                            }
                        }

                        // This single commit covers both the property updates and the attachment
                        // changes made above.
                        writableDb.Commit();
                        return PackageTaskResult(result);
                    }
                });
        }

        /// <summary>
        /// First throws if the tracked id has no matching object in Objects. Setting ObjectId ties
        /// the new attachment to this delivery before it is inserted.
        /// </summary>
        private void HandleCreateAttachment(DatabaseUnitOfWork writableDb, FeedDeliveryData data, string objId)
        {
            var attachment = data.AttachmentTracking.Objects.First(o => o.Id == objId);
            attachment.ObjectId = data.FeedDelivery.Id;
            mAttachmentManager.CreateBySelectedFarm(writableDb, attachment);
        }

        #endregion task: set data

        #region task: delete data

        /// <summary>
        /// Deletes the delivery by id only. No attachment rows are touched here.
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(FeedDeliveryData data)
        {
            return PerformTask(nameof(SiloFeedDeliveryEditController) + "." + nameof(DeleteData),
                (ct) =>
                {
                    using (var writableDb = mDbService.CreateWritable(true))
                    {
                        var result = mFeedDeliveryActivityManager.DeleteBySelectedFarm(
                                writableDb, data.FeedDelivery.Id
                                );

                        writableDb.Commit();
                        return PackageTaskResult(result);
                    }
                });
        }

        #endregion task: delete data

        #region initialization

        /// <summary>
        /// Appends to the existing property list. A property that is already read-only stays
        /// read-only, and every property becomes read-only when write permission is missing.
        /// </summary>
        public void InitializeProperties(FeedDeliveryData obj)
        {
            //obj properties
            var properties = mFeedDeliveryActivityManager.GetConcretePropertyListAndInit(obj.FeedDelivery).Select(p =>
            {
                //many properties could be set to readonly
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
            obj.FeedDeliveryProperties.AddRange(properties);

            //attachment property
            var attachmentProperty = new AttachmentProperty();
            attachmentProperty.Obj = obj;
            attachmentProperty.Initialize();
            // The attachment property goes right after the last property in the
            // delivery-information category. Example: categories [a, deliveryinformation,
            // deliveryinformation, b] give lastIndex 2, so it is inserted at 3, ahead of b. With
            // no such category it is appended at the end.
            var lastIndex = obj.FeedDeliveryProperties.FindLastIndex(p => (p.Metadata.Category == "deliveryinformation"));
            if (lastIndex >= 0)
            {
                obj.FeedDeliveryProperties.Insert(lastIndex + 1, attachmentProperty);
            }
            else
            {
                obj.FeedDeliveryProperties.Add(attachmentProperty);
            }
        }

        #endregion initialization

        #region data communication

        /// <summary>
        /// The order is fixed: InitializeProperties must fill the property list before
        /// UpdateGetProperties searches it for the silo property.
        /// </summary>
        private MilezoEventArgs<FeedDeliveryData> CreateResult(DatabaseUnitOfWork readableDb, string id)
        {
            var result = new FeedDeliveryData();
            var dbResult = mFeedDeliveryActivityManager.GetData(readableDb, id);
            //initialize feed-delivery
            result.FeedDelivery = dbResult;
            InitializeProperties(result);
            //post-process for feed-delivery
            UpdateGetObject(readableDb, result);
            //post-process for feed-delivery-properties
            UpdateGetProperties(result);

            MilezoEventArgs<FeedDeliveryData> data = new MilezoEventArgs<FeedDeliveryData>();
            data.Data = result;
            return data;
        }

        /// <summary>
        /// Rebuilds only the property list and the silo lock. Attachments and component or supplier
        /// ids are kept as they were serialized, since UpdateGetObject is not called.
        /// </summary>
        public FeedDeliveryData RestoreInstance(string value)
        {
            var obj = value.Deserialize<FeedDeliveryData>();
            InitializeProperties(obj);
            UpdateGetProperties(obj);
            return obj;
        }
        #endregion data communication

        #region misc

        /// <summary>
        /// Returns null when the id is empty, the component is missing, or the component has no
        /// supplier.
        /// </summary>
        private string GetFeedSupplierIdByComponent(DatabaseUnitOfWork readableDb, string componentId)
        {
            if (!string.IsNullOrEmpty(componentId))
            {
                var component = mComponentManager.GetData(readableDb, componentId);
                //if component has feed supplier then set it to feed delivery
                if (component != null && !string.IsNullOrEmpty(component.FeedSupplierId))
                {
                    return component.FeedSupplierId;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the ids of properties whose values were changed so the caller can refresh them.
        /// The list is empty, and the current supplier is kept, when the component gives no
        /// supplier.
        /// </summary>
        public virtual List<string> HandleComponentUpdated(FeedDeliveryData data)
        {
            var updatedIdList = new List<string>();
            
            using (var readableDb = mDbService.CreateReadable())
            {
                var feedSupplierId = GetFeedSupplierIdByComponent(readableDb, data.FeedDelivery.ComponentId);
                if (!string.IsNullOrEmpty(feedSupplierId))
                {
                    //set feed supplier id to feed delivery data object
                    data.FeedDelivery.FeedSupplierId = feedSupplierId;
                    updatedIdList.Add(FeedSupplierIdProperty.METADATA_ID);
                    //update feed supplier id property
                    var feedSupplierIdProperty = data.FeedDeliveryProperties.Find(p => p.Metadata.Id == FeedSupplierIdProperty.METADATA_ID);
                    // The property's displayed value is kept in step with the record, so the form
                    // and the later save agree.
                    feedSupplierIdProperty.Value = data.FeedDelivery.FeedSupplierId;
                    //make feed supplier id to be dirty for update
                    if (!data.DirtyIdList.Contains(FeedSupplierIdProperty.METADATA_ID))
                    {
                        data.DirtyIdList.Add(FeedSupplierIdProperty.METADATA_ID);
                    }
                }
            }
            

            return updatedIdList;
        }

        #endregion misc
    }
}
