/*
 * Builds the alarm overview list for the selected farm on the medium-priority scheduler. GetData
 * can first refresh the alarms from the server, then reads the active alarms of the selected farm
 * from the local database. Each alarm becomes an AlarmOverviewData with its enum fields,
 * acknowledge flag, title and place name. One TitleProperty is reused for all alarms, re-pointed
 * and re-initialized per alarm. The list can be saved and restored as a serialized string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Alarms.Property;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Enums;
using static MILEZO.MOB.Data.Alarms.AlarmInfoApiManager;

namespace MILEZO.MOB.Plugins.Alarms.Core.Overview
{
	public class AlarmOverviewController : CoreController
	{
		private readonly IDatabaseService mDbService;
		private readonly ApplicationSettings mAppSettings;
		private readonly AlarmInfoManager mAlarmInfoManager;
		private readonly AlarmInfoApiManager mAlarmInfoApiManager;
		private readonly FarmManager mFarmManager;
		private readonly LocationManager mLocationManager;
		
		public AlarmOverviewController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ApplicationSettings appSettings,
			AlarmInfoManager alarmInfoManager, AlarmInfoApiManager alarmInfoApiManager,
			FarmManager farmManager, LocationManager locationManager) : 
				base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mAppSettings = appSettings;
			mAlarmInfoManager = alarmInfoManager;
			mAlarmInfoApiManager = alarmInfoApiManager;
			mFarmManager = farmManager;
			mLocationManager = locationManager;
		}

		public Task<MilezoEventArgs<List<AlarmOverviewData>>> GetData(bool reloadData = false)
		{
			return PerformTask<MilezoEventArgs<List<AlarmOverviewData>>>(nameof(AlarmOverviewController) + "." + nameof(GetData), async ct =>
			{
				if (reloadData)
				{
					// The returned event args are not inspected, so a fetch that reports an error
					// still leads to reading and showing the local data.
					await mAlarmInfoApiManager.GetUpdatedData(mAppSettings.SelectedFarm, ct);
				}
				
				using (var readableDB = mDbService.CreateReadable())
				{
					var result = new List<AlarmOverviewData>();
				
					TitleProperty titleProperty = new TitleProperty();
					
					// Get alarms from database
					var alarms = mAlarmInfoManager.GetAllQuery(readableDB)
						.Where(x => x.FarmId == mAppSettings.SelectedFarm && x.State == (int) AlarmState.Active)
						.ToList();

					foreach (AlarmInfo alarm in alarms)
					{
						// Obj is set and Initialize is called before each GetDisplay so the title
						// is built from the current alarm and not the one before it.
						titleProperty.Obj = alarm;
						titleProperty.Initialize();
						
						var data = new AlarmOverviewData
						{
							Id = alarm.Id,
                        	Category = (AlarmCategory)alarm.Category,
                        	Type = (AlarmType)alarm.Type,
                        	State = (AlarmState)alarm.State,
                        	IsAcknowledged = (alarm.AcknowledgedTick.HasValue),
                        	Title = titleProperty.GetDisplay(),
                        	Where = GetWhereInfo(readableDB, alarm)
						};
						result.Add(data);
					}
					
					return PackageTaskResult(result).Result;
				}
			});
		}

		/// <summary>
		/// An alarm without a location id, null or empty, is shown with its farm's name, otherwise
		/// with its location's name; a farm or location missing from the local database gives "-".
		/// </summary>
		private string GetWhereInfo(DatabaseUnitOfWork readableDb, AlarmInfo alarm)
		{
			string result = string.Empty;
			
			// alarm is for whole farm
			if (string.IsNullOrEmpty(alarm.LocationId))
			{
				var farm = mFarmManager.GetData(readableDb, alarm.FarmId);
				result = farm == null ? "-" : farm.Name;
			}
			else
			{
				var location = mLocationManager.GetData(readableDb, alarm.LocationId);
				result = location == null ? "-" : location.Name;
			}

			return result;
		}

		public string SaveInstanceState(List<AlarmOverviewData> data)
		{
			return data.Serialize();
		}

		public List<AlarmOverviewData> RestoreInstanceState(string value)
		{
			return value.Deserialize<List<AlarmOverviewData>>();
		}
	}

}
