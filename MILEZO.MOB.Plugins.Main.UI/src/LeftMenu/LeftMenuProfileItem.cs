/*
 * Shows the profile row at the top of the left menu, with a round picture and two text lines. The
 * most recently created holder is kept, so NotifyDataSetChanged can repaint the first model
 * straight onto it without going through the recycler view. Normal binding and that refresh share
 * UpdateProfileData.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuProfileItem : RecyclerViewItem<LeftMenuProfileModel, LeftMenuProfileRowHolder>
    {
        private LeftMenuProfileRowHolder mProfileHolder;

        public LeftMenuProfileItem() : base()
        {
        }

        public LeftMenuProfileItem(string header, List<LeftMenuProfileModel> items) : base(header, items)
        {
        }

        public override int GetHeaderViewType()
        {
            return 0;
        }

        public override int GetItemViewType(int position)
        {
            // Type 4 keeps profile rows apart from general menu rows, which use 1.
            return 4;
        }

        public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_profile, parent, false);

            // NotifyDataSetChanged writes to this holder, so NewViewHolder must have run first;
            // otherwise the field is still null.
            mProfileHolder = new LeftMenuProfileRowHolder(view, viewClicked);

            return mProfileHolder;
        }

        public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
        {
            var menuHolder = holder as LeftMenuProfileRowHolder;
            var rowData = Items[position] as LeftMenuProfileModel;

            UpdateProfileData(menuHolder, rowData);
        }

        public override void NotifyDataSetChanged()
        {
            // Only the first item is repainted; with no items nothing happens.
            if (Items.Count > 0)
            {
                var rowData = Items[0] as LeftMenuProfileModel;

                UpdateProfileData(mProfileHolder, rowData);
            }
        }

        private void UpdateProfileData(LeftMenuProfileRowHolder h, LeftMenuProfileModel rowData)
        {
            // A null bitmap leaves whatever image the view already shows.
            if (rowData.LeftIcon != null)
            {
                h.Image1.SetImageBitmap(rowData.LeftIcon);
            }

            h.Text1.Text = rowData.Text1;
            h.Text2.Text = rowData.Text2;
        }
    }
}
