/*
 * Manages local broiler treatment records: it describes their fields as property objects and
 * builds one activity log entry per treatment. The medicament, veterinarian and organization user
 * managers are held only so the matching properties can look up those records. Its ResourceType
 * and Category tie it to the broiler treatments resource.
 */
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.Treatment;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.OrganizationUsers;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments
{	
	public class ChickenBroilerTreatmentManager : BaseActivityModelManager<ChickenBroilerTreatment>
	{
		/// <summary>
		/// The three lookup managers below are passed in through the constructor and used only by
		/// GetPropertyList.
		/// </summary>
		private readonly MedicamentManager mMedicamentManager;
		private readonly VeterinarianManager mVeterinarianManager;
		private readonly OrganizationUserManager mOrganizationUserManager;

		public ChickenBroilerTreatmentManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, MedicamentManager medicamentManager,FarmTimeZoneHelper farmTimeZoneHelper, VeterinarianManager veterinarianManager, OrganizationUserManager organizationUserManager)
			: base(dataSyncService, dbService, appSettings,farmTimeZoneHelper)
		{
			mMedicamentManager = medicamentManager;
			mVeterinarianManager = veterinarianManager;
			mOrganizationUserManager = organizationUserManager;
			PluginType = "ProductionsCore";
			UiPluginType = "ProductionsCore";

			ResourceType = "broiler/treatments";
			Category = ActivityCategory.ChickenBroiler;
		}

		/// <summary>
		/// Builds a new list on every call. ActivityTickProperty comes first here, while the
		/// move-out list starts with IdProperty. TreatmentObjectInfo supplies each field key, and
		/// the time properties use the farm time zone helper.
		/// </summary>
		public override List<IObjProperty> GetPropertyList()
		{
			var objInfo = new TreatmentObjectInfo();

			var propertys = new List<IObjProperty>
			{
				new ActivityTickProperty<ChickenBroilerTreatment>(mFarmTimeZoneHelper,objInfo.ActivityTick),
				new IdProperty<ChickenBroilerTreatment>(),
				new LocationIdProperty<ChickenBroilerTreatment>(objInfo.LocationId),
				new MedicamentIdProperty<ChickenBroilerTreatment>(mMedicamentManager, objInfo.MedicamentId),
				new DosageProperty<ChickenBroilerTreatment>(objInfo.Dosage),
				new DosageUnitProperty<ChickenBroilerTreatment>(objInfo.DosageUnit),
				new WaitingTimeProperty<ChickenBroilerTreatment>(objInfo.WaitingTime),
				new TreatmentDaysProperty<ChickenBroilerTreatment>(objInfo.TreatmentDays),
				new DescriptionProperty<ChickenBroilerTreatment>(objInfo.Description),
				new DeliverySlipNoProperty<ChickenBroilerTreatment>(objInfo.DeliverySlipNo),
				new DocumentNoProperty<ChickenBroilerTreatment>(objInfo.DocumentNo),
				new RouteTypeProperty<ChickenBroilerTreatment>(objInfo.RouteType),
				new ApplyingPersonIdProperty<ChickenBroilerTreatment>(mOrganizationUserManager, objInfo.ApplyingPersonId),
				new VeterinarianIdProperty<ChickenBroilerTreatment>(mVeterinarianManager, objInfo.VeterinarianId),
				new ChargeNumberProperty<ChickenBroilerTreatment>(objInfo.ChargeNumber),
				new CreatedTimeProperty<ChickenBroilerTreatment>(mFarmTimeZoneHelper),
				new ModifiedTimeProperty<ChickenBroilerTreatment>(mFarmTimeZoneHelper),
			};

			return propertys;
		}

		/// <summary>
		/// Returns a single log entry related to the treatment's location. Unlike the move-out log,
		/// it sets no Extra value, so it needs no non-null fields beyond what the log copies.
		/// </summary>
		public override List<ActivityLog> CreateLogFromModel(ChickenBroilerTreatment model)
		{
			var logs = new List<ActivityLog>();

			// The variable is named supplystockLog, but it holds the treatment's log.
			var supplystockLog = new ActivityLog
			{
				ObjId = model.Id,
				CategoryType = (int)Category,
				ResourceId = ResourceType,
				RelatedId = model.LocationId,
				ActivityTick = model.ActivityTick,
				FarmId = model.FarmId
			};

			logs.Add(supplystockLog);
			return logs;
		}
	}
}
