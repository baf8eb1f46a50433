/*
 * Drives the farm row of the left menu. Collapsed, it shows the selected farm, or a prompt when
 * the user is unverified or has no farm; tapping it expands into a list of the organization's
 * farms. CreateExpandedView loads that list from the controller into a shared field and builds one
 * view per entry, and InvokeExpandedMenuAsync later looks up the tapped index in the same list. A
 * header entry collapses the list again, while a farm entry becomes the selected farm, after which
 * the menu hides and the default item is shown.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MOB.Common.Data;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Plugins.Main.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class FarmSelectionEntry : ExpandableMenuViewEntry
    {
        #region Variables

        private LeftMenuInvoker mLeftMenuInvoker;
        private IMilezoAppService mAppService;
        private IDatabaseService mDbService;
        private FarmSelectionViewController mController;
        /// <summary>
        /// CreateExpandedView fills this list and InvokeExpandedMenuAsync indexes into it; the
        /// indexes match because one view is built per entry, in list order.
        /// </summary>
        private List<FarmSelectionInfo> mFarmSelectionInfo;

        #endregion

        #region Properties

        public override bool IsPluginEntry => false;

        public override PluginEntryType Type => PluginEntryType.FarmSelection;

        #endregion

        #region Constructor

        public FarmSelectionEntry(IMilezoAppService appService, 
            IDatabaseService dbService, 
            ApplicationSettings appSettings,
            FarmSelectionViewController controller,
            LeftMenuInvoker leftMenuInvoker)
        {
            mController = controller;
            mAppService = appService;
            mDbService = dbService;
            mLeftMenuInvoker = leftMenuInvoker;
        }

        #endregion

        #region Public Methods

        public override Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            // Tapping the collapsed row only switches the state to Expanded and asks an expandable
            // menu to show its expanded list; no farm data is loaded here.
            State = ExpandableMenuViewState.Expanded;

            var expMenu = menu as IMilezoExpandableMenu;
            expMenu?.ShowExpandView();

            return Task.CompletedTask;
        }

        public override async Task InvokeExpandedMenuAsync(Context context, IMilezoExpandableMenu menu, int index, Bundle bundle = null)
        {
            // The index comes from the expanded list built by CreateExpandedView, so that method
            // must have run first for this lookup to hit the right entry.
            var info = mFarmSelectionInfo[index];

            // The header row works as a back button: it restores the Normal state and collapses
            // the list.
            if (info.IsHeader)
            {
                State = ExpandableMenuViewState.Normal;

                menu.HideExpandView();
            }
            else
            {
                if (menu != null)
                {
                    menu.IsLoading = true;
                }

                // The loading indicator covers only the farm switch and is turned off whatever the
                // result.
                var result = await mController.SetSelectedFarm(info.FarmId);

                if (menu != null)
                {
                    menu.IsLoading = false;
                }

                // An error result leaves the menu as it is. Otherwise the menu is hidden first,
                // and the default item is shown after that.
                if (result.State != ResultState.Error)
                {
                    await menu.HideAsync();
                    await mLeftMenuInvoker.ShowDefaultItem(context);                    
                }
            }
        }

        public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
        {
            return new LeftMenuFarmNameItem
            {
                Header = null,
                Items = CreateLeftMenuFarmNameItems().ToList()
            };
        }

        public override List<IRecyclerViewItem> CreateExpandedView(Context context)
        {
            // The list is reloaded on every call, so the expanded view reflects the farms at the
            // moment it is opened.
            mFarmSelectionInfo = mController.GetOwnOrganizationFarms();
            if (mFarmSelectionInfo != null)
            {
                var items = new List<IRecyclerViewItem>();

                foreach (var item in mFarmSelectionInfo)
                {
                    items.Add(CreateExpendedMenuItemView(context, item));
                }

                return items;
            }

            return null; //should not happen
        }
       
        #endregion

        #region Private Methods

        private IEnumerable<LeftMenuFarmNameModel> CreateLeftMenuFarmNameItems()
        {
            var um = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
            var user = um.GetCurrentUser();
            // An unverified user gets one disabled row asking them to confirm the account, and the
            // farm lookup below is skipped.
            if (user != null && user.Verified == 0)//0 = not verified yet
            {
                yield return new LeftMenuFarmNameModel
                {
                    RightIconResId = Resource.Drawable.ico_menu_farm,
                    Text = Strings.ConfirmYourAccountToCreateFarm,
                    IsEnabled = false
                };

                yield break;
            }

            // Because this is an iterator, the readable database is opened only when
            // CreateMenuView enumerates it with ToList, and it is disposed when enumeration
            // completes.
            using (var readableDb = mDbService.CreateReadable())
            {
                var farm = mAppService.GetSelectedFarm(readableDb);
                if (farm != null)
                {
                    // The row is disabled when the app service reports a single farm. The icon
                    // shows the connected variant when the farm has a device.
                    yield return new LeftMenuFarmNameModel
                    {
                        RightIconResId = farm.HasDevice ? Resource.Drawable.ico_menu_farm_bfn_connect : Resource.Drawable.ico_menu_farm,
                        Text = farm.Name,
                        IsEnabled = !mAppService.IsSingleFarm(readableDb)
                    };
                }
                else
                {
                    // With no selected farm, the row stays enabled and invites the user to create
                    // a first farm.
                    yield return new LeftMenuFarmNameModel
                    {
                        RightIconResId = Resource.Drawable.ico_menu_farm,
                        Text = Strings.TapToCreateFirstFarm,
                        IsEnabled = true
                    };
                }
            }            
        }

        private IRecyclerViewItem CreateExpendedMenuItemView(Context context, FarmSelectionInfo info)
        {
            // Each expanded entry becomes a separate item wrapping a one-row list; headers use the
            // header item type and farms use the farm item type.
            if (info.IsHeader)
            {
                return new LeftMenuFarmSelectionHeaderItem
                {
                    Header = null
                    , Items = CreateLeftMenuFarmSelectionHeaderItems(context, info)
                };
            }
            else
            {
                return new LeftMenuFarmSelectionItem
                {
                    Header = null
                    , Items = CreateLeftMenuFarmSelectionItems(context, info)
                };
            }
        }

        private List<LeftMenuFarmSelectionHeaderModel> CreateLeftMenuFarmSelectionHeaderItems(Context context, FarmSelectionInfo info)
        {
            var list = new List<LeftMenuFarmSelectionHeaderModel>();

            var farmHeader = new LeftMenuFarmSelectionHeaderModel
            {
                LeftIconResId = Resource.Drawable.ico_button_back,
                Text = info.FarmName,
                IsEnabled = true,
            };

            list.Add(farmHeader);

            return list;
        }

        private List<LeftMenuFarmSelectionModel> CreateLeftMenuFarmSelectionItems(Context context, FarmSelectionInfo info)
        {
            var list = new List<LeftMenuFarmSelectionModel>();

            // The farm that is already selected is flagged as selected and disabled, so it cannot
            // be picked again; the other farms stay enabled.
            var farm = new LeftMenuFarmSelectionModel
            {
                LeftIconResId = info.IsConnectedToBFN ? Resource.Drawable.ico_menu_farm_bfn_connect : Resource.Drawable.ico_menu_farm,
                RightIconResId = Resource.Drawable.ico_list_selected,
                Text = info.FarmName,
                IsEnabled = !info.IsSelectedFarm,
                IsSelected = info.IsSelectedFarm
            };

            list.Add(farm);

            return list;

        }

        #endregion
    }
}
