/*
 * Builds the form for recording a new silo fill-level reading and saves it. GetData opens a
 * readable unit of work and presets a new reading for the requested silo, or for the first silo
 * that has a capacity. For each configured silo of the selected farm it collects the capacity and
 * a current fill percentage. That percentage is estimated from the silo's latest reading, its feed
 * deliveries and the chicken, turkey, duck and layer feed consumption. InitializeProperties then
 * builds the property list, places the fill-percentage property and locks everything when writing
 * is not allowed. SetData validates the reading against the manager's property list, then creates
 * it in a committed writable unit of work.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silo;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels;
using MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels.Property;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FillLevels.Controllers.Add {
	public class SiloFillLevelController : CoreController {
		private readonly IDatabaseService mDbService;
		/// <summary>
		/// This field and mFillLevelManager both receive a SiloFillLevelManager. This one supplies
		/// the property list and creates readings, while mFillLevelManager supplies the latest
		/// reading for each silo.
		/// </summary>
		private readonly SiloFillLevelManager mFillLevelActivityManager;
		private readonly SiloManager mSiloManager;
		private readonly SiloFillLevelManager mFillLevelManager;
		private readonly SiloFeedDeliveryManager mFeedDeliveryManager;
		private readonly ChickenBroilerFeedConsumptionManager mChickenFeedConsumptionManager;
		private readonly TurkeyBroilerFeedConsumptionManager mTurkeyFeedConsumptionManager;
		private readonly DuckBroilerFeedConsumptionManager mDuckFeedConsumptionManager;
		private readonly LayerCommercialFeedConsumptionManager mLayerCommercialFeedConsumptionManager;

		/// <summary>
		/// A null reading, or any source other than FarmBookPro, returns false before the
		/// permission check runs, so readings from other sources stay read-only for every user.
		/// </summary>
		public bool HasWritePermission(SiloFillLevel data) {
			if (data != null && data.SourceType == (int)SourceType.FarmBookPro &&
			        MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_SILO_ACTIVITY)) {
				return true;
			}
			return false;
		}

		public SiloFillLevelController(ITaskSchedulerProvider schedulerProvider,
			IDatabaseService dbService, SiloFillLevelManager fillLevelActivityManager,
			SiloManager siloManager, SiloFillLevelManager fillLevelManager, SiloFeedDeliveryManager feedDeliveryManager,
			ChickenBroilerFeedConsumptionManager chickenFeedConsumptionManager, TurkeyBroilerFeedConsumptionManager turkeyFeedConsumptionManager,
			DuckBroilerFeedConsumptionManager duckFeedConsumptionManager, LayerCommercialFeedConsumptionManager layerCommercialFeedConsumptionManager
			) : base(schedulerProvider.MediumPriorityScheduler) {
			mDbService = dbService;
			mFillLevelActivityManager = fillLevelActivityManager;
			mSiloManager = siloManager;
			mFillLevelManager = fillLevelManager;
			mFeedDeliveryManager = feedDeliveryManager;
			mChickenFeedConsumptionManager = chickenFeedConsumptionManager;
			mTurkeyFeedConsumptionManager = turkeyFeedConsumptionManager;
			mDuckFeedConsumptionManager = duckFeedConsumptionManager;
			mLayerCommercialFeedConsumptionManager = layerCommercialFeedConsumptionManager;
		}

		/// <summary>
		/// The readable unit of work exists only while GetResult runs, so every query happens
		/// inside it and it is disposed before the packaged result is returned.
		/// </summary>
		public Task<MilezoEventArgs<FillLevelData>> GetData(string siloId) {
			return base.PerformTask("SiloFillLevelController.GetData", ct => {
				using (var readableDb = mDbService.CreateReadable()) {
					var result = GetResult(readableDb, siloId);
					return this.PackageTaskResult(result);
				}
			});
		}

		public Task<MilezoEventArgs<MasterChangeInfo>> SetData(FillLevelData obj) {
			return base.PerformTask<MilezoEventArgs<MasterChangeInfo>>(
				"SiloFillLevelController.SetData", ct => {

					// Each property is bound to the new reading and initialized before it is
					// validated. The first error returns at once, so nothing is written and no
					// writable unit of work is ever opened.
					foreach (var p in mFillLevelActivityManager.GetPropertyList()) {
						var o = (BaseObjProperty<SiloFillLevel>)p;
						o.Obj = obj.FillLevelActivity;
						o.Initialize();

						var error = p.Validate();
						if (error != null) {
							return this.PackageTaskError<MasterChangeInfo>(error);
						}
					}

					using (var db = mDbService.CreateWritable(true)) {
						// The reading is created for the selected farm and persisted only by the
						// Commit that follows; the change info it returns goes back to the caller.
						var masterChangeInfo = mFillLevelActivityManager.CreateBySelectedFarm(db, obj.FillLevelActivity);
						db.Commit();
						return this.PackageTaskResult(masterChangeInfo);
					}
				});
		}

		/// <summary>
		/// The new reading defaults to the user-entered (FarmBookPro) source and the current UTC time in ticks.
		/// Because of that source type, HasWritePermission depends only on the user's permission.
		/// </summary>
		private FillLevelData GetResult(DatabaseUnitOfWork readableDb, string siloId) {
			FillLevelData result = new FillLevelData();
			result.FillLevelActivity.SiloId = siloId;
			result.FillLevelActivity.SourceType = (int)SourceType.FarmBookPro;
			result.FillLevelActivity.ActivityTick = DateTime.UtcNow.Ticks;

			// With no silo given, the first silo of the selected farm with a non-null Capacity is
			// chosen, in query order rather than Priority order. If no silo qualifies, SiloId
			// stays empty.
			if (string.IsNullOrEmpty(result.FillLevelActivity.SiloId)) {
				var selectedSilo = mSiloManager.GetDataQueryBySelectedFarm(readableDb).Where(x => x.Capacity != null).FirstOrDefault();
				if (selectedSilo != null) {
					result.FillLevelActivity.SiloId = selectedSilo.Id;
				}
			}

			// Only configured silos enter CapacityList and FillLevelList, keyed by silo Id and
			// visited in Priority order. SiloCapacity is set only when the reading's silo is one
			// of them, so a chosen silo that is not configured leaves it unset.
			var siloList = mSiloManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList();
			var fillLevelActivityList = mFillLevelManager.GetAllLatestFillLevel(readableDb);
			foreach (var silo in siloList) {
				if (silo.IsConfigured()) {
					if (result.FillLevelActivity.SiloId == silo.Id) {
						result.SiloCapacity = silo.Capacity;
					}
					result.CapacityList.Add(silo.Id, silo.Capacity);

					// Find returns null when the silo has no reading yet, and that null is passed
					// straight into the calculation.
					var fillLevelActivity = fillLevelActivityList.Find(x => x.SiloId == silo.Id);

					var feedDeliveryList = mFeedDeliveryManager.GetAllFeedDeliveryBySiloId(readableDb, silo.Id);

					var chickenFeedConsumptionList = mChickenFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
					var turkeyFeedConsumptionList = mTurkeyFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
					var duckFeedConsumptionList = mDuckFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();
					var layerCommercialFeedConsumptionList = mLayerCommercialFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList();

					// The estimate is nullable and is stored exactly as returned, null included,
					// so callers must handle a missing percentage per silo.
					decimal? fillLevelPercentage = SiloCalculation.GetSiloCurrentFillLevel(
						fillLevelActivity, feedDeliveryList, chickenFeedConsumptionList, turkeyFeedConsumptionList, duckFeedConsumptionList
						, layerCommercialFeedConsumptionList);
					result.FillLevelList.Add(silo.Id, fillLevelPercentage);
				}
			}
			InitializeProperties(result);
			return result;
		}

		private void InitializeProperties(FillLevelData data) {
			var siloProperties = mFillLevelActivityManager.GetConcretePropertyListAndInit(data.FillLevelActivity);
			data.FillLevelProperties.AddRange(siloProperties);
			// Unlike the manager's properties, this one is bound to the whole FillLevelData rather
			// than to the reading alone, and it is initialized through the
			// BaseObjProperty<FillLevelData> cast.
			var fillPercentageProperty = new FillPercentageProperty {
				Obj = data
			};
			((BaseObjProperty<FillLevelData>)fillPercentageProperty).Initialize();

			// The fill percentage goes right after the last property in category
			// filllevelinformation. For example, categories [a, filllevelinformation,
			// filllevelinformation, b] give index 2, so it is inserted at 3, before b. With no
			// such category it is appended.
			var fillLevelInformationlastIndex = data.FillLevelProperties.FindLastIndex(p => p.Metadata.Category == "filllevelinformation");
			if (fillLevelInformationlastIndex >= 0) {
				data.FillLevelProperties.Insert(fillLevelInformationlastIndex + 1, fillPercentageProperty);
			}
			else {
				data.FillLevelProperties.Add(fillPercentageProperty);
			}

			// The permission pass can only add read-only flags. A property that is already
			// read-only stays so, and without write permission every property becomes read-only,
			// the fill percentage included.
			data.FillLevelProperties = data.FillLevelProperties.Select(p => {
				p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission(data.FillLevelActivity);
				return p;
			}).ToList();
		}

		public string SaveInstanceState(FillLevelData data) {
			return data.Serialize();
		}

		/// <summary>
		/// After deserializing, InitializeProperties runs on the restored data, reapplying the same
		/// ordering and read-only rules as GetData.
		/// </summary>
		public FillLevelData RestoreInstanceState(string value) {
			var result = value.Deserialize<FillLevelData>();
			InitializeProperties(result);
			return result;
		}
	}
}
