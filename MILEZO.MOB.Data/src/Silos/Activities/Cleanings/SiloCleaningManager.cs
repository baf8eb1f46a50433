/*
 * Manages the locally stored silo cleaning records of the farm currently selected in application
 * settings. The constructor sets the plugin and resource names the base class works with.
 * GetPropertyList supplies the ordered set of property descriptors used to read and edit one
 * record. The create, update and delete wrappers call the base operations with the selected farm,
 * so callers do not pass a farm id. DeleteAllByContext instead takes an explicit farm id and
 * clears that farm from both the main and the merged database. The masterdata managers and the
 * time zone helper are only handed on to the descriptors.
 */
using SQLite;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MILEZO.Shared.Plugins.Main.Silo;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings
{
    /// <summary>
    /// The farm-context interface is what exposes DeleteAllByContext, so a whole farm's cleanings
    /// can be cleared by farm id.
    /// </summary>
    public class SiloCleaningManager : BaseLocalChangesModelManager<SiloCleaning>, IFarmContextModelManager<SiloCleaning>

    {
        #region Constructors
        /// <summary>
        /// Source of SelectedFarm; every wrapper below reads it at call time, so after a farm
        /// switch later calls use the new farm.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly CleaningSubstanceManager mCleaningSubstanceManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly SiloManager mSiloManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public SiloCleaningManager(     ISyncService dataSyncService
                                            , IDatabaseService dbService
                                            , ApplicationSettings appSettings
                                            , CleaningSubstanceManager cleaningSubstanceManager
                                            , ServiceProviderManager serviceProviderManager
                                            , SiloManager siloManager
                                            , FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mCleaningSubstanceManager = cleaningSubstanceManager;
            mServiceProviderManager = serviceProviderManager;
            mSiloManager = siloManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            
            // ResourceType equals the resource id that SiloCleaningApiManager passes to its base,
            // so the local and remote sides refer to the same resource.
            PluginType = "SiloCore";
            UiPluginType = "SiloCore";
            ResourceType = "silos/cleanings";
        }

        /// <summary>
        /// Builds new descriptor instances on every call, so callers never share descriptor
        /// objects. The order of the list is the order in which consumers receive the properties,
        /// with the activity date first and the hidden timestamps last.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new Property.ActivityTickProperty(mFarmTimeZoneHelper),
                new Property.IdProperty(),
                new Property.SiloIdProperty(mSiloManager),
                new Property.CleaningSubstanceIdProperty(mCleaningSubstanceManager),
                new Property.ServiceProviderIdProperty(mServiceProviderManager),
                new Property.ServiceNoProperty(),
                new Property.DosageProperty(mAppSettings),
                new Property.MethodProperty(),
                new Property.DescriptionProperty(),
                new Property.CreatedTimeProperty(mFarmTimeZoneHelper),
                new Property.ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }
        #endregion Constructors

        /// <summary>
        /// Returns a deferred SQLite query already restricted to the selected farm; callers can
        /// chain more filters before it executes.
        /// </summary>
        public TableQuery<SiloCleaning> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Creates a record in the selected farm from an object id and the descriptors holding the
        /// entered values.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, SiloCleaning model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// Batch create for the selected farm; it returns one change info for the whole list, not
        /// one per model.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<SiloCleaning> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Updates the record with this id within the selected farm, using the values held by the
        /// descriptors.
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// Unlike the batch create, the batch delete returns one change info per id.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Uses the given farm id, not the selected farm, and deletes on both connections. The
        /// result is the sum of the rows removed: for example, 3 rows in the main database and 2 in
        /// the merged one return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<SiloCleaning>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<SiloCleaning>().Delete(x => x.FarmId == contextId);
        }
    }
}
