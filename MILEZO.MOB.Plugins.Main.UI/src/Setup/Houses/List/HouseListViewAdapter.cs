/*
 * Turns a list of house models into read-only rows showing the name, the production type text and
 * an icon, and raises ItemRowClicked with a house Id on tap. A tap travels from the row view
 * through ItemHolder, which reads its current position, to RowView_Clicked, which maps that
 * position into Datas and fires the event. HouseListFragment assigns Datas and calls
 * NotifyDataSetChanged itself. While Datas is null the adapter reports zero rows.
 */
using System;
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI.Widget;
using Resource = MILEZO.MOB.Plugins.Main.UI.Resource;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.Shared.Core.Enums;
using Android.Support.V4.Content;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List
{
    /// <summary>
    /// Read-only rows. A click reports the house Id, not its position, because positions can change
    /// between taps.
    /// </summary>
    internal class HouseListViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Invoked with the null-conditional operator, so a tap with no subscriber does nothing.
        /// HouseListFragment subscribes in OnResume and unsubscribes in OnPause, so taps while
        /// paused are dropped.
        /// </summary>
        public event Action<string> ItemRowClicked;

        /// <summary>
        /// Only one row layout is used.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return 0;
        }

        /// <summary>
        /// Setting a new list does not redraw anything; the caller must notify the adapter
        /// afterwards.
        /// </summary>
        public List<HouseListLocationModel> Datas { get; set; }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Count;
                }
                return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Datas is indexed without a null check. This works because RecyclerView binds only
            // positions below ItemCount, and ItemCount is 0 while Datas is null.
            var model = Datas[position];
            // OnCreateViewHolder below creates only ItemHolder, so this cast finds an ItemHolder
            // for every holder made by this adapter.
            ItemHolder itemHolder = holder as ItemHolder;
            itemHolder.TxtLocationName.Text = model.Name;

            itemHolder.TxtProductionType.Text = model.ProductionTypeName;
            
            // The content description carries the position, for example "house_list_view_house_0"
            // for the first row.
            itemHolder.ItemView.ContentDescription = string.Format("house_list_view_house_{0}", position);
            
            // Icons exist for five production types. A recycled row with no type or another type
            // keeps its previous image.
            if (model.ProductionType.HasValue)
			{
                // The first four checks read .Value and the last compares the nullable itself.
                // Both behave the same here because HasValue was already checked.
                if (model.ProductionType.Value == ProductionType.ChickenBroiler)
                {
                    itemHolder.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_broilerhouse);
                }
                else if (model.ProductionType.Value == ProductionType.Turkey)
                {
                    itemHolder.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_turkeyhouse);
                }
                else if (model.ProductionType.Value == ProductionType.ChickenBreeder)
                {
                    itemHolder.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_breederhouse);
                }
                else if (model.ProductionType.Value == ProductionType.Ducks)
                {
                    itemHolder.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_duckhouse);
                }
                else if(model.ProductionType == ProductionType.LayerCommercial)
                {
                    itemHolder.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_layer_commercial_house);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The parent is passed so the row gets the right layout parameters, and attachToRoot
            // is false because RecyclerView adds the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(
                Resource.Layout.fragment_house_list_view_row,
                parent,
                false);

            // Each holder gets this adapter's lookup as its callback, so holders never hold the
            // data.
            ItemHolder itemHolder = new ItemHolder(itemView, RowView_Clicked);
            return itemHolder;
        }
        
        private void RowView_Clicked(int position)
        {
            // Datas is read when the click happens, so the Id matches the current list.
            ItemRowClicked?.Invoke(Datas[position].Id);
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public LinearLayout Layout { get; private set; }
            public ImageView ProductionImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TxtLocationName { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TxtProductionType { get; private set; }
            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                Layout = view.FindViewById<LinearLayout>(Resource.Id.house_list_view_row_layout);
                ProductionImage = view.FindViewById<ImageView>(Resource.Id.house_list_view_row_imgtype);
                TxtLocationName = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.house_list_view_row_text1);
                TxtProductionType = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.house_list_view_row_text2);
                RightImage = view.FindViewById<ImageView>(Resource.Id.house_list_view_row_imgright);

                // AdapterPosition is read at click time, not at bind time, so recycled holders
                // report the correct row.
                view.Click += (sender, e) =>
                {
                    int position = AdapterPosition;
                    // NoPosition is reported while a holder is being removed or before a pending
                    // change is laid out. Such a tap is dropped instead of indexing Datas with -1.
                    if (position != RecyclerView.NoPosition)
                    {
                        rowViewClicked(position);
                    }
                };
            }
        }
    }
}
