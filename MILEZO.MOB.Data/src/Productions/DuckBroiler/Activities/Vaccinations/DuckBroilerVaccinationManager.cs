/*
 * Manages local duck broiler vaccination records as activity models, registered under the
 * "duck/vaccinations" resource type and the DuckBroiler activity category. GetPropertyList
 * describes each field of the model with a property object. Several of those objects receive the
 * vaccine, veterinarian or organization user manager for their id fields. CreateLogFromModel turns
 * a vaccination into a single activity log entry tied to its location.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations
{
    using System.Collections.Generic;
    using MILEZO.MOB.Data.Logs;
    using MILEZO.MOB.Data.Masterdata.Vaccines;
    using MILEZO.MOB.Data.Masterdata.Veterinarians;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.OrganizationUsers;
    using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Property.Common;
    using MILEZO.MOB.Data.Sync;
    using global::MOB.Common.DB;
    using Settings;
    using Shared.Plugins.DuckMgmt.Web;
    using Shared.Production.Vaccination;
    using Helper;

    public class DuckBroilerVaccinationManager : BaseActivityModelManager<DuckBroilerVaccination>
    {
        /// <summary>
        /// These managers are only handed on to the VaccineId, VeterinarianId and ApplyingPersonId
        /// property objects.
        /// </summary>
        private readonly VaccineManager mVaccineManager;
        private readonly VeterinarianManager mVeterinarianManager;
        private readonly OrganizationUserManager mOrganizationUserManager;

        public DuckBroilerVaccinationManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings,
                                             VaccineManager vaccineManager, FarmTimeZoneHelper farmTimeZoneHelper,
             VeterinarianManager veterinarianManager, OrganizationUserManager organizationUserManager) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mVaccineManager = vaccineManager;
            mVeterinarianManager = veterinarianManager;
            mOrganizationUserManager = organizationUserManager;

            // Both plugin types are set to "ProductionsCore", the same values that
            // DuckBroilerDeadBirdManager uses.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            // ResourceType equals the path that DuckBroilerVaccinationApiManager passes to its
            // base, and CreateLogFromModel copies it into the log's ResourceId.
            ResourceType = "duck/vaccinations";
            Category = ActivityCategory.DuckBroiler;
        }

        /// <summary>
        /// Builds a new list on each call. tempModel is a DuckVaccinationObjectInfo whose members
        /// supply each property's per-field argument. Id takes no argument. The created and
        /// modified time properties take only the farm time-zone helper, which ActivityTick also
        /// takes alongside its own argument.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var tempModel = new DuckVaccinationObjectInfo();

            var props = new List<IObjProperty>
            {
                new ActivityTickProperty<DuckBroilerVaccination>(mFarmTimeZoneHelper, tempModel.ActivityTick),
                new IdProperty<DuckBroilerVaccination>(),
                new LocationIdProperty<DuckBroilerVaccination>(tempModel.LocationId),
                new VaccineIdProperty<DuckBroilerVaccination>(mVaccineManager, tempModel.VaccineId),

                new DosageProperty<DuckBroilerVaccination>(tempModel.Dosage),
                new DosageUnitProperty<DuckBroilerVaccination>(tempModel.DosageUnit),
                new WaitingTimeProperty<DuckBroilerVaccination>(tempModel.WaitingTime),
                new TreatmentDaysProperty<DuckBroilerVaccination>(tempModel.TreatmentDays),

                new DescriptionProperty<DuckBroilerVaccination>(tempModel.Description),
                new DeliverySlipNoProperty<DuckBroilerVaccination>(tempModel.DeliverySlipNo),
                new DocumentNoProperty<DuckBroilerVaccination>(tempModel.DocumentNo),
                new RouteTypeProperty<DuckBroilerVaccination>(tempModel.RouteType),
                new ApplyingPersonIdProperty<DuckBroilerVaccination>(mOrganizationUserManager, tempModel.ApplyingPersonId),
                new VeterinarianIdProperty<DuckBroilerVaccination>(mVeterinarianManager, tempModel.VeterinarianId),
                new ChargeNumberProperty<DuckBroilerVaccination>(tempModel.ChargeNumber),

                new CreatedTimeProperty<DuckBroilerVaccination>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<DuckBroilerVaccination>(mFarmTimeZoneHelper),
            };

            return props;
        }

        /// <summary>
        /// 由模型物件自行轉換所需的統計資料。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override List<ActivityLog> CreateLogFromModel(DuckBroilerVaccination model)
        {
            var result = new List<ActivityLog>();

            var apiStatLog = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,

                ActivityTick = model.ActivityTick,

                FarmId = model.FarmId
            };

            result.Add(apiStatLog);

            return result;
        }
    }
}
