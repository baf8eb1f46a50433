/*
 * Local store manager for humidity records; the constructor only tags the plugin, UI plugin and
 * resource type the records belong to, and storage and change tracking come from the base manager.
 */
using MOB.Common;
using MOB.Common.DB;

using MILEZO.Shared.Core;

using MILEZO.MOB.Data.Utils;
using MILEZO.MOB.Data.Ui;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.FarmSetting;
using MILEZO.MOB.Data.Common;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.FarmSetting.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

using SQLite;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities
{
    public class LocationHumidityManager : BaseLocalChangesModelManager<LocationHumidity>, IFarmContextModelManager<LocationHumidity>
    {
        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public LocationHumidityManager(ISyncService dataSyncService, IDatabaseService dbService) : base(dataSyncService, dbService)
        {
            this.PluginType = MILEZO.Shared.Plugins.Main.MainPluginsList.CORE_PRODUCTIONS;
            this.UiPluginType = MILEZO.Shared.Plugins.Main.MainPluginsList.CORE_PRODUCTIONS;
            // The resource type is taken from a shared constant, while the temperature manager
            // uses a string literal for the same setting.
            this.ResourceType = ModelDataStore.RESOURCE_ID_LOCATION_HUMIDITY_PRODUCTIONSCORE;
        }
    }
}
