/*
 * Carries settings forward from older local database files and then removes those files. Upgrade
 * looks for two fixed file names in the database folder. For each file found, it calls
 * CopySettingDataToNewDb, which lays the old setting values over the rows already in the current
 * database and commits. Only after that does it delete the old file and its merged companion.
 */
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings.Tables;
using MOB.Common;
using MILEZO.MOB.Data.Settings;
using System.IO;
using System.Linq;
using SQLite;
using System.Collections.Generic;
using MILEZO.MOB.Core.DB;

namespace MILEZO.MOB.Core.DB
{
    public class DbUpgradeService
    {
        private readonly IInputOutputHelper mIoHelper;
        private readonly ApplicationSettings mAppSettings;
        private readonly IDatabaseService mDbService;

        public DbUpgradeService(IInputOutputHelper ioHelper, ApplicationSettings appSettings, IDatabaseService dbService)
        {
            mIoHelper = ioHelper;
            mAppSettings = appSettings;
            mDbService = dbService;
        }

        /// <summary>
        /// If both old files exist, both are copied in turn. local_2.db runs second, so for a key
        /// present in both files its value wins, while a key found only in local.db keeps that
        /// file's value.
        /// </summary>
        public void Upgrade()
        {
            string sDbPath = mIoHelper.GetDatabasePath();
            string sDbFilePath = Path.Combine(sDbPath, "local.db");
            if (mIoHelper.FileExist(sDbFilePath))
            {
                CopySettingDataToNewDb(sDbFilePath);
                // Deletion comes after the copy, so a copy that throws leaves the old file in
                // place.
                mIoHelper.DeleteFile(sDbFilePath);
                mIoHelper.DeleteFile(Path.Combine(sDbPath, "merged.db"));
            }

            sDbFilePath = Path.Combine(sDbPath, "local_2.db");
            if (mIoHelper.FileExist(sDbFilePath))
            {
                CopySettingDataToNewDb(sDbFilePath);
                mIoHelper.DeleteFile(sDbFilePath);
                mIoHelper.DeleteFile(Path.Combine(sDbPath, "merged_2.db"));
            }
        }

        /// <summary>
        /// Only keys that already have a row in the current database are updated; old keys with no
        /// match are dropped, not inserted. The old connection is closed before any write.
        /// </summary>
        private void CopySettingDataToNewDb(string oldDbFilePath)
        {
            using (var writableDb = mDbService.CreateWritable(true))
            {
                List<ApplicationSettingsTable> oldSettings;
                using (var oldDb = new SQLiteConnection(oldDbFilePath, true))
                {
                    oldSettings = oldDb.Table<ApplicationSettingsTable>().ToList();
                }
                List<ApplicationSettingsTable> newSettings = writableDb.Db.Connection.Table<ApplicationSettingsTable>().ToList();

                foreach (ApplicationSettingsTable setting in newSettings)
                {
                    ApplicationSettingsTable oldSetting = oldSettings.FirstOrDefault(i => i.KeyField == setting.KeyField);
                    if (oldSetting != null)
                    {
                            setting.Value = oldSetting.Value;
                    }
                }

                // Runs after the copy, so whatever value was copied for this key is replaced by
                // false.
                ApplicationSettingsTable loadKey = newSettings.FirstOrDefault(i => i.KeyField == "EssentialDataLoaded");
                if (loadKey != null)
                {
                    loadKey.Value = "false";
                }

                ApplicationSettingsTable isDemo = newSettings.FirstOrDefault(i => i.KeyField == "IsDemo");
                if (isDemo != null)
                {
                    bool bResult = false;
                    // TryParse ignores case and gives false for null or unparsable text. So only a
                    // value such as "True" or "true" turns off demo mode and empties the access
                    // token.
                    bool.TryParse(isDemo.Value, out bResult);
                    if (bResult == true)
                    {
                        isDemo.Value = "false";
                        ApplicationSettingsTable accessToken = newSettings.FirstOrDefault(i => i.KeyField == "AccessToken");
                        if (accessToken != null)
                        {
                            accessToken.Value = string.Empty;
                        }
                    }
                }
                writableDb.Db.Connection.UpdateAll(newSettings, true);
                writableDb.Commit();
            }
        }
    }
}
