/*
 * Shared base for vaccination activity forms across production types, following the treatment
 * controller's flow but with vaccines. GetAddData creates an unsaved vaccination at the current
 * time for the current user, prefilled from the farm's vaccine when it is the only one, and
 * GetEditData loads a stored vaccination. Both attach a property list whose activity date must
 * come after the location's root activity and whose fields lock without broiler-activity write
 * permission. Choosing a vaccine copies its dosage, unit, treatment days and waiting time into the
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations
{
/// <summary>
/// Form state exchanged with the UI and serialized between sessions; MinDateTick lets
/// RestoreInstance reapply the date limit.
/// </summary>
public class VaccinationData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }
    }

    public abstract class BaseVaccinationController<TData, TDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, IVaccination, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly VaccineManager mVaccineManager;
        protected readonly OrganizationUserMeManager mOrganizationUserMeManager;
        protected readonly ProductionsHelper mProductionHelper;



        public virtual string Title => ProductionsStrings.Vaccination_Title;

        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

        protected BaseVaccinationController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager treatmentManager
            , VaccineManager vaccineManager, OrganizationUserMeManager organizationUserMeManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, treatmentManager)
        {
            mVaccineManager = vaccineManager;
            mOrganizationUserMeManager = organizationUserMeManager;
            mProductionHelper = productionHelper;
        }


        #region API
        /// <summary>
        /// Builds a new vaccination for locationId from values taken at call time; nothing is
        /// written to the database here.
        /// </summary>
        public virtual Task<MilezoEventArgs<VaccinationData<TData>>> GetAddData(string locationId)
        {
            return PerformTask("BaseVaccinationController.GetAddData", (ct) =>
            {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    TData vaccination = new TData() { LocationId = locationId, ActivityTick = DateTime.UtcNow.Ticks };
                    // Stays null when there is no current organization user.
                    vaccination.ApplyingPersonId = mOrganizationUserMeManager.GetCurrentOrgUser(uow)?.Id;

                    // Prefills only when the selected farm has exactly one vaccine; with none or
                    // several the vaccine fields keep their defaults. The query is evaluated again
                    // to take that single entry.
                    if (mVaccineManager.GetDataQueryBySelectedFarm(uow).ToList().Count == 1)
                    {
                        var vaccine = mVaccineManager.GetDataQueryBySelectedFarm(uow).ToList().First();
                        vaccination.VaccineId = vaccine.Id;
                        vaccination.Dosage = vaccine.Dosage;
                        vaccination.DosageUnit = vaccine.DosageUnit;
                        vaccination.TreatmentDays = vaccine.TreatmentDays;
                        vaccination.WaitingTime = vaccine.WaitingTime;
                    }

                   
                    
                    // MinDateTick is the root activity tick plus one: a root tick of 500 gives
                    // 501, so the vaccination date must be strictly later.
                    var productionData = mProductionHelper.GetLocationProductionData(uow, locationId, DateTime.UtcNow.Ticks);
                    var result = new VaccinationData<TData>() { MinDateTick = productionData.RootActivityTick + 1 };

                    result.ModelData = new ModelData<TData>()
                    {
                        Model = vaccination,
                        Properties = GetPropertiesWithData(vaccination, result.MinDateTick)
                    };
                    
                    return PackageTaskResult(result);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Loads the stored vaccination and builds the same structure as GetAddData, taking the
        /// date limit from the vaccination's own location.
        /// </summary>
        public virtual Task<MilezoEventArgs<VaccinationData<TData>>> GetEditData(string vaccinationId)
        {
            return PerformTask("BaseVaccinationController.GetEditData", async (ct) =>
            {
                using (DatabaseUnitOfWork uow = mDbService.CreateTransaction())
                {
                    var vaccination = mManager.GetData(uow, vaccinationId);

                    var productionData = mProductionHelper.GetLocationProductionData(uow, vaccination.LocationId, DateTime.UtcNow.Ticks);
                    var result = new VaccinationData<TData>() { MinDateTick = productionData.RootActivityTick + 1 };

                    result.ModelData = new ModelData<TData>()
                    {
                        Model = vaccination,
                        Properties = GetPropertiesWithData(vaccination, result.MinDateTick)
                    };
                      
                    return await PackageTaskResult(result);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        public virtual string SaveInstanceState(VaccinationData<TData> data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        public virtual VaccinationData<TData> RestoreInstance(string value)
        {
            VaccinationData<TData> data = ObjectToJsonExtensions.Deserialize<VaccinationData<TData>>(value);
            // Replaces the deserialized property list with one rebuilt from the model, so date
            // limit and read-only flags match current permissions.
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Returns ids of the dependent properties changed here; the property passed in is only
        /// marked dirty, not returned.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var result = new List<string>();
            data.SetDirty(propertyMetaId);

            if (propertyMetaId == VaccineIdProperty.METADATA_ID)
            {
                var prop = data.GetProperty<VaccineIdProperty<TData>>(VaccineIdProperty.METADATA_ID);
                if (prop != null)
                {
                    // An unknown vaccine id leaves the model unchanged and the result empty.
                    var vaccine = mVaccineManager.GetData(prop.Data.Id);
                    if (vaccine != null)
                    {
                        // Choosing a vaccine overwrites any dosage values already entered with
                        // that vaccine's defaults.
                        data.Model.Dosage = vaccine.Dosage;
                        data.Model.DosageUnit = vaccine.DosageUnit;
                        data.Model.TreatmentDays = vaccine.TreatmentDays;
                        data.Model.WaitingTime = vaccine.WaitingTime;

                        // Each copied field is marked dirty and returned so the caller can redraw
                        // it.
                        data.SetDirty(DosageProperty.METADATA_ID);
                        result.Add(DosageProperty.METADATA_ID);
                        data.SetDirty(DosageUnitProperty.METADATA_ID);
                        result.Add(DosageUnitProperty.METADATA_ID);
                        data.SetDirty(TreatmentDaysProperty.METADATA_ID);
                        result.Add(TreatmentDaysProperty.METADATA_ID);
                        data.SetDirty(WaitingTimeProperty.METADATA_ID);
                        result.Add(WaitingTimeProperty.METADATA_ID);
                    }
                }
            }

            return result;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Builds the properties from the manager; the activity date may not be earlier than
        /// minDateTick, and without write permission every field is read-only.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData vaccination, long minDateTick)
        {
            var properties = mManager.GetPropertyListAndInit(vaccination);
            // No lower bound is set when the date property is absent or not a date-time property.
            if (properties.Find(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = minDateTick;
            }
            return properties.Select(SetPropReadOnly).ToList();
        }

        IObjProperty SetPropReadOnly(IObjProperty p)
        {
            // OR-ing can only add the read-only flag, never clear one already set.
            p.Metadata.ReadOnly |= (!HasWritePermission);
            return p;
        }


        #endregion
    }
}
