/*
 * Local store manager for silo maintenance entries, scoped to a farm. It supplies the editable
 * property set, wiring each property to the silo manager, service provider manager or time-zone
 * helper it needs. Create, update and delete calls go to the base class with the farm currently
 * selected in ApplicationSettings. DeleteAllByContext clears a farm's rows from both the Db and
 * MergedDb connections.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.Activities.Maintenances.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances
{
    public class SiloMaintenanceManager : BaseLocalChangesModelManager<SiloMaintenance>, IFarmContextModelManager<SiloMaintenance>
    {
        /*
         * Private Member(s)
         */
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Handed to ServiceProviderIdProperty on each GetPropertyList call.
        /// </summary>
        private readonly ServiceProviderManager mServiceProviderManager;
		/// <summary>
		/// Handed to SiloIdProperty in the same way.
		/// </summary>
		private readonly SiloManager mSiloManager;
        /// <summary>
        /// Shared by every date property so they all use the same time-zone helper.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /*
         * Constructor(s)
         */
        public SiloMaintenanceManager(
            ISyncService dataSyncService,
            global::MOB.Common.DB.IDatabaseService dbService,
            ApplicationSettings appSettings,
            ServiceProviderManager serviceProviderManager,
            SiloManager siloManager,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mServiceProviderManager = serviceProviderManager;
            mSiloManager = siloManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // Plugin and resource identifiers; ResourceType matches the resource path the API
            // manager passes to its base.
            PluginType = "SiloCore";
            UiPluginType = "SiloCore";

            ResourceType = "silos/maintenances";
        }

        /*
         * Implementation of BaseModelManager
         */
        public override List<IObjProperty> GetPropertyList()
        {
            // Builds new property instances on every call, so each caller edits its own set and no
            // property state is shared between calls.
            return new List<IObjProperty>
            {
                new ActivityTickProperty(mFarmTimeZoneHelper),
				new IdProperty(),
				new SiloIdProperty(mSiloManager),
				new ServiceProviderIdProperty(mServiceProviderManager),
				new ServiceNoProperty(),
				new DescriptionProperty(),
				new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
        }

        /*
         * IFarmContextModelManager
         */
        public TableQuery<SiloMaintenance> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Narrows the base query to rows whose FarmId equals the selected farm, so rows of
            // other farms are left out.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Each BySelectedFarm overload forwards to the base method with SelectedFarm as the farm,
        /// so changing the selection changes where new rows go.
        /// </summary>
        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, SiloMaintenance model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<SiloMaintenance> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public virtual MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Passes the selected farm along with the id, so the base Delete works in that farm's
        /// context.
        /// </summary>
        public virtual MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public virtual List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes every row with the given FarmId from both connections and returns the combined
        /// count; for example, 3 rows in Db and 2 in MergedDb return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<SiloMaintenance>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<SiloMaintenance>().Delete(x => x.FarmId == contextId);
        }
    }
}
