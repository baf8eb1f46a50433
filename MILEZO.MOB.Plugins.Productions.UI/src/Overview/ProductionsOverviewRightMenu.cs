/*
 * Builds the right slide-out menu for the productions overview from MenuGroups and passes choices
 * back to the fragment. SetupRightMenu makes one header item per group, with its entries converted
 * into RightMenuRowInfo rows carrying a ProductionMenuType value. A row click closes the drawer
 * and then hands that value to ProductionsOverviewFragment.HandleOnRightMenuClicked. MenuGroups
 * has to be assigned before initialisation or before ResetRightMenu, because a null or empty list
 * leaves the menu items untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Common.Controls.RightMenu;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    public class ProductionsOverviewRightMenu : BaseRightMenu
    {
        private ProductionsOverviewFragment mFragment;

        /// <summary>
        /// Assigned from outside. Changes take effect only when InitializeRightMenuOptions or
        /// ResetRightMenu rebuilds the list.
        /// </summary>
        public List<ProductionMenuGroupData> MenuGroups { get; set; }

        public ProductionsOverviewRightMenu(ProductionsOverviewFragment fragment, LayoutInflater inflater) : base(fragment.Activity, inflater)
        {
            mFragment = fragment;
        }

        protected override void InitializeRightMenuOptions()
        {
            if (MenuGroups != null && MenuGroups.Count > 0)
                SetupRightMenu();
        }

        protected override void UninitializeRightMenuOptions() { }

        /// <summary>
        /// Rebuilds the items from the current MenuGroups and refreshes the display. With no
        /// groups, it leaves the existing items and the display unchanged.
        /// </summary>
        public void ResetRightMenu()
        {
            if (MenuGroups != null && MenuGroups.Count > 0)
            {
                SetupRightMenu();
                NotifyDataSetChanged();
            }
        }

        private void SetupRightMenu()
        {
            var menuItems = new List<IRecyclerViewItem>();
            foreach (var item in MenuGroups)
            {
                RightMenuItem<ProductionMenuType> itemrow = new RightMenuItem<ProductionMenuType>
                {
                    Header = item.Name,
                    Items = item.MenuItems.Select(Convert).ToList()
                };
                // Every rebuild creates new item objects and subscribes the handler to them, so
                // each click is handled once per item.
                itemrow.RowClicked += HandleRowClicked;
                menuItems.Add(itemrow);
            }
            
            ListItems = menuItems;
        }

        /// <summary>
        /// Awaits the drawer closing before notifying the fragment, so the chosen screen opens
        /// after the menu is out of the way.
        /// </summary>
        private async void HandleRowClicked(object sender, RightMenuRowInfo<ProductionMenuType> e)
        {
            await AppState.Instance.CurrentActivity.CloseDrawerAsync(SlideOutType.Right);
            mFragment.HandleOnRightMenuClicked(e.Value);
        }

        private RightMenuRowInfo<ProductionMenuType> Convert(ProductionMenuItemModel model)
        {
            RightMenuRowInfo<ProductionMenuType> itemRow = new RightMenuRowInfo<ProductionMenuType>();
            // Derives the drawable name from the model's icon. For example, the icon "Vaccination"
            // looks up drawable "ico_menu_vaccination" in this app's package.
            int resource = mFragment.Context.Resources.GetIdentifier("ico_menu_" + model.Icon.ToLower(), "drawable", mFragment.Context.PackageName);
            if (resource != -1)
                itemRow.LeftIconResId = resource;
            itemRow.Text = model.Title;
            // Disabled entries keep their ProductionMenuType value.
            itemRow.IsEnabled = model.IsEnabled;
            itemRow.Value = model.Type;
            return itemRow;
        }
    }
}
