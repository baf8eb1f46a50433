/*
 * Describes duck broiler treatments for the local data layer. The constructor fixes the plugin,
 * resource and category identity, GetPropertyList assembles the property descriptors for a
 * treatment, and CreateLogFromModel produces its single activity log entry. The medicament,
 * veterinarian and organization user managers are held only to be handed to the matching lookup
 * properties.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.BroilerMgmt.Web;
using MILEZO.Shared.Plugins.DuckMgmt.Web;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;
using MILEZO.Shared.Production.Treatment;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments
{
	/// <summary>
	/// Local manager for duck broiler treatments. ResourceType has to match the resource id that
	/// the API manager uses when it syncs.
	/// </summary>
	public class DuckBroilerTreatmentManager : BaseActivityModelManager<DuckBroilerTreatment>
	{
		/// <summary>
		/// Lookup source for the medicament property.
		/// </summary>
		private readonly MedicamentManager mMedicamentManager;
		/// <summary>
		/// Lookup source for the veterinarian property.
		/// </summary>
		private readonly VeterinarianManager mVeterinarianManager;
		/// <summary>
		/// Lookup source for the applying person property, which draws from organization users.
		/// </summary>
		private readonly OrganizationUserManager mOrganizationUserManager;

		/// <summary>
		/// Unlike the move manager, this constructor takes no location manager, so the location
		/// property below is built from its field descriptor alone.
		/// </summary>
		public DuckBroilerTreatmentManager(ISyncService dataSyncService,
										   IDatabaseService dbService,
										   ApplicationSettings appSettings,
										   MedicamentManager medicamentManager, FarmTimeZoneHelper farmTimeZoneHelper, VeterinarianManager veterinarianManager, OrganizationUserManager organizationUserManager)
			: base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
		{
			mMedicamentManager = medicamentManager;
			mVeterinarianManager = veterinarianManager;
			mOrganizationUserManager = organizationUserManager;
			PluginType = AppPlugin.PRODUCTIONS;
			UiPluginType = AppPlugin.PRODUCTIONS;
			// Stored as ResourceId on every log entry this manager creates, alongside the category
			// cast to int as CategoryType.
			ResourceType = "duck/treatments";
			Category = ActivityCategory.DuckBroiler;
		}

		/// <summary>
		/// Lists the editable properties of a treatment. Each lookup property gets the manager that
		/// resolves its referenced master data.
		/// </summary>
		public override List<IObjProperty> GetPropertyList()
		{
			// One object-info instance supplies the field descriptor for every property built
			// here.
			DuckTreatmentObjectInfo objInfo = new DuckTreatmentObjectInfo();
			List<IObjProperty> objProperties = new List<IObjProperty>();
			// The activity tick receives the farm time-zone helper, as do the created and modified
			// times at the end of the list.
			objProperties.Add(new ActivityTickProperty<DuckBroilerTreatment>(mFarmTimeZoneHelper, objInfo.ActivityTick));
			objProperties.Add(new IdProperty<DuckBroilerTreatment>());
			objProperties.Add(new LocationIdProperty<DuckBroilerTreatment>(objInfo.LocationId));
			objProperties.Add(new MedicamentIdProperty<DuckBroilerTreatment>(mMedicamentManager,objInfo.MedicamentId));
			// Dosage, dosage unit, waiting time and treatment days are plain value properties that
			// take no lookup manager.
			objProperties.Add(new DosageProperty<DuckBroilerTreatment>(objInfo.Dosage));
			objProperties.Add(new DosageUnitProperty<DuckBroilerTreatment>(objInfo.DosageUnit));
			objProperties.Add(new WaitingTimeProperty<DuckBroilerTreatment>(objInfo.WaitingTime));
			objProperties.Add(new TreatmentDaysProperty<DuckBroilerTreatment>(objInfo.TreatmentDays));
			objProperties.Add(new DescriptionProperty<DuckBroilerTreatment>(objInfo.Description));
			objProperties.Add(new DeliverySlipNoProperty<DuckBroilerTreatment>(objInfo.DeliverySlipNo));
			objProperties.Add(new DocumentNoProperty<DuckBroilerTreatment>(objInfo.DocumentNo));
			objProperties.Add(new RouteTypeProperty<DuckBroilerTreatment>(objInfo.RouteType));
			// Applying person and veterinarian are separate lookups, each backed by its own
			// manager.
			objProperties.Add(new ApplyingPersonIdProperty<DuckBroilerTreatment>(mOrganizationUserManager,objInfo.ApplyingPersonId));
			objProperties.Add(new VeterinarianIdProperty<DuckBroilerTreatment>(mVeterinarianManager,objInfo.VeterinarianId));
			objProperties.Add(new ChargeNumberProperty<DuckBroilerTreatment>(objInfo.ChargeNumber));
			objProperties.Add(new CreatedTimeProperty<DuckBroilerTreatment>(mFarmTimeZoneHelper));
			objProperties.Add(new ModifiedTimeProperty<DuckBroilerTreatment>(mFarmTimeZoneHelper));
			return objProperties;
		}

		/// <summary>
		/// One log entry per treatment, tied to the treated location through RelatedId.
		/// </summary>
		public override List<ActivityLog> CreateLogFromModel(DuckBroilerTreatment model)
		{
			List<ActivityLog> activityLogs = new List<ActivityLog>();

			// A treatment has a single location, so only one entry is written, and unlike a move
			// entry, Extra is not assigned.
			ActivityLog activityLog = new ActivityLog()
											 {
												 ObjId = model.Id,
												 CategoryType = (int) Category,
												 ResourceId = ResourceType,
												 RelatedId = model.LocationId,
												 ActivityTick = model.ActivityTick,
							 FarmId = model.FarmId
											 };
			activityLogs.Add(activityLog);
			// The returned list always has exactly one entry.
			return activityLogs;
		}
	}
}
