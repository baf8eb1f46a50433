/*
 * Builds and saves the form data for recording a feed delivery into a silo. GetData runs GetResult
 * through the base class's PerformTask. GetResult stamps a delivery and a fill-level record with
 * the current time, works out each configured silo's current fill level and whether a new reading
 * is due, picks a default silo, component and supplier, and then InitializeProperties builds the
 * editable property list. SetData validates the delivery properties, then writes the delivery, an
 * optional fill level and the attachment changes in one writable unit of work that is committed at
 * the end. RestoreInstanceState rebuilds the property list on deserialized data, and
 * HandleComponentUpdated refreshes the supplier after the component changes.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Data.Helper;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Silo;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using MILEZO.MOB.Helper;
using MILEZO.MOB.Data.Permissions;
using FeedSupplierIdProperty = MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property.FeedSupplierIdProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FeedDeliveries.Controllers.Add
{
    /// <summary>
    /// Controller behind the add-feed-delivery screen; each public data method opens its own
    /// database unit of work instead of keeping one open between calls.
    /// </summary>
    public class SiloFeedDeliveryController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Used for validation, the property list and creating the delivery; mFeedDeliveryManager,
        /// of the same type, is used only to read a silo's past deliveries.
        /// </summary>
        private readonly SiloFeedDeliveryManager mFeedDeliveryActivityManager;
        private readonly SiloManager mSiloManager;
        private readonly SiloFillLevelManager mFillLevelManager;
        private readonly SiloFeedDeliveryManager mFeedDeliveryManager;
        private readonly AttachmentManager mAttachmentManager;
        private readonly ComponentManager mComponentManager;
        private readonly FeedSupplierManager mFeedSupplierManager;
        private readonly IInputOutputHelper mIoHelper;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly ChickenBroilerFeedConsumptionManager mChickenFeedConsumptionManager;
        private readonly TurkeyBroilerFeedConsumptionManager mTurkeyFeedConsumptionManager;
        private readonly DuckBroilerFeedConsumptionManager mDuckFeedConsumptionManager;
        private readonly LayerCommercialFeedConsumptionManager mLayerCommercialFeedConsumptionManager;
        /// <summary>
        /// Checked again on every access; InitializeProperties uses it to make fields read-only for
        /// users without the silo-activity write permission.
        /// </summary>
        public bool HasWritePermission { get => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY); }

        /// <summary>
        /// The base class receives the provider's medium-priority scheduler, and PerformTask calls
        /// go through the base class.
        /// </summary>
        public SiloFeedDeliveryController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, ApplicationSettings appSettings,
            SiloFeedDeliveryManager feedDeliveryActivityManager, SiloManager siloManager, SiloFillLevelManager fillLevelManager,
            SiloFeedDeliveryManager feedDeliveryManager, AttachmentManager attachmentManager,
            ComponentManager componentManager, FeedSupplierManager feedSupplierManager,
            IInputOutputHelper ioHelper, FarmTimeZoneHelper farmTimeZoneHelper,
            ChickenBroilerFeedConsumptionManager chickenFeedConsumptionManager,
            TurkeyBroilerFeedConsumptionManager turkeyFeedConsumptionManager,
            DuckBroilerFeedConsumptionManager duckFeedConsumptionManager,
            LayerCommercialFeedConsumptionManager layerCommercialFeedConsumptionManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mAppSettings = appSettings;
            this.mFeedDeliveryActivityManager = feedDeliveryActivityManager;
            this.mSiloManager = siloManager;
            this.mFillLevelManager = fillLevelManager;
            this.mFeedDeliveryManager = feedDeliveryManager;
            this.mAttachmentManager = attachmentManager;
            this.mComponentManager = componentManager;
            this.mFeedSupplierManager = feedSupplierManager;
            this.mIoHelper = ioHelper;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;
            this.mChickenFeedConsumptionManager = chickenFeedConsumptionManager;
            this.mTurkeyFeedConsumptionManager = turkeyFeedConsumptionManager;
            this.mDuckFeedConsumptionManager = duckFeedConsumptionManager;
            this.mLayerCommercialFeedConsumptionManager = layerCommercialFeedConsumptionManager;
        }

        /// <summary>
        /// The work inside the task runs synchronously and is wrapped with Task.FromResult; a null
        /// or empty siloId lets GetResult choose a default silo.
        /// </summary>
        public Task<MilezoEventArgs<FeedDeliveryData>> GetData(String siloId)
        {
            return PerformTask<MilezoEventArgs<FeedDeliveryData>>("SiloFeedDeliveryController.GetData",
                ct =>
                {
                    return Task.FromResult(new MilezoEventArgs<FeedDeliveryData>()
                    {
                        Data = this.GetResult(siloId)
                    });
                });
        }

        public Task<MilezoEventArgs> SetData(FeedDeliveryData data)
        {
            return PerformTask<MilezoEventArgs>("SiloFeedDeliveryController.SetData",

                ct =>
                {
                    // All writes below share this unit of work and become permanent only at
                    // Commit, so an early return on a validation error leaves nothing saved.
                    using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable(true))
                    {
                        // Validate
                        foreach (IObjProperty op in this.mFeedDeliveryActivityManager.GetPropertyList())
                        {
                            // Each property is bound to the submitted delivery and initialized
                            // before Validate, so it checks the incoming values; the first error
                            // found ends SetData.
                            BaseObjProperty<SiloFeedDelivery> bop = op as BaseObjProperty<SiloFeedDelivery>;
                            bop.Obj = data.FeedDelivery;
                            bop.Initialize();

                            MobErrorInfo error = op.Validate();
                            if (error != null)
                            {
                                return PackageTaskError(error);
                            }
                        }

                        // The delivery is created before the fill level and the attachments, which
                        // are then tied to it by time or by its Id.
                        mFeedDeliveryActivityManager.CreateBySelectedFarm(writableDb, data.FeedDelivery);

                        if (data.SetFillLevel)
                        {
                            // Places the reading one second after the delivery, so it always comes
                            // after it; a delivery at tick T gives a reading at T + 10,000,000.
                            // This replaces the one-tick offset set in GetResult.
                            data.FillLevel.ActivityTick = data.FeedDelivery.ActivityTick + TimeSpan.TicksPerSecond;
                            mFillLevelManager.CreateBySelectedFarm(writableDb, data.FillLevel);
                        }

                        List<String> removeList = new List<String>();
                        // If attachment storage cannot be prepared, the attachment changes are
                        // skipped, but the delivery and the fill level are still committed.
                        if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
                        {
                            // Created attachments are written one at a time, deletions are
                            // collected for a single batch call, and any other status is ignored.
                            foreach (KeyValuePair<String, ObjStatus> kv in data.AttachmentTracking.ObjStatus)
                            {
                                switch (kv.Value.Status)
                                {
                                    case ObjStatus.CrudStatus.Create:
                                        HandleCreateAttachment(writableDb, data, kv.Key);
                                        break;

                                    case ObjStatus.CrudStatus.Delete:
                                        removeList.Add(kv.Key);
                                        break;
                                }
                            }

                            if (removeList.Count > 0)
                            {
                                this.mAttachmentManager.DeleteBySelectedFarm(writableDb, removeList);
                                removeList.Clear();
                            }
                        }


                        // Without this call, the work done in the writable unit of work is not
                        // committed.
                        writableDb.Commit();
                        return Task.FromResult(new MilezoEventArgs());
                    }
                });
        }

        /// <summary>
        /// First throws if the tracking status names an id that is not in Objects; the attachment
        /// is pointed at the delivery's Id as it stands after the delivery was created.
        /// </summary>
        private void HandleCreateAttachment(DatabaseUnitOfWork writableDb, FeedDeliveryData data, String objId)
        {
            Attachment a = data.AttachmentTracking.Objects.First(o => o.Id == objId);
            a.ObjectId = data.FeedDelivery.Id;
            this.mAttachmentManager.CreateBySelectedFarm(writableDb, a);
        }

        /// <summary>
        /// Builds a fresh FeedDeliveryData for siloId; every value here is a default that the user
        /// can change on the form.
        /// </summary>
        private FeedDeliveryData GetResult(string siloId)
        {
            FeedDeliveryData data = new FeedDeliveryData();

            // Initialize with default data
            data.FeedDelivery.SiloId = siloId;
            // Times are stored as UTC ticks and turned into farm-local time only when the reading
            // age is compared.
            data.FeedDelivery.ActivityTick = DateTime.UtcNow.Ticks;

            data.FillLevel.SiloId = siloId;
            data.FillLevel.ActivityTick = data.FeedDelivery.ActivityTick + 1;
            data.FillLevel.SourceType = 1;

            using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
            {
                // Ordering by Priority fills data.Silos in priority order; silos that are not
                // configured are left out of the dictionary entirely.
                List<Silo> silos = this.mSiloManager.GetDataQueryBySelectedFarm(readableDb)
                    .OrderBy(x => x.Priority).ToList();
                // Holds the latest reading of each silo and is searched per silo below; a silo
                // with no reading gets null from Find.
                List<SiloFillLevel> siloFillLevels = this.mFillLevelManager.GetAllLatestFillLevel(readableDb).ToList();
                TimeZoneInfo timeZoneInfo = mFarmTimeZoneHelper.FarmTimeZoneInfo;
                foreach (Silo silo in silos)
                {
                    if (silo.IsConfigured())
                    {
                        SiloData siloData = new SiloData()
                        {
                            Id = silo.Id,
                            ComponentId = silo.ComponentId,
                            Capacity = silo.Capacity
                        };
                        data.Silos.Add(silo.Id, siloData);

                        List<SiloFeedDelivery> siloFeedDeliveries = this.mFeedDeliveryManager.GetAllFeedDeliveryBySiloId(readableDb, silo.Id).ToList();
                        SiloFillLevel siloFillLevel = siloFillLevels.Find(x => x.SiloId == silo.Id);
                        List<ChickenBroilerFeedConsumption> broiler1Consumptions = this.mChickenFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
                        List<TurkeyBroilerFeedConsumption> broiler2Consumptions = this.mTurkeyFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
                        List<DuckBroilerFeedConsumption> duckConsumptions = this.mDuckFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
                        List<LayerCommercialFeedConsumption> layerConsumptions = this.mLayerCommercialFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
                        // The current level starts from the latest reading and is adjusted by the
                        // silo's deliveries and by the four kinds of flock feed consumption.
                        decimal fillLevels = SiloCalculation.GetSiloCurrentFillLevel(siloFillLevel, siloFeedDeliveries, broiler1Consumptions, broiler2Consumptions, duckConsumptions, layerConsumptions);
                        siloData.FillLevel = fillLevels;

                        // A reading is due when the delivery time is at least
                        // MAXIMUM_FILL_LEVEL_DAYS after the last reading, measured in farm-local
                        // time; a reading taken 2.5 days earlier gives TotalDays 2.5, which is
                        // compared against that limit.
                        DateTime deliveryTime = data.FeedDelivery.ActivityTick.Value.ToDateTimeInTimeZone(timeZoneInfo);
                        if (siloFillLevel != null && siloFillLevel.ActivityTick != null)
                        {
                            DateTime fillLevelTime = siloFillLevel.ActivityTick.Value.ToDateTimeInTimeZone(timeZoneInfo);
                            siloData.IsFillLevelRequired = (deliveryTime - fillLevelTime).TotalDays >= AppConstants.MAXIMUM_FILL_LEVEL_DAYS;
                        }
                        else
                        {
                            // With no reading, the age is counted from the silo's creation; if the
                            // creation time is missing, the delivery time is used, so the age is
                            // 0.
                            DateTime siloCreatedTime = silo.CreatedTime == null ? deliveryTime : silo.CreatedTime.Value.ToDateTimeInTimeZone(timeZoneInfo);
                            siloData.IsFillLevelRequired = (deliveryTime - siloCreatedTime).TotalDays >= AppConstants.MAXIMUM_FILL_LEVEL_DAYS;
                        }

                        // Only the requested silo, and only if it is configured, pre-fills the
                        // component, the supplier and the reading amount with its computed fill
                        // level.
                        if (data.FeedDelivery.SiloId == siloData.Id)
                        {
                            data.FeedDelivery.ComponentId = siloData.ComponentId;
                            data.FeedDelivery.FeedSupplierId = this.GetFeedSupplierIdByComponent(readableDb, silo.ComponentId);
                            data.FillLevel.Amount = siloData.FillLevel;
                        }
                    }
                }

                // This runs only when no silo id was passed; a given id for an unconfigured silo
                // keeps its value. The fallback takes the first silo with a capacity in query
                // order, not by priority, and does not set the reading amount.
                if (String.IsNullOrEmpty(data.FeedDelivery.SiloId))
                {
                    Silo silo = this.mSiloManager.GetDataQueryBySelectedFarm(readableDb).Where(x => x.Capacity != null).FirstOrDefault();
                    if (silo is object)
                    {
                        data.FeedDelivery.SiloId = silo.Id;
                        data.FeedDelivery.ComponentId = silo.ComponentId;
                        data.FeedDelivery.FeedSupplierId = this.GetFeedSupplierIdByComponent(readableDb, silo.ComponentId);
                        data.FillLevel.SiloId = silo.Id;
                    }
                }

                // With exactly one component on the farm and none chosen yet, that component is
                // used, along with its supplier if it has one.
                if (this.mComponentManager.GetDataQueryBySelectedFarm(readableDb).Count() == 1 && String.IsNullOrEmpty(data.FeedDelivery.ComponentId))
                {
                    Component component = this.mComponentManager.GetDataQueryBySelectedFarm(readableDb).First();
                    data.FeedDelivery.ComponentId = component.Id;
                    if (component is object && !String.IsNullOrEmpty(component.FeedSupplierId))
                    {
                        data.FeedDelivery.FeedSupplierId = component.FeedSupplierId;
                    }
                }

                // A farm with exactly one supplier always gets that supplier, overriding any
                // supplier taken from the component.
                if (this.mFeedSupplierManager.GetDataQueryBySelectedFarm(readableDb).Count() == 1)
                {
                    FeedSupplier supplier = this.mFeedSupplierManager.GetDataQueryBySelectedFarm(readableDb).First();
                    data.FeedDelivery.FeedSupplierId = supplier.Id;
                }

                // Copy the data model properties for consistency and changing
                InitializeProperties(readableDb, data);
            }
            return data;
        }

        /// <summary>
        /// Property order is kept: the delivery fields come first, the attachment field goes right
        /// after the last delivery-information field, and then come set-fill-level, current level,
        /// new level and new percentage.
        /// </summary>
        private void InitializeProperties(DatabaseUnitOfWork readableDb, FeedDeliveryData data)
        {
            // ReadOnly is OR-ed with the missing permission, so fields the manager already marks
            // read-only stay read-only for every user.
            List<BaseObjProperty<SiloFeedDelivery>> feedDeliveryProperties = this.mFeedDeliveryActivityManager.GetConcretePropertyListAndInit(data.FeedDelivery)
                .Select(p => { p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission; return p; })
                .ToList();
            data.FeedDeliveryProperties.AddRange(feedDeliveryProperties);

            AttachmentProperty attachmentProperty = new AttachmentProperty()
            {
                Obj = data
            };
            attachmentProperty.Initialize();
            // If the last "deliveryinformation" field is at index 3, the attachment field goes to
            // index 4; if there is none, it is appended at the end.
            int pIndex = data.FeedDeliveryProperties.FindLastIndex(p => p.Metadata.Category == "deliveryinformation");
            if (pIndex >= 0)
            {
                data.FeedDeliveryProperties.Insert(pIndex + 1, attachmentProperty);
            }
            else
            {
                data.FeedDeliveryProperties.Add(attachmentProperty);
            }

            SetFillLevelProperty setFillLevelProperty = new SetFillLevelProperty()
            {
                Obj = data
            };
            setFillLevelProperty.Metadata.ReadOnly = !HasWritePermission;
            setFillLevelProperty.Initialize();
            data.FeedDeliveryProperties.Add(setFillLevelProperty);

            CurrentFillLevelProperty currentFillLevelProperty = new CurrentFillLevelProperty(mAppSettings)
            {
                Obj = data
            };
            currentFillLevelProperty.Initialize();
            data.FeedDeliveryProperties.Add(currentFillLevelProperty);

            NewFillLevelProperty newFillLevelProperty = new NewFillLevelProperty(mAppSettings)
            {
                Obj = data
            };
            // The new-level fields can be edited and are required only when the user has chosen to
            // set a fill level; without write permission they stay read-only either way.
            newFillLevelProperty.Metadata.ReadOnly = !data.SetFillLevel || !HasWritePermission;
            newFillLevelProperty.Metadata.Required = data.SetFillLevel;
            newFillLevelProperty.Initialize();
            data.FeedDeliveryProperties.Add(newFillLevelProperty);

            NewFillPercentageProperty newFillPercentageProperty = new NewFillPercentageProperty()
            {
                Obj = data
            };
            newFillPercentageProperty.Metadata.ReadOnly = !data.SetFillLevel || !HasWritePermission;
            newFillPercentageProperty.Metadata.Required = data.SetFillLevel;
            newFillPercentageProperty.Initialize();
            data.FeedDeliveryProperties.Add(newFillPercentageProperty);
        }

        /// <summary>
        /// Returns the serialized form data so the screen can be restored later with
        /// RestoreInstanceState.
        /// </summary>
        public string SaveInstanceState(FeedDeliveryData data)
        {
            return data.Serialize();
        }

        public FeedDeliveryData RestoreInstanceState(String value)
        {
            // The property list is rebuilt from the deserialized data, so the fields reflect the
            // restored values and the current write permission.
            FeedDeliveryData data = value.Deserialize<FeedDeliveryData>();
            using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
            {
                this.InitializeProperties(readableDb, data);
            }
            return data;
        }

        /// <summary>
        /// Returns false only when a reading is due for the selected silo and the user has not
        /// chosen to set one. A missing or unknown silo needs no reading.
        /// </summary>
        public bool CheckFillLevelRequirement(FeedDeliveryData data)
        {
            String siloId = data.FeedDelivery.SiloId;
            bool isFillLevelRequired = siloId != null && data.Silos.ContainsKey(siloId) && data.Silos[siloId].IsFillLevelRequired;
            // Using & on two bools evaluates both sides and gives the same result as &&.
            if (!data.SetFillLevel & isFillLevelRequired)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for an empty id, an unknown component or a component that has no supplier,
        /// so callers keep their current supplier.
        /// </summary>
        private String GetFeedSupplierIdByComponent(DatabaseUnitOfWork readableDb, String componentId)
        {
            if (!String.IsNullOrEmpty(componentId))
            {
                Component c = this.mComponentManager.GetData(readableDb, componentId);
                if (c is object && !String.IsNullOrEmpty(c.FeedSupplierId))
                {
                    return c.FeedSupplierId;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the ids of the properties whose values were changed so the caller can refresh
        /// them; the list is empty, and the supplier is unchanged, when the new component has no
        /// supplier. The Find below needs InitializeProperties to have already added the supplier
        /// property.
        /// </summary>
        public virtual List<String> HandleComponentUpdated(FeedDeliveryData data)
        {
            List<String> updatedIdList = new List<String>();

            using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
            {
                String feedSupplierId = GetFeedSupplierIdByComponent(readableDb, data.FeedDelivery.ComponentId);
                if (!String.IsNullOrEmpty(feedSupplierId))
                {
                    data.FeedDelivery.FeedSupplierId = feedSupplierId;
                    updatedIdList.Add(FeedSupplierIdProperty.METADATA_ID);
                    data.FeedDeliveryProperties.Find(p => p.Metadata.Id == FeedSupplierIdProperty.METADATA_ID).Value = data.FeedDelivery.FeedSupplierId;
                    // Marks the supplier field as changed at most once, even after repeated
                    // component changes.
                    if (!data.DirtyIdList.Contains(FeedSupplierIdProperty.METADATA_ID))
                    {
                        data.DirtyIdList.Add(FeedSupplierIdProperty.METADATA_ID);
                    }
                }
            }
            return updatedIdList;
        }
    }
}
