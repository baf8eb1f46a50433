/*
 * Hooks the assessment feature into the host plugin. Create pulls shared services from the
 * SimpleInjector container and adds the data loader and this object to the plugin's bundles. It
 * also sets up the sync manager and initializes the assessment tables in a committed writable
 * unit. Create must run before GetMenuEntries, which reads the stored location manager, settings
 * and database service to decide whether the Assessment menu entry appears. UpdateLocale switches
 * the culture that AssessmentStrings uses, and the bird list and its sections read their labels
 * from there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Plugins.Assessments.Core.Database;
using MILEZO.MOB.Plugins.Assessments.Core.DataLoader;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.SyncChanges;
using MOB.Common.DB;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Assessments.Core
{
    public class AssessmentPlugin :  ISyncChangesProvider
    {
        public const string PLUGIN_NAME = "AssessmentCore";

        private ApplicationSettings mAppSettings;
        private LocationManager mLocationManager;
        private IDatabaseService mDatabaseService;

        public string Name { get; private set; }

        public ISyncChangesManager SyncManager { get; private set; }

        /// <summary>
        /// Name is copied from the host plugin, and the sync manager gets the same container so it
        /// can resolve its controllers and managers later.
        /// </summary>
        public void Create(PluginHost host, IPlugin plugin, Container container)
        {
            mAppSettings = container.GetInstance<ApplicationSettings>();
            mLocationManager = container.GetInstance<LocationManager>();
            mDatabaseService = container.GetInstance<IDatabaseService>();

            var dataLoader = container.GetInstance<AssessmentDataLoader>();
            plugin.Bundles.Add(dataLoader);

            Name = plugin.Name;
            SyncManager = new AssessmentSyncChangesManager(container);
            plugin.Bundles.Add(this);

            // Schema setup runs in its own writable unit and is committed before Create returns,
            // so any later unit opened on the database service can use the tables.
            using (var db = mDatabaseService.CreateWritable())
            {
                AssessmentDatabase.InitializeDatabase(db);
                db.Commit();
            }

        }

        /// <summary>
        /// This is an iterator, so the permission check and the database read run only when the
        /// caller enumerates the result, not when the method is called. It yields at most one
        /// entry.
        /// </summary>
        public IEnumerable<PluginEntryType> GetMenuEntries()
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION))
            {
                using (var readableDb = mDatabaseService.CreateReadable())
                {
                    // The count is taken over all locations and filtered by the selected farm and
                    // the breeder production type of assessment locations. It is never cached, so a farm switch is seen
                    // on the next call.
                    bool hasAssessmentLocation = mLocationManager.GetAllQuery(readableDb)
                         .Count(l => l.FarmId == mAppSettings.SelectedFarm && l.ProductionType == (int)Shared.Core.Enums.ProductionType.ChickenBreeder) > 0;
                    if (hasAssessmentLocation)
                        yield return PluginEntryType.Assessment;
                }
            }
        }

        public void UpdateLocale(CultureInfo cultureInfo)
        {
            // Only the resource culture changes, so strings already formatted into rows keep their
            // old language until the data is built again.
            AssessmentStrings.Culture = cultureInfo;
        }
    }
}
