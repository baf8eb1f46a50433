/*
 * Base controller for house-empty forms. It builds a new record for a location or loads one by id,
 * pairs the model with its property list and a minimum date tick, and keeps that state across save
 * and restore. All three entry points build their properties through GetPropertiesWithData, so
 * they share the same date bound and permission rules.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty
{
    public abstract class BaseHouseEmptyController<TData, TDataManager> : BaseActivityController<TData, TDataManager> where TData : class, IHouseEmpty, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly ProductionsHelper mProductionHelper;
        public virtual string Title => ProductionsStrings.HouseEmpty_Title;

        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

        /// <summary>
        /// False for null data. Otherwise the record's SourceType, compared as an int, must equal
        /// SourceType.FarmBookPro, and write permission must hold.
        /// </summary>
        public virtual bool HasDeletePermission(TData data) => data != null && data.SourceType == (int)SourceType.FarmBookPro && HasWritePermission;

        protected BaseHouseEmptyController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager houseEmptyManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, houseEmptyManager)
        {
            mProductionHelper = productionHelper;
        }

        public virtual Task<MilezoEventArgs<HouseEmptyData<TData>>> GetAddData(string locationId)
        {
            // Runs inside PerformTask. The readable unit of work is disposed when the lambda
            // returns, after the properties are built.
            return PerformTask("BaseHouseEmptyController.GetAddData", (ct) =>
            {
                using (var unitOfWork = mDbService.CreateReadable())
                {
                    // The tick used for this lookup and the record's ActivityTick come from
                    // separate UtcNow reads, so the two can differ by a few ticks.
                    var productionData = mProductionHelper.GetLocationProductionData(unitOfWork, locationId, DateTime.UtcNow.Ticks);
                    var obj = new TData()
                    {
                        LocationId = locationId,
                        MoveInId = productionData.MoveInId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                    };
                    var data = new HouseEmptyData<TData>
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
        /// Loads the house-empty record by id for editing.
        /// </summary>
        public virtual Task<MilezoEventArgs<HouseEmptyData<TData>>> GetEditData(string houseEmptyId)
        {
            return PerformTask("BaseHouseEmptyController.GetEditData", (ct) =>
            {
                using (var unitOfWork = mDbService.CreateReadable())
                {
                    var obj = mManager.GetData(unitOfWork, houseEmptyId);
                    // A missing id yields the null-object error result instead of data.
                    if (obj == null)
                    {
                        return PackageTaskNullObjError<HouseEmptyData<TData>>();
                    }
                    var data = new HouseEmptyData<TData>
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

        public string SaveInstanceState(HouseEmptyData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Rebuilds Properties from the restored model with its saved MinDateTick, so the date
        /// bound and read-only flags are applied again.
        /// </summary>
        public HouseEmptyData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<HouseEmptyData<TData>>();
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Marks the changed property dirty. The returned list of ids to reload is empty here, and
        /// overrides can fill it.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var propsNeedReload = new List<string>();
            data.SetDirty(propertyMetaId);

            return propsNeedReload;
        }

        /// <summary>
        /// Builds the properties from the manager; the activity date may not be earlier than
        /// minDateTick, subclasses adjust the list in UpdatePropertiesData, and without write
        /// permission every field is read-only.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData obj, long minDateTick = 0)
        {
            var properties = mManager.GetPropertyListAndInit(obj);
            // Only a property with the activity-tick id that is also a date-time property gets the
            // bound; if none matches, nothing is set.
            if (properties.Find(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = minDateTick;
            }
            // The subclass hook runs after the date bound and before the permission pass, so it
            // sees the bounded date, but it can't make a field writable without permission.
            properties = UpdatePropertiesData(properties, obj, minDateTick);
            properties.ForEach(p => p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission);
            return properties;
        }

        public virtual List<IObjProperty> UpdatePropertiesData(List<IObjProperty> properties, TData obj, long minDateTick)
        {
            return properties;
        }
    }
}
