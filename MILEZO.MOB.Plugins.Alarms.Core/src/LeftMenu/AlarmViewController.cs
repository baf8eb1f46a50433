/*
 * Counts the active alarms of the selected farm for the left menu and turns the count into badge
 * text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Alarms;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Alarms.Core.LeftMenu
{
	public class AlarmViewController : CoreController
	{
		private readonly IDatabaseService mDbService;
		private readonly AlarmInfoManager mAlarmInfoManager;
		
		public AlarmViewController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, 
			AlarmInfoManager alarmInfoManager) :base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mAlarmInfoManager = alarmInfoManager;
		}

		public Task<MilezoEventArgs<int>> GetActiveAlarmCount()
		{
			return PerformTask(nameof(AlarmViewController) + ".GetWarningCount", ct =>
			{
				using (var readableDb = mDbService.CreateReadable())
				{
					// The query is materialized with ToList before filtering, so the State check
					// runs in memory over all alarm rows of the selected farm.
					var count = mAlarmInfoManager.GetDataQueryBySelectedFarm(readableDb)
						.ToList()
						.Where(a => a.State == (int) AlarmState.Active).Count();
                    
					return Task.FromResult(new MilezoEventArgs<int>{ Data = count});
				}
			});
		}

		/// <summary>
		/// Zero gives null, 1 to 99 give the number itself, for example 42 gives "42", and 100 or
		/// more give "99+"; a negative count is returned as its digits with the sign.
		/// </summary>
		public string GetActiveAlarmCountString(int activeAlarmCount)
		{
			if (activeAlarmCount == 0)
			{
				return null;
			}

			if (activeAlarmCount > 99)
			{
				return "99+";
			}

			return activeAlarmCount.ToString();
		}
	}
}
