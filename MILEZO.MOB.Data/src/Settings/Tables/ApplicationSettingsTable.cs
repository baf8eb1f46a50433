/*
 * Row type for application settings; every column comes from BaseSettingTable.
 */
using MOB.Common.DB.Attribute;
using MOB.Common.DB.Tables;

namespace MILEZO.MOB.Data.Settings.Tables
{
	public class ApplicationSettingsTable : BaseSettingTable
	{
        public ApplicationSettingsTable()
        {
        }
    }
}
