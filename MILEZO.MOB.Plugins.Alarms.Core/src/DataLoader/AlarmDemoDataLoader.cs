/*
 * Fills the alarm tables with demo alarms instead of server data. Load reads the localized demo
 * alarm JSON and converts each entry to a model stamped with the current user as creator and
 * modifier. It inserts the list into both the plain and the merged database in one committed
 * writable unit of work. Load does all its work before returning; its outcome, empty event args on
 * success or error args on any exception, goes under this class's name into both the returned task
 * map and the shared results. Unload reuses the live loader's delete of all AlarmInfo rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Alarms;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Alarms.Core.Error;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;
using Task = System.Threading.Tasks.Task;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Plugins.Alarms.Core.DataLoader
{
    public class AlarmDemoDataLoader : IDemoDataLoader
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly DemoDataManager mDemoDataManager;
        private readonly AlarmDataLoader mAlarmDataLoader;
        private readonly AlarmErrorHelper mErrorHelper;
        
        public AlarmDemoDataLoader(IDatabaseService dbService, ApplicationSettings appSettings, 
            DemoDataManager demoDataManager, AlarmDataLoader alarmDataLoader)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mAlarmDataLoader = alarmDataLoader;
            mErrorHelper = new AlarmErrorHelper();
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            Dictionary<string, Task> tasks = new Dictionary<string, Task>();
        
            MilezoEventArgs eventArg;
        
            try
            {
                string twoLetterIsoLocale = LocaleHelper.CurrentTwoLetterISOLanguageName;

                var alarmsData = mDemoDataManager.ReadJsonAs<IEnumerable<AlarmResponseData>>(
                    DemoDataJson.DEMO_ALARM, twoLetterIsoLocale);

                using (var writableDb = mDbService.CreateWritable(true))
                {
                    InsertAlarm(writableDb, alarmsData);
                    writableDb.Commit();
                    
                    eventArg = new MilezoEventArgs();
                }
            }
            catch (Exception ex)
            {
                // Any exception in the block, whether from reading the JSON, parsing the user id
                // or inserting, is logged as a warning and reported with the same
                // JsonFileReadError system error.
                D.LogW(ex.ToString());
                eventArg = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(
                    CoreErrorCode.JsonFileReadError, MobErrorType.System));
            }

            // we just put results here
            tasks.Add(typeof(AlarmDemoDataLoader).Name, Task.FromResult(eventArg));
            // Results is filled directly because no background work remains; Dictionary.Add throws
            // if the same results dictionary already holds this key.
            results.Add(typeof(AlarmDemoDataLoader).Name, eventArg);

            return Task.FromResult(tasks);
        }

        private void InsertAlarm(DatabaseUnitOfWork writableDb, IEnumerable<AlarmResponseData> alarmsData)
        {
            // A null read result inserts nothing and still counts as success.
            if (alarmsData != null)
            {
                var alarms = alarmsData.Select(x => x.ToModel()).ToList();
                
                foreach (var a in alarms)
                {
                    a.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    a.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                
                writableDb.Db.Connection.InsertAll(alarms);
                writableDb.MergedDb.Connection.InsertAll(alarms);
            }
        }

        public void Unload(DatabaseUnitOfWork writableDb)
        {
            mAlarmDataLoader.Unload(writableDb);
        }
    }
    
    public class AlarmDemoDataTemplate
    {
    }

    public class AlarmDemoLogTemplate
    {
    }

}
