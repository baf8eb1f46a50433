/*
 * Loads and saves the currently selected farm for a details screen. GetData reads the selected
 * farm in a read-only unit of work and pairs it with its property list. That list forces
 * properties read-only when the user lacks the create/delete-farm permission. SetData checks
 * required properties, writes only the dirty ones, commits, and then copies the farm's timezone
 * and country into application settings. SaveInstanceState and RestoreInstance round-trip the
 * model as a string, rebuilding the property list on restore.
 */
using System;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Farms
{
	public class FarmDetailsController : CoreController
	{
		private readonly IDatabaseService mDbService;
		private readonly FarmApiManager mFarmApiManager;
		private readonly IMilezoAppService mAppService;
		private readonly FarmManager mFarmManager;
		private readonly ApplicationSettings mAppSettings;

		public string Title { get { return MainStrings.FarmViewDetails_Title; } }

		public bool HasWritePermission { get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM); } }

		public FarmDetailsController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
			FarmApiManager farmApiManager, IMilezoAppService appService,
			FarmManager farmManager, ApplicationSettings appSettings) : base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mFarmApiManager = farmApiManager;
			mAppService = appService;
			mFarmManager = farmManager;
			mAppSettings = appSettings;
		}

		public Task<MilezoEventArgs<ModelData<Farm>>> GetData()
		{
			return PerformTask<MilezoEventArgs<ModelData<Farm>>>("FarmDetailsController.GetData", ct => {
				using (var uow = mDbService.CreateReadable())
				{
					var farm = mAppService.GetSelectedFarm(uow);
					if(farm == null)
					{
						// If no farm is selected, the result carries a null-object error instead
						// of a model.
						return PackageTaskNullObjError<ModelData<Farm>>();
					}
					var rtn = new ModelData<Farm>()
					{
						Model = farm,
						Properties = GetPropertiesWithData(farm)
					};
					return PackageTaskResult(rtn);
				}
			});
		}

		public Task<MilezoEventArgs> SetData(ModelData<Farm> data)
		{
			return PerformTask<MilezoEventArgs>("FarmDetailsController.SetData", (ct) =>
			{
				var error = Validate(data);
				if (error != null)
				{
					return PackageTaskError(error);
				}

				using (var uow = mDbService.CreateWritable(true))
				{
					// Only the properties the model reports as dirty are passed on, keyed by the
					// farm's id.
					mFarmManager.UpdateBySelectedOrg(uow, data.Model.Id, data.GetDirtyProperties());

					uow.Commit();

					//Not follow the rule because the AddressProperty have a log error in get display (also country and timezone cannot be updated individually)
					mAppSettings.SelectedFarmTimezoneId = data.Model.TimezoneId;
					mAppSettings.SelectedFarmCountryId = data.Model.Country;
					mAppSettings.Update(uow.Db);
				}

				return Task.FromResult(new MilezoEventArgs());
			});
		}

		public string SaveInstanceState(ModelData<Farm> data)
		{
			return data.Serialize();
		}

		public ModelData<Farm> RestoreInstance(string value)
		{
			var restoredData = value.Deserialize<ModelData<Farm>>();
			// The deserialized Properties are thrown away and rebuilt from the restored model, so
			// read-only flags follow the permission in effect now.
			restoredData.Properties = GetPropertiesWithData(restoredData.Model);
			return restoredData;
		}

		private List<IObjProperty> GetPropertiesWithData(Farm obj)
		{
			// Each property keeps its own read-only flag and is also made read-only when write
			// permission is missing; HasWritePermission is evaluated once per property.
			return mFarmManager.GetPropertyListAndInit(obj).Select(p=> {
				p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission; //used to support overwriting
				return p;
			}).ToList();
		}

		/// <summary>
		/// Returns the error from the required-property check, or null when it passes; SetData
		/// treats null as valid and goes on to save.
		/// </summary>
		private MobErrorInfo Validate(ModelData<Farm> data)
		{
			var dataErrorResult = data.CheckIsAllRequiredPropertyFillIn();
			if (dataErrorResult != null)
			{
				return dataErrorResult;
			}

			return null;
		}
	}
}
