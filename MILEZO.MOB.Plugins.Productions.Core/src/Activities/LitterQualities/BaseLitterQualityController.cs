/*
 * Base controller for litter-quality forms. It creates a record for a location or loads one by id,
 * pairs it with a property list and a minimum date tick, and serializes that state for restore.
 * GetPropertiesWithData bounds the activity date and makes fields read-only without write
 * permission. It has no subclass hook for adjusting the property list.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities
{
    public abstract class BaseLitterQualityController<TData, TDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, ILitterQuality, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly ProductionsHelper mProductionHelper;
        public virtual string Title => ProductionsStrings.LitterQuality_Title;

        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

        protected BaseLitterQualityController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager litterQualityManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, litterQualityManager)
        {
            mProductionHelper = productionHelper;
        }

        public virtual Task<MilezoEventArgs<LitterQualityData<TData>>> GetAddData(string locationId)
        {
            return PerformTask("BaseLitterQualityController.GetAddData", (ct) =>
            {
                using (var unitOfWork = mDbService.CreateReadable())
                {
                    // The new record gets only a location and the current time; no move-in id is
                    // set here.
                    var obj = new TData()
                    {
                        LocationId = locationId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                    };
                    // The lookup runs after the model is created and uses its own UtcNow read, so
                    // its tick can differ slightly from ActivityTick.
                    var productionData = mProductionHelper.GetLocationProductionData(unitOfWork, locationId, DateTime.UtcNow.Ticks);
                    // Keeps the date strictly after the root activity: a RootActivityTick of 5000
                    // gives a minimum of 5001.
                    var data = new LitterQualityData<TData>
                    {
                        MinDateTick = productionData.RootActivityTick + 1
                    };
                    data.ModelData = new ModelData<TData>
                    {
                        Model = obj,
                        Properties = GetPropertiesWithData(obj, data.MinDateTick)
                    };
                    return PackageTaskResult(data);
                }
            });
        }

        /// <summary>
        /// Loads an existing record for editing. If the id is not found, the model passed on is
        /// whatever GetData returns.
        /// </summary>
        public virtual Task<MilezoEventArgs<LitterQualityData<TData>>> GetEditData(string litterQualityId)
        {
            return PerformTask("BaseLitterQualityController.GetEditData", (ct) =>
            {
                using (var unitOfWork = mDbService.CreateReadable())
                {
                    var obj = mManager.GetData(unitOfWork, litterQualityId);
                    // A missing id returns the null-object error result, and no data is built.
                    if (obj == null)
                    {
                        return PackageTaskNullObjError<LitterQualityData<TData>>();
                    }
                    // A MinDateTick of zero puts no practical lower bound on the date when
                    // editing, and RestoreInstance reapplies that zero.
                    var data = new LitterQualityData<TData>
                    {
                        MinDateTick = 0,
                        ModelData = new ModelData<TData>
                        {
                            Model = obj,
                            Properties = GetPropertiesWithData(obj)
                        }
                    };
                    return PackageTaskResult(data);
                }
            });
        }

        public string SaveInstanceState(LitterQualityData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Properties are rebuilt from the restored model and its saved MinDateTick, so the date
        /// bound and the permission are applied again.
        /// </summary>
        public LitterQualityData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<LitterQualityData<TData>>();
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Marks the property dirty and returns an empty reload list, which overrides may fill.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var propsNeedReload = new List<string>();
            data.SetDirty(propertyMetaId);

            return propsNeedReload;
        }

        /// <summary>
        /// Builds the properties from the manager; the activity date may not be earlier than
        /// minDateTick, and without write permission every field is read-only.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData obj, long minDateTick = 0)
        {
            var properties = mManager.GetPropertyListAndInit(obj);
            // Only a date-time property with the activity-tick id is bounded; if none matches, the
            // list passes on unchanged.
            if (properties.Find(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = minDateTick;
            }
            return properties.Select(UpdateProperty).ToList();
        }

        private IObjProperty UpdateProperty(IObjProperty p)
        {
            // The flag is only ever added, so a field that is already read-only stays read-only
            // even with write permission. The permission is checked once per property.
            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
            return p;
        }
    }
}
