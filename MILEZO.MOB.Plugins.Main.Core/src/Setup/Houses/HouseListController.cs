/*
 * Backs the house list of the selected farm. LoadData reads the farm's locations and builds one
 * display row per location. SetData applies the queued updates and deletions in one writable unit
 * of work and returns their change records; deleting a house also deletes its silo locations.
 * ReorderData moves an item in memory and records shifted priorities, CheckAddHouse enforces the
 * per-farm house limit, and GetDataCopy makes an independent copy for editing.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.Shared.Plugins.Main.Error;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Houses
{
	public class HouseListController : CoreController
	{
		private readonly IDatabaseService mDbService;
		private readonly IMilezoAppService mAppService;
		private readonly LocationManager mLocationManager;
		private readonly SiloLocationManager mSiloLocationManager;

		private readonly MainErrorHelper mErrorHelper;

		public string Title { get { return MainStrings.HouseList_Title; } }

		public bool HasWritePermission { get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION); } }

		public HouseListController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, IMilezoAppService appService,
				LocationManager locationManager, SiloLocationManager siloLocationManager) : base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mAppService = appService;
			mLocationManager = locationManager;
			mSiloLocationManager = siloLocationManager;

			mErrorHelper = new MainErrorHelper();
		}

		public Task<MilezoEventArgs<HouseListData>> GetData()
		{
			return PerformTask<MilezoEventArgs<HouseListData>>("HouseListController.GetData", LoadData);
		}

		public Task<MilezoEventArgs<List<MasterChangeInfo>>> SetData(CrudObjData<Location> data)
		{
			return PerformTask<MilezoEventArgs<List<MasterChangeInfo>>>("HouseListController.SetData", ct =>
			{
				var changeInfoList = new List<MasterChangeInfo>();

				using (var uow = mDbService.CreateWritable(true))
				{
					// Silo locations are loaded once and pruned as houses are deleted, so each
					// delete only looks at links still in the list.
					var siloLocationList = mSiloLocationManager.GetDataQueryBySelectedFarm(uow).ToList();

					foreach (var objStatus in data.ObjStatus)
					{
						// Statuses other than Update and Delete are ignored here.
						switch (objStatus.Value.Status)
						{
							case ObjStatus.CrudStatus.Update:
								var obj = data.Objects.Find(p => p.Id == objStatus.Key);
								// The property list is rebuilt from the edited object and filtered
								// to the metadata ids marked dirty, so only changed fields are
								// written.
								var updatedProperities = mLocationManager.GetPropertyListAndInit(obj).Where(p => objStatus.Value.DirtyIdList.Contains(p.Metadata.Id)).ToList();
								changeInfoList.Add(mLocationManager.UpdateBySelectedFarm(uow, obj.Id, updatedProperities));
								break;
							case ObjStatus.CrudStatus.Delete:
								var locationChangeInfo = mLocationManager.DeleteBySelectedFarm(uow, objStatus.Key);
								changeInfoList.Add(locationChangeInfo);

								// Ids of silo locations pointing at the deleted house are
								// collected, then those entries are dropped from the cached list.
								var siloLocationIdList = siloLocationList.Where(p => p.LocationId == objStatus.Key).Select(i => i.Id).ToList();
								siloLocationList.RemoveAll(p=>p.LocationId == objStatus.Key);
								var changeInfo = mSiloLocationManager.DeleteBySelectedFarm(uow, siloLocationIdList);
								changeInfoList.AddRange(changeInfo);
								
								break;
						}
					}

					// Commit runs only after every update and delete, so they are saved together.
					uow.Commit();

					return PackageTaskResult(changeInfoList);
				}
			});
		}

		/// <summary>
		/// With a limit of N, a count of N or more returns the ExceedMaxHouse error; N-1 returns
		/// empty, successful args.
		/// </summary>
		public MilezoEventArgs CheckAddHouse(int currentHouseCount)
		{
			//no code change, because farm is having the same logic, but i cant put it int installer plugin because mobile common does not depend on installer
			if (currentHouseCount >= AppConstants.MAX_HOUSES_PER_FARM)
			{
				return new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(SharedMainErrorCode.ExceedMaxHouse));
			}

			return new MilezoEventArgs();
		}

		public HouseListData GetDataCopy(HouseListData oriData)
		{
			//because the location already have copy feature, the other data will not shade the reference
			var rtn = new HouseListData();
			// Only Objects are copied into a fresh CrudObjData, so the copy starts with no status
			// entries.
			foreach (var obj in oriData.CrudObjDatas.Objects)
			{
				var copyObj = new Location(obj);
				rtn.CrudObjDatas.Objects.Add(copyObj);
			}

			foreach (var model in oriData.Models)
			{
				var copyModel = new HouseListLocationModel(model);
				rtn.Models.Add(copyModel);
			}
			return rtn;
		}

		public void ReorderData(CrudObjData<Location> data, int source, int destination)
		{
			if (source == destination)
			{
				return;
			}
			// An index at or past the end leaves the list untouched.
			if (data.Objects.Count <= source || data.Objects.Count <= destination)
			{
				return;
			}

			var obj = data.Objects[source];

			// Example with [A,B,C,D], source 1, destination 3: B is inserted at 4 giving
			// [A,B,C,D,B], then index 1 is removed giving [A,C,D,B]. Source 3, destination 1: D is
			// inserted at 1 giving [A,D,B,C,D], then index 4 is removed giving [A,D,B,C].
			var indexToMove = destination > source ? source : source + 1;
			var indexToBackup = source > destination ? destination : destination + 1;

			//backup item and insert it to new place
			data.Objects.Insert(indexToBackup, obj);

			//remove the source
			data.Objects.RemoveAt(indexToMove);

			// Each location the priority helper returns is recorded through data.Update under the
			// priority metadata id, which SetData later uses to pick dirty properties.
			var shiftIndexList = PrioritySortingHelper<Location>.ReorderPriorityAt(data.Objects, destination);

			foreach (var location in shiftIndexList)
			{
				data.Update(location, PriorityProperty.METADATA_ID);
			}
		}

		private Task<MilezoEventArgs<HouseListData>> LoadData(CancellationToken ct)
		{
			using (var uow = mDbService.CreateReadable())
			{
				var selectedFarm = mAppService.GetSelectedFarm(uow);
				// Ties on priority fall back to name and then creation time, giving a repeatable
				// order.
				var locationList = mLocationManager.GetDataQueryBySelectedFarm(uow).OrderBy(x => x.Priority).ThenBy(x => x.Name).ThenBy(x => x.CreatedTime).ToList();

				var rtn = new HouseListData();
				rtn.CrudObjDatas.Objects.AddRange(locationList);

				// One NameProperty and one ProductionTypeProperty are reused for every row by
				// swapping Obj and re-initializing.
				var nameProperty = new NameProperty();
				var productionTypeProperty = new ProductionTypeProperty();

				//for purely update and delete
				foreach (var location in locationList)
				{
					nameProperty.Obj = location;
					nameProperty.Initialize();

					productionTypeProperty.Obj = location;
					productionTypeProperty.Initialize();

					var model = new HouseListLocationModel()
					{
						Id = location.Id,
						Name = nameProperty.GetDisplay(),
						ProductionType = productionTypeProperty.EnumValue,
						ProductionTypeName = productionTypeProperty.GetDisplay(),
						Priority = location.Priority,

						IsBFNIntegrated = location.DeviceId != null && location.DeviceId != string.Empty
					};
					rtn.Models.Add(model);
				}

				return PackageTaskResult(rtn);
			}
		}
	}
}
