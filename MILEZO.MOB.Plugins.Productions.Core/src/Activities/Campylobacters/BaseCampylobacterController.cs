/*
 * Shared controller logic for campylobacter sample activities: it prepares a new or existing
 * sample for an editing form together with its property list, and saves and restores that form
 * state as JSON. GetAddData and GetEditData each open a read unit of work and fetch the location's
 * production data from ProductionsHelper. From that data they derive a minimum activity date one
 * tick after the root activity and pass it to GetPropertiesWithData, which also applies the write
 * permission. The same minimum is kept in CampylobacterData, so RestoreInstance can rebuild the
 * properties without asking for production data again.
 */
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters
{
    /// <summary>
    /// Form state passed between the controller and its caller; MinDateTick is stored beside the
    /// model so a restored form can reapply the same date limit.
    /// </summary>
    public class CampylobacterData<T> where T: IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }
    }

    public abstract class BaseCampylobacterController<TData, TDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, ICampylobacter, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly VeterinarianManager mVeterinarianManager;
        protected readonly ProductionsHelper mProductionHelper;

        public virtual string Title { get { return ProductionsStrings.Campylobacter_Title; } }

        /// <summary>
        /// Read on each call and applied to every property in UpdateObjPropertyReadOnly, so a
        /// permission change takes effect the next time properties are built.
        /// </summary>
        public virtual bool HasWritePermission
        {
            get { return Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_BROILER_ACTIVITY); }
        }

        protected BaseCampylobacterController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            TDataManager campylobacterManager, VeterinarianManager veterinarianManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, campylobacterManager)
        {
            this.mVeterinarianManager = veterinarianManager;
            mProductionHelper = productionHelper;
        }

        public virtual Task<MilezoEventArgs<CampylobacterData<TData>>> GetAddData(string locationId)
        {
            return PerformTask("BaseCampylobacterController" + "." + nameof(GetAddData), delegate (CancellationToken ct)
            {
                using (DatabaseUnitOfWork readDb = mDbService.CreateReadable())
                {
                    // A new sample starts at the current UTC time, and its veterinarian comes from
                    // GetFirstIdIfOnlyOneData on the veterinarian manager.
                    var campylobacter = new TData()
                    {
                        LocationId = locationId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                        VeterinarianId = this.mVeterinarianManager.GetFirstIdIfOnlyOneData(readDb),
                    };

                    // Production data is looked up as of now. The +1 makes the limit strict: with
                    // a root activity tick of 1000 the earliest allowed date is 1001, so a sample
                    // cannot share the root activity's tick.
                    var data = mProductionHelper.GetLocationProductionData(readDb, locationId, DateTime.UtcNow.Ticks);
                    var retData = new CampylobacterData<TData>
                    {
                        MinDateTick = data.RootActivityTick + 1,
                        ModelData = new ModelData<TData>
                        {
                            Model = campylobacter,
                            Properties = GetPropertiesWithData(campylobacter, data.RootActivityTick + 1)
                        }
                    };
                    return PackageTaskResult<CampylobacterData<TData>>(retData);
                }
            });
        }

        public virtual Task<MilezoEventArgs<CampylobacterData<TData>>> GetEditData(string campylobacterId)
        {
            return PerformTask("BaseCampylobacterController" + "." + nameof(GetEditData), delegate (CancellationToken ct)
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    var campylobacter = mManager.GetData(readableDb, campylobacterId);
                    // An unknown id ends the task with the null-object error result instead of
                    // throwing.
                    if (campylobacter == null)
                    {
                        return PackageTaskNullObjError<CampylobacterData<TData>>();
                    }

                    // Runs before any property is built, so an older sample never reaches the
                    // form.
                    this.ValidateIsMostRecentCampylobacter(readableDb, campylobacter);

                    // Looked up as of the sample's own tick rather than now, so the date limit is
                    // derived from the location as it stood at that tick.
                    var data = mProductionHelper.GetLocationProductionData(readableDb, campylobacter.LocationId, campylobacter.ActivityTick.Value);
                    var retData = new CampylobacterData<TData>
                    {
                        MinDateTick = data.RootActivityTick + 1,
                        ModelData = new ModelData<TData>
                        {
                            Model = campylobacter,
                            Properties = GetPropertiesWithData(campylobacter, data.RootActivityTick + 1)
                        }
                    };
                    return PackageTaskResult<CampylobacterData<TData>>(retData);
                }
            });
        }

        public virtual string SaveInstanceState(CampylobacterData<TData> data)
        {
            // The whole CampylobacterData is serialized, including MinDateTick, which
            // RestoreInstance needs.
            return ObjectToJsonExtensions.Serialize(data);
        }

        public virtual CampylobacterData<TData> RestoreInstance(string value)
        {
            var data = ObjectToJsonExtensions.Deserialize<CampylobacterData<TData>>(value);

            // Properties are rebuilt from the restored model and the saved MinDateTick, so the
            // date minimum and read-only flags are set again by GetPropertiesWithData rather than
            // taken from the JSON.
            data.ModelData.Properties = this.GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var additionalProp = new List<string>();
            // The base version only marks the changed property dirty and reports no further
            // properties; an override can return more metadata ids.
            data.SetDirty(propertyMetaId);
            return additionalProp;
        }

        /// <summary>
        /// Builds the properties from the manager; the activity date may not be earlier than
        /// minDateTick, and without write permission every field is read-only.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData campylobacter, long minDateTick)
        {
            var properties = mManager.GetPropertyListAndInit(campylobacter);
            // If the activity date property is missing or is not a date-time property, the pattern
            // match fails and no minimum is set.
            if (properties.Find(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = minDateTick;
            }
            // Every property passes through the read-only update, including the date property just
            // adjusted.
            return properties.Select(UpdateObjPropertyReadOnly).ToList();
        }

        /// <summary>
        /// A sample can be edited only while no later sample exists for its house; otherwise this
        /// throws, which ends the calling task with an error.
        /// </summary>
        protected void ValidateIsMostRecentCampylobacter(DatabaseUnitOfWork readableDb, TData campylobacter)
        {
            var locationId = campylobacter.LocationId;
            var activityTick = campylobacter.ActivityTick;
            // Any sample at the same location with a strictly later tick counts; one with the same
            // tick does not.
            if (mManager.GetAllQuery(readableDb).Where(x => x.LocationId == locationId && x.ActivityTick > activityTick).Count() > 0)
            {
                throw new InvalidOperationException(ProductionsStrings.Campylobacter_NotMostRecentError);
            }
        }

        /// <summary>
        /// Mutates the property's metadata in place and returns the same object, so it can be used
        /// directly in Select; permission can only make a field read-only, never make a read-only
        /// field writable.
        /// </summary>
        private IObjProperty UpdateObjPropertyReadOnly(IObjProperty p)
        {
            //if it is already read only, no need to update
            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !this.HasWritePermission;
            return p;
        }
    }
}
