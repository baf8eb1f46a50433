/*
 * Stores farm members locally and defines the properties they expose. GetDataQueryBySelectedFarm
 * builds a lazy query over the members of the farm currently selected in application settings, and
 * it also includes rows whose farm id is the empty GUID string.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Farms.Members
{
    public class FarmMemberManager : BaseModelManager<FarmMember>
    {
        /// <summary>
        /// Text form of Guid.Empty, compared against the FarmId stored as a string.
        /// </summary>
        const string EMPTY_GUID = "00000000-0000-0000-0000-000000000000";

        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        /// <summary>
        /// This one helper instance is handed to both time properties.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmMemberTimeZoneHelper;

        public FarmMemberManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings, FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmMemberTimeZoneHelper = farmTimeZoneHelper;

            PluginType = "MainCore";
            UiPluginType = "MainCore";

            ResourceType = "farms/members";
        }

        /// <summary>
        /// Only the identity, the farm and the two timestamps are listed, and each call returns
        /// fresh property objects.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var propertyList = new List<IObjProperty>
            {
                new Members.Property.IdProperty(),
                new Members.Property.FarmIdProperty(mFarmManager),
                new Members.Property.CreatedTimeProperty(mFarmMemberTimeZoneHelper),
                new Members.Property.ModifiedTimeProperty(mFarmMemberTimeZoneHelper)
            };

            return propertyList;
        }

        public TableQuery<FarmMember> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The selected farm is read from settings when the query is built. For example, with
            // farm A selected, the query yields A's members plus the empty-GUID rows, but not farm
            // B's members.
            return GetAllQuery(readableDb).Where(ou => ou.FarmId == mAppSettings.SelectedFarm || ou.FarmId == EMPTY_GUID);
        }
    }
}
