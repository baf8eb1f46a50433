/*
 * Loads an existing silo fill-level reading for editing, and saves or deletes it. GetData reads
 * the stored reading and fills in its silo's capacity plus the capacities of all configured silos.
 * It then builds the property list with the silo fixed and the fill-percentage property placed;
 * unlike the add flow, no current fill levels are computed. SetData validates every property of
 * the reading but writes only the properties the caller marked dirty, and DeleteData removes the
 * reading by Id. Both run in a writable unit of work and commit before returning the change info.
 */
using MILEZO.MOB.Core;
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

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FillLevels.Controllers.Edit {
	public class SiloFillLevelEditController : CoreController {
		private IDatabaseService mDbService;
		private SiloFillLevelManager mFillLevelManager;
		private SiloManager mSiloManager;

		/// <summary>
		/// Only readings with a user-entered (FarmBookPro) source can be written, and only when the user also has
		/// WRITE_SILO_ACTIVITY; a null reading is never writable.
		/// </summary>
		public bool HasWritePermission(SiloFillLevel data) {
			if (data != null && data.SourceType == (int)SourceType.FarmBookPro &&
			        MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_SILO_ACTIVITY)) {
				return true;
			}
			return false;
		}

		public SiloFillLevelEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
			SiloFillLevelManager fillLevelActivityManager, SiloManager siloManager) : base(schedulerProvider.MediumPriorityScheduler) {
			mDbService = dbService;
			mFillLevelManager = fillLevelActivityManager;
			mSiloManager = siloManager;
		}

		public Task<MilezoEventArgs<FillLevelData>> GetData(string siloLogId) {
			return base.PerformTask<MilezoEventArgs<FillLevelData>>(
				"SiloFillLevelEditController.GetData", ct => {
					using (var readableDb = mDbService.CreateReadable()) {
						// Task.FromResult hands the finished event args to PerformTask;
						// CreateResult builds them directly rather than through PackageTaskResult.
						return Task.FromResult(CreateResult(readableDb, siloLogId));
					}
				});
		}

		private MilezoEventArgs<FillLevelData> CreateResult(DatabaseUnitOfWork readableDb, string siloLogId) {
			FillLevelData result = new FillLevelData();
			// The reading is looked up by the log id passed to GetData, and its SiloId then drives
			// both the capacity lookup and the configured-silo check below.
			SiloFillLevel fillLevelActivity = mFillLevelManager.GetData(readableDb, siloLogId);
			result.FillLevelActivity = fillLevelActivity;
			UpdateGetObject(readableDb, result);

			// Unlike the add flow, this lists every silo from GetAllQuery, not only the selected
			// farm's. Configured silos enter CapacityList in Priority order. SiloCapacity is
			// overwritten only when the reading's silo is configured; otherwise the value set by
			// UpdateGetObject stands.
			var siloList = mSiloManager.GetAllQuery(readableDb).OrderBy(x => x.Priority).ToList();
			foreach (var silo in siloList) {
				if (silo.IsConfigured()) {
					if (result.FillLevelActivity.SiloId == silo.Id) {
						result.SiloCapacity = silo.Capacity;
					}
					result.CapacityList.Add(silo.Id, silo.Capacity);
				}
			}
			InitializeProperties(result);
			return new MilezoEventArgs<FillLevelData>() {
				Data = result
			};
		}
		/// <summary>
		/// Must run before InitializeProperties, which makes the SiloId field read-only once the
		/// properties exist.
		/// </summary>
		private void UpdateGetObject(DatabaseUnitOfWork readableDb, FillLevelData obj) {
			// If the silo is not found, SiloCapacity keeps its default value rather than causing a
			// failure.
			var silo = mSiloManager.GetData(readableDb, obj.FillLevelActivity.SiloId);
			if (silo != null) {
				obj.SiloCapacity = silo.Capacity;
			}
		}

		public Task<MilezoEventArgs<MasterChangeInfo>> SetData(FillLevelData data) {
			return base.PerformTask<MilezoEventArgs<MasterChangeInfo>>(
				"SiloFillLevelEditController.SetData", ct => {
					// The writable unit of work is opened before validation runs, and a validation
					// error returns without any Commit.
					using (var db = mDbService.CreateWritable(true)) {
						// Validate only properties this activity knows
						var properties = mFillLevelManager.GetPropertyList();

						foreach (var p in properties) {
							var u = (BaseObjProperty<SiloFillLevel>)p;
							u.Obj = data.FillLevelActivity;
							u.Initialize();

							var error = p.Validate();
							if (error != null) {
								return this.PackageTaskError<MasterChangeInfo>(error);
							}
						}

						// Only properties listed in DirtyIdList are written, and the
						// fill-percentage id is always dropped. For example, DirtyIdList {A, fill
						// percentage} passes only A to the update.
						var dirtyProperties = properties
							.Where(p => data.DirtyIdList.Contains(p.Metadata.Id) &&
							            p.Metadata.Id != FillPercentageProperty.METADATA_ID)
							.ToList();

						UpdateSetObject(data.FillLevelActivity, dirtyProperties);

						// The update is keyed by the reading's Id and touches only the dirty
						// properties; it is persisted only by the Commit that follows.
						var masterChangeInfo = mFillLevelManager.UpdateBySelectedFarm(db, data.FillLevelActivity.Id, dirtyProperties);
						db.Commit();

						return this.PackageTaskResult<MasterChangeInfo>(masterChangeInfo);
					}
				});
		}

		public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(FillLevelData data) {
			return base.PerformTask<MilezoEventArgs<MasterChangeInfo>>(
				"SiloFillLevelEditController.DeleteData", ct => {
					using (var db = mDbService.CreateWritable(true)) {
						// Only the reading's Id is used here; every other field of data is
						// ignored.
						var masterChangeInfo = mFillLevelManager.DeleteBySelectedFarm(db, data.FillLevelActivity.Id);
						db.Commit();

						return this.PackageTaskResult<MasterChangeInfo>(masterChangeInfo);
					}
				});
		}

		private void UpdateSetObject(SiloFillLevel obj, List<IObjProperty> properties) {

		}

		private void InitializeProperties(FillLevelData obj) {
			obj.FillLevelProperties.AddRange(mFillLevelManager.GetConcretePropertyListAndInit(obj.FillLevelActivity));
			// Because this lock is set before the permission pass below, and that pass never
			// clears flags, SiloId stays read-only even for users allowed to write.
			var siloIdProperty = obj.FillLevelProperties.FirstOrDefault(p => p.Metadata.Id == MILEZO.MOB.Data.Silos.Activities.FillLevels.Property.SiloIdProperty.METADATA_ID);
			if (siloIdProperty != null) {
				siloIdProperty.Metadata.ReadOnly = true;
			}

			var fillPercentageProperty = new FillPercentageProperty { Obj = obj };
			fillPercentageProperty.Initialize();

			// Uses the same placement rule as the add form: right after the last
			// filllevelinformation property, or at the end when there is none.
			var siloInformationlastIndex = obj.FillLevelProperties.FindLastIndex(p => p.Metadata.Category == "filllevelinformation");
			if (siloInformationlastIndex >= 0) {
				obj.FillLevelProperties.Insert(siloInformationlastIndex + 1, fillPercentageProperty);
			}
			else {
				obj.FillLevelProperties.Add(fillPercentageProperty);
			}

			obj.FillLevelProperties = obj.FillLevelProperties.Select(p => {
				p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission(obj.FillLevelActivity);
				return p;
			}).ToList();
		}


		public string SaveInstanceState(FillLevelData data) {
			return data.Serialize();
		}

		/// <summary>
		/// InitializeProperties runs on the restored data to reapply the silo lock, the
		/// fill-percentage placement and the permission rules.
		/// </summary>
		public FillLevelData RestoreInstanceState(string value) {
			var result = value.Deserialize<FillLevelData>();
			InitializeProperties(result);
			return result;
		}
	}
}
