/*
 * Builds the right drawer menu of the silo overview as up to three groups of rows, each row tagged
 * with an Options value. The activity log group needs read permission, the silo activities group
 * needs write permission, and the feed ordering group is left out in demo mode. When a row is
 * tapped, the drawer is closed first, then the tapped option is passed to the matching method of
 * the listener given to the constructor. SetEnabledForRelatedItems can be called later to enable
 * or disable every row, depending on whether there are configured silos.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Common.Controls.RightMenu;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Overview
{
    /// <summary>
    /// Represents the right menu on the silo overview page.
    /// </summary>
    class SiloOverviewRightMenu : BaseRightMenu
    {
        /// <summary>
        /// Identifies each row; HandleRowClicked and SetEnabledForRelatedItems use it to tell rows
        /// apart.
        /// </summary>
        enum Options
        {
            SiloLog,
            FeedDelivery,
            FillLevel,
            Cleaning,
            Disinfection,
            Maintenance,
            FeedOrder,
            Orders
        }

        private ISiloOverviewRightMenuListener mListener = null;
        private ApplicationSettings mAppSettings = null;

        public SiloOverviewRightMenu(Context context, LayoutInflater inflater, ISiloOverviewRightMenuListener listener)
            : base(context, inflater)
        {
            mListener = listener;

            // Settings are looked up once, at construction, so a later change to IsDemo has no
            // effect until the menu is rebuilt.
            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
        }

        /// <summary>
        /// Initializes the menu options.
        /// </summary>
        protected override void InitializeRightMenuOptions()
        {
            List<IRecyclerViewItem> items = new List<IRecyclerViewItem>();

            // This group has no header and holds only the activity log row.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_SILO_ACTIVITY))
            {
                var silosActivitiesNormalRowItem = new SiloActivitiesNormalRowItem();
                silosActivitiesNormalRowItem.Header = null;
                silosActivitiesNormalRowItem.Items = CreateOptionsMenu().ToList();
                silosActivitiesNormalRowItem.RowClicked += HandleRowClicked;
                items.Add(silosActivitiesNormalRowItem);
            }

            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                var silosActivitiesNormalRowItem = new SiloActivitiesNormalRowItem();
                silosActivitiesNormalRowItem.Header = SiloMngtStrings.SiloDetailRightMenu_SiloActivities;
                silosActivitiesNormalRowItem.Items = CreateOptionsMenu2().ToList();
                silosActivitiesNormalRowItem.RowClicked += HandleRowClicked;
                items.Add(silosActivitiesNormalRowItem);
            }

            // Demo mode hides the whole feed ordering group, including the Orders row.
            if (!mAppSettings.IsDemo)
            {
                var silosActivitiesNormalRowItem3 = new SiloActivitiesNormalRowItem();
                silosActivitiesNormalRowItem3.Header = SiloMngtStrings.SiloDetailRightMenu_FeedOrdering;
                silosActivitiesNormalRowItem3.Items = CreateOptionsMenu3().ToList();
                silosActivitiesNormalRowItem3.RowClicked += HandleRowClicked;
                items.Add(silosActivitiesNormalRowItem3);
            }

            // Only the groups whose conditions passed are included, so ListItems may be empty.
            ListItems = items;
        }

        /// <summary>
        /// Uninitializes the menu options.
        /// </summary>
        protected override void UninitializeRightMenuOptions()
        {
        }

        /// <summary>
        /// Sets the enabled properties of the options that are relevant to selected silo.
        /// </summary>
        /// <param name="hasConfiguredSilos"></param>
        public void SetEnabledForRelatedItems(bool hasConfiguredSilos)
        {
            // Each element is cast to RightMenuRowInfo<Options> by the foreach, which holds
            // because all three Create methods yield only that type.
            foreach (var group in ListItems)
            {
                foreach (RightMenuRowInfo<Options> rowInfo in group.Items)
                {
                    Options option = rowInfo.Value;
                    switch (option)
                    {
                        case Options.SiloLog:
                            // The activity log row stays enabled even when there are no configured
                            // silos.
                            rowInfo.IsEnabled = true;
                            break;
                        case Options.FeedDelivery:
                        case Options.FillLevel:
                        case Options.Cleaning:
                        case Options.Disinfection:
                        case Options.Maintenance:
                        case Options.FeedOrder:
                        case Options.Orders:
                            // Every other option is enabled only when silos are configured.
                            rowInfo.IsEnabled = hasConfiguredSilos;
                            break;
                    }
                }
            }
            // Refreshes the list so that the new enabled states show.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Iterators are lazy, so InitializeRightMenuOptions calls ToList to create the rows once
        /// rather than each time they are enumerated.
        /// </summary>
        private IEnumerable<RightMenuRowInfo<Options>> CreateOptionsMenu()
        {
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_activitylog, Text = SiloMngtStrings.SiloDetailRightMenu_ActivityLog, Value = Options.SiloLog };
        }

        private IEnumerable<RightMenuRowInfo<Options>> CreateOptionsMenu2()
        {
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_delivery, Text = SiloMngtStrings.SiloDetailRightMenu_AddFeedDelivery, Value = Options.FeedDelivery };
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_filllevel, Text = SiloMngtStrings.SiloDetailRightMenu_FillLevel, Value = Options.FillLevel };
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_cleaning, Text = SiloMngtStrings.SiloDetailRightMenu_Cleaning, Value = Options.Cleaning };
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_disinfection, Text = SiloMngtStrings.SiloDetailRightMenu_Disinfection, Value = Options.Disinfection };
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_maintenance, Text = SiloMngtStrings.SiloDetailRightMenu_Maintenance, Value = Options.Maintenance };
        }

        private IEnumerable<RightMenuRowInfo<Options>> CreateOptionsMenu3()
        {
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_ordertruck, Text = SiloMngtStrings.SiloDetailRightMenu_FeedOrder, Value = Options.FeedOrder };
            yield return new RightMenuRowInfo<Options>() { LeftIconResId = Resource.Drawable.ico_menu_orders, Text = SiloMngtStrings.SiloDetailRightMenu_Orders, Value = Options.Orders };
        }

        /// <summary>
        /// Runs as an async void event handler: the drawer is fully closed before the listener is
        /// told, so any screen the listener opens appears after the slide-out is gone.
        /// </summary>
        private async void HandleRowClicked(object sender, RightMenuRowInfo<Options> e)
        {
            await AppState.Instance.CurrentActivity.CloseDrawerAsync(SlideOutType.Right);

            switch (e.Value)
            {
                case Options.SiloLog:
                    {
                        mListener.OnSiloLogClicked();
                        break;
                    }
                case Options.FeedDelivery:
                    {
                        mListener.OnFeedDeliveryClicked();
                        break;
                    }
                case Options.FillLevel:
                    {
                        mListener.OnFillLevelClicked();
                        break;
                    }
                case Options.Cleaning:
                    {
                        mListener.OnCleaningClicked();
                        break;
                    }
                case Options.Disinfection:
                    {
                        mListener.OnDisinfectionClicked();
                        break;
                    }
                case Options.Maintenance:
                    {
                        mListener.OnMaintenanceClicked();
                        break;
                    }
                case Options.FeedOrder:
                    {
                        mListener.OnFeedOrderClicked();
                        break;
                    }
                case Options.Orders:
                    {
                        mListener.OnOrdersClicked();
                        break;
                    }
                // The listed cases cover all eight Options members, so this branch is reached only
                // for a value outside the enum.
                default:
                    {
                        Toast.MakeText(Context, "Not implemented yet.", ToastLength.Short).Show();
                        break;
                    }
            }
        }

        /// <summary>
        /// Header rows use view type 0 and option rows use view type 1.
        /// </summary>
        class SiloActivitiesNormalRowItem : RightMenuItem<Options>
        {
            public override int GetHeaderViewType()
            {
                return 0;
            }

            public override int GetItemViewType(int position)
            {
                return 1;
            }
        }

        /// <summary>
        /// One callback per option; HandleRowClicked calls exactly the method that matches the
        /// tapped row.
        /// </summary>
        public interface ISiloOverviewRightMenuListener
        {
            void OnSiloLogClicked();
            void OnFeedDeliveryClicked();
            void OnFillLevelClicked();
            void OnCleaningClicked();
            void OnDisinfectionClicked();
            void OnMaintenanceClicked();
            void OnFeedOrderClicked();
            void OnOrdersClicked();
        }
    }
}
