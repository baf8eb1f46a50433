/*
 * Manages locally stored broiler vaccinations on top of BaseActivityModelManager. The constructor
 * sets the plugin types, the resource type and the activity category, and keeps three lookup
 * managers. GetPropertyList hands those managers to the properties for vaccine, veterinarian and
 * applying person ids. CreateLogFromModel files each vaccination as one activity log entry tagged
 * with that same resource type and category. The resource type string is the same literal that
 * ChickenBroilerVaccinationApiManager passes to its base as the resource id.
 */
using System.Collections.Generic;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.BroilerMgmt.Web;
using MILEZO.Shared.Production.Vaccination;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations
{
  /// <summary>
  /// Manager for broiler vaccinations
  /// </summary>
  public class ChickenBroilerVaccinationManager : BaseActivityModelManager<ChickenBroilerVaccination>
  {
    /// <summary>
    /// These lookup managers are used only in GetPropertyList, where they go to the vaccine id,
    /// veterinarian id and applying person id properties respectively.
    /// </summary>
    private readonly VaccineManager mVaccineManager;
    private readonly VeterinarianManager mVeterinarianManager;
    private readonly OrganizationUserManager mOrganizationUserManager;
    /// <summary>
    /// Initializes a new instance of the <see cref="ChickenBroilerVaccinationManager"/> class.
    /// </summary>
    /// <param name="dataSyncService">DataSyncService instance</param>
    /// <param name="dbService">Database service instance</param>
    /// <param name="appSettings">Application settings</param>
    public ChickenBroilerVaccinationManager(ISyncService dataSyncService,
                                      IDatabaseService dbService,
                                      ApplicationSettings appSettings,
                                      VaccineManager vaccineManager,
                                      FarmTimeZoneHelper farmTimeZoneHelper,
                                      VeterinarianManager veterinarianManager,
                                      OrganizationUserManager organizationUserManager)
        : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
    {
      // The managers passed in here are the ones the id properties receive on every later
      // GetPropertyList call.
      mVaccineManager = vaccineManager;
      mVeterinarianManager = veterinarianManager;
      mOrganizationUserManager = organizationUserManager;
      PluginType = "ProductionsCore";
      UiPluginType = "ProductionsCore";
      // ResourceType becomes the ResourceId of each log built by CreateLogFromModel, and Category
      // is cast to int for its CategoryType.
      ResourceType = "broiler/vaccinations";
      Category = ActivityCategory.ChickenBroiler;
    }

    /// <summary>
    /// Get the properties list of the implemented model
    /// </summary>
    /// <returns>List of <see cref="IObjProperty"/></returns>
    public override List<IObjProperty> GetPropertyList()
    {
      // One object info instance supplies the per-field info for every property built below except
      // Id, CreatedTime and ModifiedTime. A new list is created on each call, so callers can
      // change the result without affecting later calls.
      VaccinationObjectInfo objInfo = new VaccinationObjectInfo();

      // Only ActivityTick, CreatedTime and ModifiedTime take the farm time zone helper. Only the
      // vaccine, applying person and veterinarian id properties take a lookup manager.
      var result = new List<IObjProperty>()
           {
              new ActivityTickProperty<ChickenBroilerVaccination>(mFarmTimeZoneHelper, objInfo.ActivityTick),
              new IdProperty<ChickenBroilerVaccination>(),
              new LocationIdProperty<ChickenBroilerVaccination>(objInfo.LocationId),
              new VaccineIdProperty<ChickenBroilerVaccination>(mVaccineManager, objInfo.VaccineId),
              new DosageProperty<ChickenBroilerVaccination>(objInfo.Dosage),
              new DosageUnitProperty<ChickenBroilerVaccination>(objInfo.DosageUnit),
              new WaitingTimeProperty<ChickenBroilerVaccination>(objInfo.WaitingTime),
              new TreatmentDaysProperty<ChickenBroilerVaccination>(objInfo.TreatmentDays),
              new DescriptionProperty<ChickenBroilerVaccination>(objInfo.Description),
              new DeliverySlipNoProperty<ChickenBroilerVaccination>(objInfo.DeliverySlipNo),
              new DocumentNoProperty<ChickenBroilerVaccination>(objInfo.DocumentNo),
              new RouteTypeProperty<ChickenBroilerVaccination>(objInfo.RouteType),
              new ApplyingPersonIdProperty<ChickenBroilerVaccination>(mOrganizationUserManager, objInfo.ApplyingPersonId),
              new VeterinarianIdProperty<ChickenBroilerVaccination>(mVeterinarianManager, objInfo.VeterinarianId),
              new ChargeNumberProperty<ChickenBroilerVaccination>(objInfo.ChargeNumber),
              new CreatedTimeProperty<ChickenBroilerVaccination>(mFarmTimeZoneHelper),
              new ModifiedTimeProperty<ChickenBroilerVaccination>(mFarmTimeZoneHelper)
           };

      return result;
    }

    /// <summary>
    /// Creates log datas for the given model
    /// </summary>
    /// <param name="model">Model to create a log data for</param>
    /// <returns>List of <see cref="ActivityLog"/></returns>
    public override List<ActivityLog> CreateLogFromModel(ChickenBroilerVaccination model)
    {
      // Always returns a list with exactly one entry. RelatedId points at the vaccination's
      // location. ActivityTick and FarmId are copied straight from the model, so a null LocationId
      // or ActivityTick carries over as null.
      var result = new List<ActivityLog>();

      var log = new ActivityLog()
      {
        ObjId = model.Id,
        CategoryType = (int)Category,
        ResourceId = ResourceType,
        RelatedId = model.LocationId,
        ActivityTick = model.ActivityTick,
        FarmId = model.FarmId
      };

      result.Add(log);

      return result;
    }
  }
}
