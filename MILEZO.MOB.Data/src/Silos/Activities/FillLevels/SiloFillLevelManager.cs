/*
 * Manages locally stored silo fill levels on top of the change-tracking base class, registering
 * them under the SiloCore plugin and the silos/filllevels resource. GetPropertyList supplies the
 * editable properties. The BySelectedFarm methods forward create, update and delete calls using
 * the selected farm from ApplicationSettings as the farm id. GetAllLatestFillLevel picks the
 * newest reading for each silo of that farm, and DeleteAllByContext clears one farm's rows from
 * both the main and the merged database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.Activities.FillLevels.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels
{
    public class SiloFillLevelManager : BaseLocalChangesModelManager<SiloFillLevel>, IFarmContextModelManager<SiloFillLevel>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly SiloManager mSiloManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public SiloFillLevelManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            SiloManager siloManager,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mSiloManager = siloManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            PluginType = "SiloCore";
            UiPluginType = "SiloCore";
            ResourceType = "silos/filllevels";
        }

        /// <summary>
        /// Each call builds new property instances, so values set on one list are not shared with
        /// another.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new Property.ActivityTickProperty(mFarmTimeZoneHelper),
                new IdProperty(),
                new SiloIdProperty(mSiloManager),
                new AmountProperty(mAppSettings),
                new SourceTypeProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        /// <summary>
        /// Filters on the fill level's own FarmId, unlike GetAllLatestFillLevel, which filters by
        /// the ids of the selected farm's silos.
        /// </summary>
        public TableQuery<SiloFillLevel> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Gets the latest fill level of each silo of the selected farm.
        /// </summary>
        /// <param name="readableDb"></param>
        /// <returns></returns>
        public List<SiloFillLevel> GetAllLatestFillLevel(DatabaseUnitOfWork readableDb)
        {
            var results = new List<SiloFillLevel>();

            var silos = mSiloManager.GetDataQueryBySelectedFarm(readableDb).ToList();
            var siloIds = silos.Select(x => x.Id).ToList();

            // The sort runs inside the SQLite query, where NULL ticks sort last in descending
            // order. A reading without a tick is therefore picked only when a silo has no dated
            // one.
            var list = GetAllQuery(readableDb).Where(x => siloIds.Contains(x.SiloId)).OrderByDescending(x => x.ActivityTick).ToList();

            // Walking the silo ids keeps the result in silo order, with at most one entry per
            // silo. For example, silo A with ticks 100 and 300 and silo B with no readings yields
            // only A's reading at tick 300.
            foreach (var id in siloIds)
            {
                var result = list.FirstOrDefault(x => x.SiloId == id);
                if (result != null)
                {
                    results.Add(result);
                }
            }

            return results;
        }

        /// <summary>
        /// These overloads differ from the base calls only in using the farm that is selected at
        /// call time.
        /// </summary>
        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb,
            SiloFillLevel model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb,
            List<SiloFillLevel> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public virtual MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public virtual List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb,
            List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes directly through both SQLite connections rather than through the base
            // Delete, so no MasterChangeInfo is produced. The return value is the sum of the rows
            // removed; for example, 3 rows from the main database and 2 from the merged one return
            // 5.
            return writableDb.Db.Connection.Table<SiloFillLevel>()
                       .Delete(x => x.FarmId == contextId)
                   +
                   writableDb.MergedDb.Connection.Table<SiloFillLevel>()
                       .Delete(x => x.FarmId == contextId);
        }
    }
}
