/*
 * Registers the main plugin and decides its menu entries. Create adds a MainDataLoader and the
 * plugin itself to the host plugin's bundles, takes the plugin's name, builds the sync-changes
 * manager and stores the application settings. GetMenuEntries reads those settings, so Create must
 * run first. The menu depends on whether a farm is selected, on SwitchFarmRequired, on demo mode
 * and on the create/delete-farm permission. UpdateLocale points each listed resource class at the
 * given culture.
 */
using MILEZO.MOB.Plugins.Main.Core.DataLoader;
using MILEZO.MOB.Plugins.Main.Core.SyncChanges;
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Controller;
using SimpleInjector;
using MILEZO.MOB.Data.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using MOB.Common.DB.Tables;
using MILEZO.MOB.Core.DataLoader;

namespace MILEZO.MOB.Plugins.Main.Core
{
    public class MainPlugin : ISyncChangesProvider
    {
        public const string PLUGIN_NAME = "MainCore";

        public string Name { get; private set; }

        public ISyncChangesManager SyncManager { get; private set; }

        private ApplicationSettings mAppSettings;

        public void Create(PluginHost host, IPlugin plugin, Container container)
        {
            var loader = container.GetInstance<MainDataLoader>();
            plugin.Bundles.Add(loader);
            Name = plugin.Name;
            this.SyncManager = new MainSyncChangesManager(container);
            (plugin.Bundles).Add(this);
            mAppSettings = container.GetInstance<ApplicationSettings>();
        }

        /// <summary>
        /// The sequence is lazy, so settings and permission are read when it is enumerated. With no
        /// farm selected (SelectedFarm equals the empty Guid string) and the permission, the
        /// entries are UserProfile, AppSetting, About, FarmSetup; without the permission,
        /// FarmReselect replaces FarmSetup. With a farm selected, FarmSelection appears, or
        /// FarmReselect when SwitchFarmRequired is set. Exactly one of those three is yielded, and
        /// ExitDemo is added last in demo mode.
        /// </summary>
        public IEnumerable<PluginEntryType> GetMenuEntries()
        {
            yield return PluginEntryType.UserProfile;
            yield return PluginEntryType.AppSetting;
            yield return PluginEntryType.About;

            if (this.mAppSettings.SelectedFarm == Guid.Empty.ToString() && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM))
            {
                yield return PluginEntryType.FarmSetup;
            }

            if (this.mAppSettings.SelectedFarm != Guid.Empty.ToString() &&
                !this.mAppSettings.SwitchFarmRequired)
            {
                yield return PluginEntryType.FarmSelection;
            }

            if ((this.mAppSettings.SelectedFarm != Guid.Empty.ToString() && this.mAppSettings.SwitchFarmRequired)
                || (this.mAppSettings.SelectedFarm == Guid.Empty.ToString()
                && !MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM)))
            {
                yield return PluginEntryType.FarmReselect;
            }

            if (this.mAppSettings.IsDemo)
            {
                yield return PluginEntryType.ExitDemo;
            }
        }

        public void UpdateLocale(CultureInfo cultureInfo)
        {
            // Each resource class takes the new culture for later lookups; strings already fetched
            // keep their old text.
            global::MOB.Common.Resources.CommonStrings.Culture = cultureInfo;
            Resources.MainStrings.Culture = cultureInfo;
            Data.Resources.DataStrings.Culture = cultureInfo;
            Data.Resources.MainPropertyStrings.Culture = cultureInfo;
            MILEZO.MOB.Data.Resources.PropertyStrings.Culture = cultureInfo;
            MILEZO.MOB.Core.Resources.Strings.Culture = cultureInfo;
            MILEZO.MOB.Core.Resources.TemplateStrings.Culture = cultureInfo;
            MILEZO.Shared.Core.Resources.Resource.Culture = cultureInfo;
            MILEZO.Shared.Production.Resources.Resources.Culture = cultureInfo;
            MILEZO.MOB.Api.Resources.ApiStrings.Culture = cultureInfo;
        }
    }
}
