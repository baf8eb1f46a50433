/*
 * Keeps the demo data copied from the app's assets in step with a version number.
 * IsLatestDemoVersion compares the version in the demo setting JSON on disk with the one stored in
 * ApplicationSettings. When they differ, it writes the new version to the database and reports
 * false. PackageDemoFiles deletes the demo data folder under a target path and copies it again
 * from the asset file list. Both methods get their services from the container held by AppState.
 */
using System;
using System.IO;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Settings;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.DB.Tables;
using Newtonsoft.Json;

namespace MILEZO.MOB.UI.Helper
{
    public class DemoFilesHelper : IDemoFilesHelper
    {
        /// <summary>
        /// Returns true when the setting file is missing or the versions match. On a mismatch, the
        /// stored version is updated and committed before false is returned.
        /// </summary>
        public bool IsLatestDemoVersion()
        {
            var ioHelper = AppState.Instance.Container.GetInstance<IInputOutputHelper>();
            var settingPath = Path.Combine(ioHelper.DemoParentFolder, DemoDataJson.DEMO_DATA_FOLDER, DemoDataJson.DEMO_DATA_SETTING);
            if (File.Exists(settingPath))
            {
                var json = ioHelper.ReadJson(settingPath);
                var setting = JsonConvert.DeserializeObject<DemoSetting>(json);
                var applicationSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
                if (applicationSettings.DemoFileVersion != setting.Version)
                {
                    var dbService = AppState.Instance.Container.GetInstance<IDatabaseService>();
                    using (var unitOfWork = dbService.CreateWritable(true))
                    {
                        applicationSettings.DemoFileVersion = setting.Version;
                        applicationSettings.Update(unitOfWork.Db);
                        unitOfWork.Commit();
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an empty string on success. Otherwise it returns an error message, which comes
        /// either from the delete step or from the asset copy.
        /// </summary>
        public string PackageDemoFiles(string toPath)
        {
            var result = string.Empty;
            try
            {
                //this is the list of demo files to copy
                string assetFileListPath = DemoDataJson.DEMO_DATA_FOLDER + DemoDataJson.DEMO_DATA_FILE_LIST;

                //delete files
                var path = Path.Combine(toPath, DemoDataJson.DEMO_DATA_FOLDER);
                // Deletes the existing folder recursively so the copy starts from an empty folder.
                if (Directory.Exists(path))
                    Directory.Delete(path, true);

                //save assets
                result = AssetManagerHelper.CopyAssetFolder(AppState.Instance.Application.Assets, assetFileListPath, toPath);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return result;
        }

        private class DemoSetting
        {
            public int Version { get; set; }
        }
    }
}
