/*
 * Builds the houses overview's right-side drawer menu from the user's permissions and passes row
 * taps on to a listener. InitializeRightMenuOptions assembles up to two sections: one without a
 * header holding the activity log row when READ_LOCATION_ACTIVITY is granted, and a house
 * activities section with five rows when WRITE_LOCATION_ACTIVITY is granted. It assigns them to
 * ListItems, which SetEnabledForRelatedItems later walks to toggle every row. Both sections route
 * clicks to HandleRowClicked, which first closes the right drawer and then calls the listener
 * method matching the row's Options value.
 */
using Android.Content;
using Android.Views;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Common.Controls.RightMenu;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Toast = Android.Widget.Toast;
using ToastLength = Android.Widget.ToastLength;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
    internal class HousesRightMenu : BaseRightMenu
    {
        /// <summary>
        /// Receives the menu actions; it is set once in the constructor and called only from
        /// HandleRowClicked.
        /// </summary>
        private IHouseRightMenuListener mListener;

        /// <summary>
        /// Tags each row through RightMenuRowInfo.Value and is switched on in HandleRowClicked, so
        /// a new option needs both a row built here and a case there.
        /// </summary>
        private enum Options
        {
            HouseLog,
            Cleaning,
            CleaningDrinkingSystem,
            Disinfection,
            PestControl,
            EmergencyPowerSupplyTest
        }

        public HousesRightMenu(Context context, LayoutInflater inflater, IHouseRightMenuListener listener) : base(context, inflater)
        {
            mListener = listener;
        }

        /// <summary>
        /// Sections are added in a fixed order, log first and activities second. A user with only
        /// write permission sees just the activities section, and a user with neither permission
        /// gets an empty ListItems.
        /// </summary>
        protected override void InitializeRightMenuOptions()
        {
            List<IRecyclerViewItem> dashboardMenuItems = new List<IRecyclerViewItem>();

            DashboardRightMenuNormalRowItem statisticsItem = new DashboardRightMenuNormalRowItem()
            {
                Header = null,
                Items = new List<RightMenuRowInfo<Options>>()
            };

            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION_ACTIVITY))
            {
                statisticsItem.Items.Add(new RightMenuRowInfo<Options>()
                {
                    LeftIconResId = Resource.Drawable.ico_menu_activitylog,
                    Text = HousesStrings.HousesRightMenu_ActivityLog,
                    Value = Options.HouseLog
                });
            }
            // The section is hooked up and shown only if the permission check added a row, so a
            // user without read permission gets no empty block without a header.
            if (statisticsItem.Items != null && statisticsItem.Items.Count > 0)
            {
                statisticsItem.RowClicked += HandleRowClicked;
                dashboardMenuItems.Add(statisticsItem);
            }

            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
            {
                DashboardRightMenuNormalRowItem activityItem = new DashboardRightMenuNormalRowItem()
                {
                    Header = HousesStrings.HousesRightMenu_HouseActivities,
                    Items = CreateActivityOptionsMenu().ToList(),
                };
                activityItem.RowClicked += HandleRowClicked;
                dashboardMenuItems.Add(activityItem);
            }

            ListItems = dashboardMenuItems;
        }

        protected override void UninitializeRightMenuOptions()
        {
        }

        /// <summary>
        /// Sets IsEnabled to hasLocation on every row of every section, treating each entry as a
        /// RightMenuRowInfo&lt;Options&gt;, then calls NotifyDataSetChanged so the list redraws
        /// with the new state.
        /// </summary>
        public void SetEnabledForRelatedItems(bool hasLocation)
        {
            foreach (IRecyclerViewItem item in ListItems)
            {
                foreach (object item2 in item.Items)
                {
                    RightMenuRowInfo<Options> item3 = item2 as RightMenuRowInfo<Options>;
                    item3.IsEnabled = hasLocation;
                }
            }
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The rows are yielded in display order: cleaning, drinking system cleaning, disinfection,
        /// emergency power test, pest control. This differs from the enum order, so the menu order
        /// is set here and not by Options.
        /// </summary>
        private IEnumerable<RightMenuRowInfo<Options>> CreateActivityOptionsMenu()
        {
            yield return new RightMenuRowInfo<Options>()
            {
                LeftIconResId = Resource.Drawable.ico_menu_cleaning,
                Text = HousesStrings.HousesRightMenu_Cleaning,
                Value = Options.Cleaning
            };
            yield return new RightMenuRowInfo<Options>()
            {
                LeftIconResId = Resource.Drawable.ico_menu_cleaningdrinkingsystem,
                Text = HousesStrings.HousesRightMenu_CleaningDrinkingSystem,
                Value = Options.CleaningDrinkingSystem
            };
            yield return new RightMenuRowInfo<Options>()
            {
                LeftIconResId = Resource.Drawable.ico_menu_disinfection,
                Text = HousesStrings.HousesRightMenu_Disinfection,
                Value = Options.Disinfection
            };
            yield return new RightMenuRowInfo<Options>()
            {
                LeftIconResId = Resource.Drawable.ico_menu_powersupplytest,
                Text = HousesStrings.HousesRightMenu_EmergencyPowerSupplyTest,
                Value = Options.EmergencyPowerSupplyTest
            };
            yield return new RightMenuRowInfo<Options>()
            {
                LeftIconResId = Resource.Drawable.ico_menu_pestcontrol,
                Text = HousesStrings.HousesRightMenu_PestControl,
                Value = Options.PestControl
            };
        }

        /// <summary>
        /// This handler is async void so it can serve as the RowClicked handler. It awaits the
        /// drawer closing before dispatching, so the listener's action starts only after the right
        /// drawer has closed.
        /// </summary>
        private async void HandleRowClicked(object sender, RightMenuRowInfo<Options> e)
        {
            await AppState.Instance.CurrentActivity.CloseDrawerAsync(SlideOutType.Right);

            switch (e.Value)
            {
                case Options.HouseLog:
                    mListener.OnHouseLogClicked();
                    break;

                case Options.Cleaning:
                    mListener.OnCleaningClicked();
                    break;

                case Options.CleaningDrinkingSystem:
                    mListener.OnCleaningDrinkingSystemClicked();
                    break;

                case Options.Disinfection:
                    mListener.OnDisinfectionClicked();
                    break;

                case Options.PestControl:
                    mListener.OnPestControlClicked();
                    break;

                case Options.EmergencyPowerSupplyTest:
                    mListener.OnEmergencyPowerSupplyTestClicked();
                    break;

                default:
                    Toast.MakeText(Context, "Not implemented yet.", ToastLength.Short).Show();
                    break;
            }
        }

        /// <summary>
        /// Both sections use this type; it maps the header and every row position to
        /// HousesRightMenuViewType values, which pick their layouts.
        /// </summary>
        private class DashboardRightMenuNormalRowItem : RightMenuItem<Options>
        {
            public override int GetHeaderViewType()
            {
                return (int)HousesRightMenuViewType.Header;
            }

            public override int GetItemViewType(int position)
            {
                return (int)HousesRightMenuViewType.MenuRow;
            }
        }

        /// <summary>
        /// Implemented by the host screen, with one method per Options value, called after the
        /// drawer closes.
        /// </summary>
        public interface IHouseRightMenuListener
        {
            // Houses activities
            void OnHouseLogClicked();
            void OnCleaningClicked();
            void OnCleaningDrinkingSystemClicked();
            void OnDisinfectionClicked();
            void OnPestControlClicked();
            void OnEmergencyPowerSupplyTestClicked();
        }
    }
}
