/*
 * Describes duck broiler moves for the local data layer. The constructor fixes the plugin,
 * resource and category identity, GetPropertyList assembles the property descriptors for a move,
 * and CreateLogFromModel turns a move into activity log entries. The location and animal catcher
 * managers are kept only to feed the lookup properties built in GetPropertyList.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web;
using MILEZO.Shared.Production.Move;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves
{
    /// <summary>
    /// Local manager for duck broiler moves. It writes one log entry for the source location and
    /// one for the target location.
    /// </summary>
    public class DuckBroilerMoveManager : BaseActivityModelManager<DuckBroilerMove>
	{
		/// <summary>
		/// Handed to the target-location property as its lookup source.
		/// </summary>
		private readonly LocationManager mLocationManager;
		/// <summary>
		/// Handed to the animal catcher property as its lookup source.
		/// </summary>
		private readonly AnimalCatcherManager mAnimalCatcherManager;

		public DuckBroilerMoveManager(
			ISyncService dataSyncService, 
			IDatabaseService dbService, 
			ApplicationSettings appSettings,
			FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, AnimalCatcherManager animalCatcherManager)
			: base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
		{
			mLocationManager = locationManager;
			mAnimalCatcherManager = animalCatcherManager;
			PluginType = AppPlugin.PRODUCTIONS;
			UiPluginType = AppPlugin.PRODUCTIONS;
			// Must equal the resource id "duck/moves" that DuckBroilerMoveApiManager passes to its
			// base, and is also written into ResourceId of every log entry this manager creates.
			ResourceType = "duck/moves";
			// Also stamped on each log entry as CategoryType, cast to its integer value.
			Category = ActivityCategory.DuckBroiler;
		}

		/// <summary>
		/// The target-location lookup is limited to duck broiler locations. Weight formatting
		/// depends on the application settings.
		/// </summary>
		public override List<IObjProperty> GetPropertyList()
		{
			// One object-info instance supplies the field descriptor for every property built
			// here.
			DuckMoveObjectInfo objInfo = new DuckMoveObjectInfo();
			List<IObjProperty> objProperties = new List<IObjProperty>();
			objProperties.Add(new IdProperty<DuckBroilerMove>());
			objProperties.Add(new LocationIdProperty<DuckBroilerMove>(objInfo.LocationId));
			objProperties.Add(new MoveInIdProperty<DuckBroilerMove>(objInfo.MoveInId));
			objProperties.Add(new ActivityTickProperty<DuckBroilerMove>(mFarmTimeZoneHelper,objInfo.ActivityTick));
			objProperties.Add(new TargetLocationProperty<DuckBroilerMove>(mLocationManager, objInfo.TargetLocationId, ProductionType.Ducks));
			objProperties.Add(new NumberOfAnimalsProperty<DuckBroilerMove>(objInfo.NumberOfAnimals));
			objProperties.Add(new WeightProperty<DuckBroilerMove>(mAppSettings, objInfo.MoveWeight));
			// The animal catcher lookup is bound to the SupportingServiceId field of the object
			// info.
			objProperties.Add(new AnimalCatcherIdProperty<DuckBroilerMove>(mAnimalCatcherManager, objInfo.SupportingServiceId));
			objProperties.Add(new ServiceNoProperty<DuckBroilerMove>(objInfo.ServiceNo));
			objProperties.Add(new CreatedTimeProperty<DuckBroilerMove>(mFarmTimeZoneHelper));
			objProperties.Add(new ModifiedTimeProperty<DuckBroilerMove>(mFarmTimeZoneHelper));
			return objProperties;
		}

		/// <summary>
		/// Each move produces two log entries with the same ObjId, so the activity appears under
		/// both the source and the target location.
		/// </summary>
		public override List<ActivityLog> CreateLogFromModel(DuckBroilerMove model)
		{
			List<ActivityLog> activityLogs = new List<ActivityLog>();

			// Source entry, where RelatedId is the location the animals leave. Extra holds the
			// animal count formatted with the invariant culture, so the stored text does not
			// depend on the device locale.
			ActivityLog activityLogFrom = new ActivityLog()
										  {
											  ObjId = model.Id,
											  CategoryType = (int) Category,
											  ResourceId = ResourceType,
											  RelatedId = model.LocationId,
											  ActivityTick = model.ActivityTick,
											  Extra = model.NumberOfAnimals.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
							  FarmId = model.FarmId
										  };
			activityLogs.Add(activityLogFrom);

			// Target entry, identical to the source entry except for RelatedId, which is the
			// destination. For example, a move of 500 animals from location A to B gives two
			// entries with Extra "500", one related to A and one to B.
			ActivityLog activityLogTo = new ActivityLog()
										  {
											  ObjId = model.Id,
											  CategoryType = (int) Category,
											  ResourceId = ResourceType,
											  RelatedId = model.TargetLocationId,
											  ActivityTick = model.ActivityTick,
											  Extra = model.NumberOfAnimals.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
										FarmId = model.FarmId
									};
			activityLogs.Add(activityLogTo);
			// The list always holds exactly two entries, with the source entry first.
			return activityLogs;
		}

	}
}
