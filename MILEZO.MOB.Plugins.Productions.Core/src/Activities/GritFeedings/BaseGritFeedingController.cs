/*
 * Abstract base for grit-feeding controllers. Subclasses supply the add and edit loaders. This
 * class turns a model into its editable property list, applies the write permission to it, and
 * round-trips the form state through a string.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings
{
    public abstract class BaseGritFeedingController<TData, TDataManager> : BaseActivityController<TData, TDataManager> where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly ProductionsHelper mProductionHelper;
        public virtual string Title => ProductionsStrings.GritFeeding_Title;

        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

        protected BaseGritFeedingController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager gritFeedingManager,
            ProductionsHelper productionHelper) : base(schedulerProvider, dbService, gritFeedingManager)
        {
            mProductionHelper = productionHelper;
        }

        /// <summary>
        /// Abstract, so each subclass decides how to load defaults for a location and which minimum
        /// date tick to store.
        /// </summary>
        public abstract Task<MilezoEventArgs<GritFeedingData<TData>>> GetAddData(string locationId);
        public abstract Task<MilezoEventArgs<GritFeedingData<TData>>> GetEditData(string gritFeedingId);
        public string SaveInstanceState(GritFeedingData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Properties are rebuilt from the restored model and its saved MinDateTick, so read-only
        /// flags follow the write permission at restore time.
        /// </summary>
        public GritFeedingData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<GritFeedingData<TData>>();
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Marks the changed property dirty and returns an empty list; overrides may return the ids
        /// of properties that need reloading.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var propsNeedReload = new List<string>();
            data.SetDirty(propertyMetaId);

            return propsNeedReload;
        }

        /// <summary>
        /// Hook for subclasses that returns the list unchanged here. This base sets no minimum on
        /// the activity date itself, so any use of minDateTick has to happen in an override.
        /// </summary>
        public virtual List<IObjProperty> UpdatePropertiesData(List<IObjProperty> props, TData obj, long minDateTick)
        {
            return props;
        }

        /// <summary>
        /// Builds the properties from the manager, lets the subclass apply minDateTick in
        /// UpdatePropertiesData, and makes every field read-only without write permission.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData obj, long minDateTick)
        {
            return UpdatePropertiesData(mManager.GetPropertyListAndInit(obj), obj, minDateTick).Select(UpdateProperty).ToList();
        }

        private IObjProperty UpdateProperty(IObjProperty p)
        {
            // The flag is only ever added, never cleared, so a property that is already read-only
            // stays read-only even with write permission.
            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
            return p;
        }
    }
}
