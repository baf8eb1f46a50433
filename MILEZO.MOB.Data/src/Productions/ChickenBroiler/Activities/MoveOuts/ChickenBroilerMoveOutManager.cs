/*
 * Manages local broiler move-out records: it describes their fields as property objects, queries
 * them by location and tick range, totals the animals moved out and builds activity log entries.
 * Its ResourceType string is the same one the API manager syncs under, and its Category marks it
 * as broiler.
 */
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.MoveOut;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using System.Globalization;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts
{
	public class ChickenBroilerMoveOutManager : BaseActivityModelManager<ChickenBroilerMoveOut>
	{
		private readonly AnimalCatcherManager mAnimalCatcherManager;

		public ChickenBroilerMoveOutManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings,
			 FarmTimeZoneHelper farmTimeZoneHelper, AnimalCatcherManager animalCatcherManager)
			: base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
		{
			// The animal catcher manager is kept only so the catcher property can look up
			// catchers.
			mAnimalCatcherManager = animalCatcherManager;
			PluginType = "ProductionsCore";
			UiPluginType = "ProductionsCore";

			ResourceType = "broiler/moveouts";
			Category = ActivityCategory.ChickenBroiler;
		}

		/// <summary>
		/// Builds a new list on every call, and the list order is the order the properties are
		/// listed in. MoveOutObjectInfo supplies the field key for each property. TotalBirdProperty
		/// takes no key because TotalBird is not stored.
		/// </summary>
		public override List<IObjProperty> GetPropertyList()
		{
			var objInfo = new MoveOutObjectInfo();
			var propertys = new List<IObjProperty>
			{
				new IdProperty<ChickenBroilerMoveOut>(),
				new LocationIdProperty<ChickenBroilerMoveOut>(objInfo.LocationId),
				new MoveInIdProperty<ChickenBroilerMoveOut>(objInfo.MoveInId),
				new MoveOutDateProperty<ChickenBroilerMoveOut>(mFarmTimeZoneHelper, objInfo.ActivityTick),
				new TotalBirdProperty<ChickenBroilerMoveOut>(),
				new NumberOfAnimalsProperty<ChickenBroilerMoveOut>(objInfo.NumberOfAnimals),
				new StartOfLoadingTickProperty<ChickenBroilerMoveOut>(mFarmTimeZoneHelper, objInfo.StartOfLoadingTick),
				new FeedingLineEmptyTickProperty<ChickenBroilerMoveOut>(mFarmTimeZoneHelper, objInfo.FeedingLineEmptyTick),
				new AnimalCatcherIdProperty<ChickenBroilerMoveOut>(mAnimalCatcherManager, objInfo.AnimalCatcherId),
				new ServiceNoProperty<ChickenBroilerMoveOut>(objInfo.ServiceNo),
				new ReceiptNoProperty<ChickenBroilerMoveOut>(objInfo.ReceiptNo),
				new CreatedTimeProperty<ChickenBroilerMoveOut>(mFarmTimeZoneHelper),
				new ModifiedTimeProperty<ChickenBroilerMoveOut>(mFarmTimeZoneHelper),
			};

			return propertys;
		}

		public List<ChickenBroilerMoveOut> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
		{
			// Matches LocationId exactly and sorts newest first by ActivityTick.
			var dataList = GetAllQuery(readableDb).Where(x => x.LocationId == locationId).OrderByDescending(x => x.ActivityTick).ToList();
			return dataList;
		}

		public List<ChickenBroilerMoveOut> GetDataByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
		{
			// Both bounds are inclusive: with fromTick 100 and toTick 200, records at tick 100 and
			// tick 200 are both returned. A record with a null ActivityTick fails both
			// comparisons, so it is never returned.
			var dataList = GetAllQuery(readableDb).Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick).OrderByDescending(x => x.ActivityTick).ToList();
			return dataList;
		}

		public int GetTotalMoveOutInRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
		{
			// Uses the same inclusive range as GetDataByTickRange but skips the sort, because only
			// the sum is needed.
			var dataList = GetAllQuery(readableDb).Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick);
			// Adds up the animal counts, so move-outs of 1000 and 500 in the range give 1500. Each
			// matching record needs a NumberOfAnimals value.
			return dataList.Sum(x => x.NumberOfAnimals.Value);
		}

		/// <summary>
		/// Produces exactly one log per move-out, related to its location. Extra holds the animal
		/// count written with the invariant culture, so the text does not depend on the device
		/// locale. NumberOfAnimals must not be null here, or .Value throws
		/// InvalidOperationException.
		/// </summary>
		public override List<ActivityLog> CreateLogFromModel(ChickenBroilerMoveOut model)
		{
			var logs = new List<ActivityLog>();
			var broilerMoveoutLog = new ActivityLog
			{
				ObjId = model.Id,
				CategoryType = (int)Category,
				ResourceId = ResourceType,
				RelatedId = model.LocationId,
				ActivityTick = model.ActivityTick,
				Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
				FarmId = model.FarmId
			};
			logs.Add(broilerMoveoutLog);
			return logs;
		}
	}
}
