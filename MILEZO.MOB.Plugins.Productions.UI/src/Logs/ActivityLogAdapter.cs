/*
 * Binds a list of activity log entries to RecyclerView rows: each row shows an icon chosen from
 * the entry's resource id, a title, a date line and one or two info lines. The fragment hands the
 * list in through the constructor or the Datas setter, and a new list triggers a full rebind.
 * OnCreateViewHolder inflates the row layout and gives each holder RowView_Clicked, which
 * re-raises a click as ItemRowClicked with the row's adapter position. GetItemViewType returns Row
 * for every position, so every holder is created from the row layout.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.Logs;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs
{
    class ActivityLogAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Backing list. After construction it is not null, because the setter replaces null with
        /// an empty list.
        /// </summary>
        private List<ActivityLogData> mDatas;
        public List<ActivityLogData> Datas
        {
            get => mDatas;
            // Setting null stores a new empty list, so ItemCount and indexing never see null. The
            // comparison is by reference: assigning the same list instance again, even after items
            // were added to it, does not call NotifyDataSetChanged. To refresh the rows, the
            // caller must pass a different list.
            set
            {
                if (value == null)
                {
                    value = new List<ActivityLogData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Goes through the Datas setter, so a null argument becomes an empty list and the first
        /// assignment notifies the view.
        /// </summary>
        internal ActivityLogAdapter(List<ActivityLogData> data)
        {
            Datas = data;
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        /// <summary>
        /// An empty list gives 0 rows.
        /// </summary>
        public override int ItemCount => Datas?.Count ?? 0;

        public enum ViewType { Header, Row }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position);

            // The position comes from the RecyclerView and indexes the current Datas list, so it
            // must lie within 0..Count-1 of that list.
            var rowData = Datas[position];
            if (holder is ActivityLogItemHolder itemHolder)
            {
                // The icon is chosen by matching ResourceId in SetActivityIcon.
                SetActivityIcon(itemHolder.ImgLeft, rowData.CategoryType, rowData.ResourceId);
                itemHolder.LblTitle.Text =rowData.Name;
                itemHolder.LblDetail.Text = rowData.Date;
                itemHolder.LblInfo1.Text = rowData.Info1;
                // The second info line shows Info2 and is hidden when it is empty.
                if (string.IsNullOrEmpty(rowData.Info2))
                {
                    itemHolder.LytInfo2.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Holders are reused for other entries, so both branches set Visibility
                    // explicitly. Without this, a row hidden for an earlier entry would stay
                    // hidden after rebinding.
                    itemHolder.LblInfo2.Text = rowData.Info2;
                    itemHolder.LytInfo2.Visibility = ViewStates.Visible;
                }
            }
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            Android.Support.V7.Widget.RecyclerView.ViewHolder holder;

            // viewType is the value returned by GetItemViewType, cast back to the enum. A value
            // outside the enum gives a null holder.
            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    // attachToRoot is false: the RecyclerView attaches the view itself, and parent
                    // is used only to build its layout params.
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_header, parent, false);
                    holder = new HeaderHolder(itemView);
                    break;

                case ViewType.Row:
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_activity_log_row, parent, false);
                    // The holder gets RowView_Clicked, so every row's clicks are reported through
                    // this adapter's single event.
                    holder = new ActivityLogItemHolder(itemView, RowView_Clicked);
                    break;
                default:
                    itemView = null;
                    holder = null;
                    break;
            }

            return holder;
        }

        /// <summary>
        /// Raised with the clicked row's adapter position, which can be RecyclerView.NoPosition.
        /// Subscribers must check for that before indexing.
        /// </summary>
        public event Action<int> ItemRowClicked;
        private void RowView_Clicked(int position)
        {
            ItemRowClicked?.Invoke(position);
        }

        private class HeaderHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public TextView HeaderTextView { get; private set; }

            public HeaderHolder(View view) : base(view)
            {
                HeaderTextView = view.FindViewById<TextView>(Resource.Id.list_header_txt);
            }
        }

        /// <summary>
        /// Maps a "production/activity" resource id to a menu drawable, and several ids share one
        /// drawable. For example, turkey/moveins, broiler/moveins, duck/moveins and
        /// layercommercial/moveins all use ico_menu_movein. A null id or an id not listed leaves
        /// the ImageView's current image in place.
        /// </summary>
        private void SetActivityIcon(ImageView imageView, int category, string resourceId)
        {
            if (resourceId != null)
            {
                // Matching is an exact, case-sensitive string comparison, so "Turkey/moveins"
                // matches no case.
                switch (resourceId)
                {
                    case "turkey/moveins":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_movein);
                        break;
                    case "turkey/moveouts":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_moveout);
                        break;
                    case "turkey/vaccinations":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_vaccination);
                        break;
                    case "turkey/treatments":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_treatment);
                        break;
                    case "turkey/campylobacters":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_campylobacter);
                        break;
                    case "turkey/gritfeedings":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_gritfeeding);
                        break;
                    case "turkey/maintainlitterqualities":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_maintainlitterquality);
                        break;
                    case "turkey/splitgenders":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_split);
                        break;
                    case "turkey/moves":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_move);
                        break;
                    case "turkey/houseempties":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_emptyhouse);
                        break;

                    case "broiler/moveins":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_movein);
                        break;
                    case "broiler/campylobacters":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_campylobacter);
                        break;
                    case "broiler/treatments":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_treatment);
                        break;
                    case "broiler/vaccinations":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_vaccination);
                        break;
                    case "broiler/moveouts":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_moveout);
                        break;
                    case "broiler/houseempties":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_emptyhouse);
                        break;

                    case "duck/moveins":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_movein);
                        break;
                    case "duck/moveouts":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_moveout);
                        break;
                    case "duck/moves":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_move);
                        break;
                    case "duck/treatments":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_treatment);
                        break;
                    case "duck/vaccinations":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_vaccination);
                        break;
                    case "duck/houseempties":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_emptyhouse);
                        break;
                    case "duck/maintainlitterqualities":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_maintainlitterquality);
                        break;

                    case "layercommercial/moveins":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_movein);
                        break;
                    case "layercommercial/treatments":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_treatment);
                        break;
                    case "layercommercial/vaccinations":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_vaccination);
                        break;
                    case "layercommercial/moveouts":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_moveout);
                        break;
                    case "layercommercial/houseempties":
                        imageView.SetImageResource(Resource.Drawable.ico_menu_emptyhouse);
                        break;
                }
            }
        }
    }
}
