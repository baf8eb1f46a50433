/*
 * Loads one alarm for the detail screen on the medium-priority scheduler. GetData reads the alarm
 * by id from a readable database and wraps it with its initialized property list, or returns an
 * empty ModelData when no id is given. SaveInstanceState and RestoreInstanceState round-trip the
 * data through a serialized string, and restore rebuilds the property list from the deserialized
 * model.
 */
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Alarms.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.Shared.Core;
using static MILEZO.MOB.Data.Alarms.AlarmInfoApiManager;

namespace MILEZO.MOB.Plugins.Alarms.Core.Details
{
	public class AlarmDetailController : CoreController
	{
		private readonly IDatabaseService mDbService;
		private readonly AlarmInfoManager mManager;

		public string Title => AlarmStrings.AlarmDetail_Title;

		public AlarmDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, AlarmInfoManager manager) 
			: base(schedulerProvider.MediumPriorityScheduler)
		{
			mDbService = dbService;
			mManager = manager;
		}

		public Task<MilezoEventArgs<ModelData>> GetData(string id = null)
		{
			return PerformTask(nameof(AlarmDetailController) + "." + nameof(GetData), ct =>
			{
				ModelData data = null;

				// A null id yields an empty ModelData without opening the database; an empty
				// string still goes to the lookup.
				if (id != null)
				{
					using (var readableDb = mDbService.CreateReadable())
					{
						var model = mManager.GetData(readableDb, id);
						data = new ModelData(model);
						mManager.GetPropertyListAndInit(model); // this makes all properties ready to read
						data.Properties = mManager.GetPropertyListAndInit(model);
					}
				}
				else
				{
					data = new ModelData();
				}

				return PackageTaskResult(data);
			});
		}

		public virtual string SaveInstanceState(ModelData data)
		{
			return data.Serialize();
		}

		public virtual void RestoreInstanceState(string value, out ModelData data)
		{
			var d = value.Deserialize<ModelData<AlarmInfo>>();
			data = new ModelData(d.Model);
			data.Properties = mManager.GetPropertyListAndInit(d.Model);
		}
	}
}
