/*
 * Manages local curve profile records scoped to a farm. Most methods wrap the base create, update,
 * delete and query calls and supply the farm from the application's currently selected farm, so
 * two calls can target different farms if that selection changes between them. GetPropertyList
 * defines the fields, and the two time fields get the farm time-zone helper. DeleteAllByContext
 * skips the base methods and removes a farm's rows directly from both connections.
 */
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.CurveProfiles.Property;
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.CurveProfiles
{
    public class CurveProfileManager : BaseLocalChangesModelManager<CurveProfile>, IFarmContextModelManager<CurveProfile>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveProfileManager(
                        ISyncService dataSyncService,
                        IDatabaseService dbService,
                        FarmTimeZoneHelper farmTimeZoneHelper,
                        ApplicationSettings appSettings
                        )
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // Identifiers for the base class. ResourceType matches the key used by the API manager
            // and by the curve profile properties.
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Each call builds new property instances, so callers can fill in values without
            // affecting a list another caller holds.
            return new List<IObjProperty>()
            {
                new IdProperty(),
                new NameProperty(),
                new ProductionTypeProperty(),
                new EnvironmentTypeProperty(),
                new BreedNameProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
             };
        }

        public SQLite.TableQuery<CurveProfile> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Returns a query filtered to the selected farm; the query has not yet been run
            // against the database.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, CurveProfile model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<CurveProfile> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }
        
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Rows are deleted from both the main and merged databases, and the counts are added.
            // For example, 3 rows in one and 2 in the other return 5.
            return writableDb.Db.Connection.Table<CurveProfile>().Delete(x => x.FarmId == contextId) +
                    writableDb.MergedDb.Connection.Table<CurveProfile>().Delete(x => x.FarmId == contextId);
        }
    }
}
