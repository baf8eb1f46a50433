/*
 * Shared base for treatment activity forms across production types. GetAddData builds an unsaved
 * treatment for a location, stamped with the current time and user and prefilled from the farm's
 * medicament when exactly one exists, while GetEditData loads a stored one. Both wrap the model
 * with a property list from GetPropertiesWithData, whose activity date must fall after the
 * location's root activity and whose fields lock without broiler-activity write permission.
 * HandleOnPropertyChanged copies the chosen medicament's defaults into the model and reports the
 * fields to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Types;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments
{
    /// <summary>
    /// Form state exchanged with the UI and serialized between sessions; MinDateTick is kept so the
    /// date limit can be reapplied after a restore.
    /// </summary>
    public class TreatmentData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }

    }

    public abstract class BaseTreatmentController<TData, TDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, ITreatment, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        protected readonly MedicamentManager mMedicamentManager;
        protected readonly OrganizationUserMeManager mOrganizationUserMeManager;
        protected readonly ProductionsHelper mProductionHelper;



        public virtual string Title => ProductionsStrings.Treatment_Title;

        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

        protected BaseTreatmentController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager treatmentManager
            , MedicamentManager medicamentManager, OrganizationUserMeManager organizationUserMeManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, treatmentManager)
        {
            mMedicamentManager = medicamentManager;
            mOrganizationUserMeManager = organizationUserMeManager;
            mProductionHelper = productionHelper;
        }


        #region API
        /// <summary>
        /// Creates a new treatment for locationId with every value derived at call time; nothing is
        /// written to the database here.
        /// </summary>
        public virtual Task<MilezoEventArgs<TreatmentData<TData>>> GetAddData(string locationId)
        {
            return PerformTask("BaseTreatmentController.GetAddData",  (ct) =>
            {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    TData treatment = new TData() {LocationId = locationId, ActivityTick = DateTime.UtcNow.Ticks};
                    // ApplyingPersonId stays null when there is no current organization user.
                    treatment.ApplyingPersonId = mOrganizationUserMeManager.GetCurrentOrgUser(uow)?.Id;
                    
                    // Prefills only when the selected farm has exactly one medicament, so the
                    // choice is unambiguous; with zero or several the medicament fields keep their
                    // defaults. The query runs again on the next line to take that single entry.
                    if (mMedicamentManager.GetDataQueryBySelectedFarm(uow).ToList().Count==1)
                    {
                        var medicament=mMedicamentManager.GetDataQueryBySelectedFarm(uow).ToList().First();
                        treatment.MedicamentId = medicament.Id;
                        treatment.Dosage = medicament.Dosage;
                        treatment.DosageUnit = medicament.DosageUnit;
                        treatment.TreatmentDays = medicament.TreatmentDays;
                        treatment.WaitingTime = medicament.WaitingTime;
                    }
                    
                    
                    // The minimum date is one tick past the location's root activity: a root tick
                    // of 1000 gives a MinDateTick of 1001, so the treatment must come strictly
                    // after it.
                    var productionData = mProductionHelper.GetLocationProductionData(uow, locationId, DateTime.UtcNow.Ticks);
                    var result = new TreatmentData<TData>() {MinDateTick = productionData.RootActivityTick + 1};
                    
                    result.ModelData = new ModelData<TData>()
                    {
                        Model = treatment,
                        Properties = GetPropertiesWithData(treatment, result.MinDateTick)
                    };

                    return PackageTaskResult(result);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Loads the stored treatment and builds the same structure as GetAddData, taking the date
        /// limit from the treatment's own location.
        /// </summary>
        public virtual Task<MilezoEventArgs<TreatmentData<TData>>> GetEditData(string treatmentId)
        {
            return PerformTask("BaseTreatmentController.GetEditData", async (ct) =>
            {
                using (DatabaseUnitOfWork uow = mDbService.CreateTransaction())
                {
                    var treatment = mManager.GetData(uow, treatmentId);
                    
                    var productionData = mProductionHelper.GetLocationProductionData(uow, treatment.LocationId , DateTime.UtcNow.Ticks);
                    var result = new TreatmentData<TData>() { MinDateTick = productionData.RootActivityTick + 1 };

                    result.ModelData = new ModelData<TData>()
                    {
                        Model = treatment,
                        Properties = GetPropertiesWithData(treatment, result.MinDateTick)
                    };

                    return await PackageTaskResult(result);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        public virtual string SaveInstanceState(TreatmentData<TData> data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        public virtual TreatmentData<TData> RestoreInstance(string value)
        {
            TreatmentData<TData> data = ObjectToJsonExtensions.Deserialize<TreatmentData<TData>>(value);
            // Properties are rebuilt from the restored model and MinDateTick, so the date limit
            // and read-only flags match current permissions.
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Returns the ids of the dependent properties changed here; the property passed in is only
        /// marked dirty, not returned.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var result = new List<string>();
            data.SetDirty(propertyMetaId);

            if (propertyMetaId == MedicamentIdProperty.METADATA_ID)
            {
                var prop = data.GetProperty<MedicamentIdProperty<TData>>(MedicamentIdProperty.METADATA_ID);
                if (prop != null)
                {
                    // An unknown medicament id leaves the model untouched and the result empty.
                    var medicament = mMedicamentManager.GetData(prop.Data.Id);
                    if (medicament != null)
                    {
                        // Picking a medicament overwrites any dosage values already entered with
                        // that medicament's defaults.
                        data.Model.Dosage = medicament.Dosage;
                        data.Model.DosageUnit = medicament.DosageUnit;
                        data.Model.TreatmentDays = medicament.TreatmentDays;
                        data.Model.WaitingTime = medicament.WaitingTime;
                        
                        // Each copied field is both marked dirty and returned, so it is flagged as
                        // changed and the caller redraws it.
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
        protected virtual List<IObjProperty> GetPropertiesWithData(TData treatment, long minDateTick)
        {
            var properties = mManager.GetPropertyListAndInit(treatment);
            // When no property has this id, or it is not a date-time property, no lower bound is
            // set.
            if (properties.Find(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = minDateTick;
            }
            return properties.Select(SetPropReadOnly).ToList();
        }

        IObjProperty SetPropReadOnly(IObjProperty p)
        {
            // OR-ing can only add the read-only flag, never clear one already set by the metadata.
            p.Metadata.ReadOnly |= (!HasWritePermission);
            return p;
        }
        #endregion
    }
}
