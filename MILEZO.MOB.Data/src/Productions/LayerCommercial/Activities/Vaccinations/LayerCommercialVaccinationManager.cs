/*
 * Keeps layer-commercial vaccination records in the local store on top of the shared activity
 * model manager. The constructor stores the vaccine, veterinarian and organization-user managers
 * and fixes the plugin, resource and category identifiers. GetPropertyList reads the stored
 * managers and turns them into the field descriptors, while CreateLogFromModel copies a record's
 * identifiers, the resource type and the category into its activity log. The resource type set
 * here is the same path string the vaccination API manager passes for syncing.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.Shared.Production.Vaccination;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MOB.Common.Api;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.OrganizationUsers;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations
{
    /// <summary>
    /// Local model manager for vaccinations. It also holds the vaccine, veterinarian and
    /// organization-user managers that the lookup fields need.
    /// </summary>
    public class LayerCommercialVaccinationManager : BaseActivityModelManager<LayerCommercialVaccination>
    {
        /// <summary>
        /// Set once in the constructor and read only in GetPropertyList, where each manager is
        /// passed to the property that resolves its lookup field.
        /// </summary>
        private readonly VaccineManager mVaccineManager;
        private readonly VeterinarianManager mVeterinarianManager;
        private readonly OrganizationUserManager mOrganizationUserManager;

        public LayerCommercialVaccinationManager(ISyncService dataSyncService, 
            IDatabaseService dbService, 
            ApplicationSettings appSettings,
            VaccineManager vaccineManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            VeterinarianManager veterinarianManager,
            OrganizationUserManager organizationUserManager) :
            base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            // The arguments are stored without a null check, so whatever is passed is what the
            // lookup properties receive.
            mVaccineManager = vaccineManager;
            mVeterinarianManager = veterinarianManager;
            mOrganizationUserManager = organizationUserManager;

            // Both plugin types are given the same value.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // This string also becomes ResourceId on every activity log this manager builds.
            ResourceType = "layercommercial/vaccinations";
            // Category is copied into each activity log as its integer value.
            Category = ActivityCategory.LayerCommercial;
        }


        /// <summary>
        /// Fields shown and handled for a vaccination. Vaccine, applying person and veterinarian
        /// entries take their managers so they can look up related records.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // A new object info and a new list are built on each call, so a caller that changes
            // the returned list does not affect later calls.
            var objectInfo = new VaccinationObjectInfo();
            // Only the vaccine, applying-person and veterinarian entries take a manager, and the
            // tick and time entries take the farm time-zone helper; the id, created-time and
            // modified-time entries take no object-info member.
            return new List<IObjProperty>
            {
                new ActivityTickProperty<LayerCommercialVaccination>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new IdProperty<LayerCommercialVaccination>(),
                new LocationIdProperty<LayerCommercialVaccination>(objectInfo.LocationId),
                new VaccineIdProperty<LayerCommercialVaccination>(mVaccineManager, objectInfo.VaccineId),
                new DosageProperty<LayerCommercialVaccination>(objectInfo.Dosage),
                new DosageUnitProperty<LayerCommercialVaccination>(objectInfo.DosageUnit),
                new WaitingTimeProperty<LayerCommercialVaccination>(objectInfo.WaitingTime),
                new TreatmentDaysProperty<LayerCommercialVaccination>(objectInfo.TreatmentDays),
                new DescriptionProperty<LayerCommercialVaccination>(objectInfo.Description),
                new DeliverySlipNoProperty<LayerCommercialVaccination>(objectInfo.DeliverySlipNo),
                new DocumentNoProperty<LayerCommercialVaccination>(objectInfo.DocumentNo),
                new RouteTypeProperty<LayerCommercialVaccination>(objectInfo.RouteType),
                new ApplyingPersonIdProperty<LayerCommercialVaccination>(mOrganizationUserManager,objectInfo.ApplyingPersonId),
                new VeterinarianIdProperty<LayerCommercialVaccination>(mVeterinarianManager, objectInfo.VeterinarianId),
                new ChargeNumberProperty<LayerCommercialVaccination>(objectInfo.ChargeNumber),
                new CreatedTimeProperty<LayerCommercialVaccination>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LayerCommercialVaccination>(mFarmTimeZoneHelper)

            };
        }

        /// <summary>
        /// Every vaccination produces exactly one activity log, and that log is tied to the
        /// record's location through RelatedId.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(LayerCommercialVaccination model)
        {
            // The return type is a list even though one entry is added, because the override
            // returns a list.
            var activityLogs = new List<ActivityLog>();

            // For a record with Id "V7" and LocationId "L1", the log gets ObjId "V7", RelatedId
            // "L1" and ResourceId "layercommercial/vaccinations"; FarmId and ActivityTick are
            // copied unchanged.
            var activityLog = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId,

            };
            activityLogs.Add(activityLog);
            return activityLogs;
        }

    }
}
