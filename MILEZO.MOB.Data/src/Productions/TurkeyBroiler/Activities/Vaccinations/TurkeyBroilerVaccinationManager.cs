/*
 * Describes turkey-broiler vaccinations to the shared activity machinery: which properties a
 * record has and how each record becomes an activity log entry. The constructor fixes the plugin
 * types, the resource path and the category, and CreateLogFromModel later copies these into every
 * log entry. It also keeps the vaccine, veterinarian and organization-user managers, which
 * GetPropertyList hands to the properties whose values are ids of those records.
 */
using System.Collections.Generic;
using MOB.Common.DB;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.Shared.Production.Vaccination;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Masterdata.Veterinarians;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public class TurkeyBroilerVaccinationManager : BaseActivityModelManager<TurkeyBroilerVaccination>
    {
        private readonly VaccineManager mVaccineManager;
        private readonly VeterinarianManager mVeterinarianManager;
        private readonly OrganizationUserManager mOrganizationUserManager;

        public TurkeyBroilerVaccinationManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, 
            VaccineManager vaccineManager, FarmTimeZoneHelper farmTimeZoneHelper, VeterinarianManager veterinarianManager, OrganizationUserManager organizationUserManager) 
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            mVaccineManager = vaccineManager;
            mVeterinarianManager = veterinarianManager;
            mOrganizationUserManager = organizationUserManager;
            // This is the same path string that TurkeyBroilerVaccinationApiManager passes to its
            // base, and CreateLogFromModel copies it into ResourceId.
            ResourceType = "turkey/vaccinations";
            // Kept as the enum here and written into each log entry as its integer value.
            Category = ActivityCategory.TurkeyBroiler;
        }

        /// <summary>
        /// Each call builds a new VaccinationObjectInfo and a new list, so a caller that changes
        /// the returned list does not affect later calls. The activity, created and modified time
        /// properties receive the farm time-zone helper. Each of the three id properties that point
        /// at other records receives the manager for that record type.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objectInfo = new VaccinationObjectInfo();
            var propertyList = new List<IObjProperty>
            {
                new ActivityTickProperty<TurkeyBroilerVaccination>(mFarmTimeZoneHelper,objectInfo.ActivityTick),
                new IdProperty<TurkeyBroilerVaccination>(),
                new LocationIdProperty<TurkeyBroilerVaccination>(objectInfo.LocationId),
                new VaccineIdProperty<TurkeyBroilerVaccination>(mVaccineManager, objectInfo.VaccineId),
                new DosageProperty<TurkeyBroilerVaccination>(objectInfo.Dosage),
                new DosageUnitProperty<TurkeyBroilerVaccination>(objectInfo.DosageUnit),
                new WaitingTimeProperty<TurkeyBroilerVaccination>(objectInfo.WaitingTime),
                new TreatmentDaysProperty<TurkeyBroilerVaccination>(objectInfo.TreatmentDays),
                new DescriptionProperty<TurkeyBroilerVaccination>(objectInfo.Description),
                new DeliverySlipNoProperty<TurkeyBroilerVaccination>(objectInfo.DeliverySlipNo),
                new DocumentNoProperty<TurkeyBroilerVaccination>(objectInfo.DocumentNo),
                new RouteTypeProperty<TurkeyBroilerVaccination>(objectInfo.RouteType),
                new ApplyingPersonIdProperty<TurkeyBroilerVaccination>(mOrganizationUserManager, objectInfo.ApplyingPersonId),
                new VeterinarianIdProperty<TurkeyBroilerVaccination>(mVeterinarianManager, objectInfo.VeterinarianId),
                new ChargeNumberProperty<TurkeyBroilerVaccination>(objectInfo.ChargeNumber),
                new CreatedTimeProperty<TurkeyBroilerVaccination>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerVaccination>(mFarmTimeZoneHelper)
            };

            return propertyList;
        }

        /// <summary>
        /// Produces exactly one log entry per vaccination, tied to the record through ObjId and to
        /// its location through RelatedId. For example, a vaccination at location L yields a single
        /// entry with RelatedId L and CategoryType equal to the integer value of
        /// ActivityCategory.TurkeyBroiler.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerVaccination model)
        {
            var list = new List<ActivityLog>();
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId
            };
            list.Add(log);
            return list;
        }
    }
}
