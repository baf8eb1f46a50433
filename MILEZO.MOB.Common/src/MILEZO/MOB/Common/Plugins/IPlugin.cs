/*
 * Defines the plugin contract: a fixed name, a settable shown or hidden state, creation and
 * destruction callbacks given the PluginHost, untyped bundles, the menu entries it offers as
 * PluginEntryType values, and culture updates.
 */
using System.Collections.Generic;
using System.Globalization;

namespace MILEZO.MOB.Common.Plugins
{
    public enum PluginState
    {
        /// <summary>
        /// Shown is zero, so an unset PluginState means Shown.
        /// </summary>
        Shown = 0, Hidden
    }

    public enum PluginEntryType
    {
        /// <summary>
        /// Unknown is zero, the value of any unset entry type.
        /// </summary>
        Unknown = 0,

        UserProfile, FarmSetup, FarmSelection, FarmReselect,
        Houses, Batch, Productions,
        Silo, Alarm,
        ActivityLog, Assessment,
        AppSetting, About, SyncStatus,
        HouseSetup, SiloSetup,
        MasterdataList, ObjectSelection, Activity,
        ExitDemo, DataGenerator, Plugins, FarmAddActivity, FarmEditActivity, LocationAddActivity, LocationEditActivity,
        SiloAddActivity, SiloEditActivity, BroilerAddActivity, BroilerEditActivity, ProductionAddActivity, ProductionEditActivity, FarmDetail, OrganizationDetail,
        FarmAssignmentInfo
    }

    public interface IPlugin
    {
        string Name { get; }

        PluginState SupportedState { get; set; }

        void OnCreated(PluginHost host);

        void OnDestroyed(PluginHost host);

        IList<object> Bundles { get; }

        IEnumerable<PluginEntryType> GetMenuEntries();

        void UpdateLocale(CultureInfo cultureInfo);
    }
}
