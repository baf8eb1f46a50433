/*
 * Shows the master-data kinds in a RecyclerView. Each item in Datas is bound to one inflated row
 * that shows its name and an icon chosen by its id. OnCreateViewHolder builds ItemHolders that
 * look up the row's views once and report taps by adapter position to RowView_Clicked.
 * RowView_Clicked finds the item in Datas at that moment and raises ItemRowClicked with it. The
 * owner fills Datas and notifies the adapter; every item uses the single Row view type.
 */
using MILEZO.MOB.Plugins.MasterData.Core.List;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.Support.V7.App;
using Android.Support.V4.App;

namespace MILEZO.MOB.Plugins.MasterData.UI.List
{
    /// <summary>
    /// Adapter for the master-data kinds; every item uses one row layout.
    /// </summary>
    class MasterDataListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised with the tapped row's item. It is the only way a tap leaves this adapter.
        /// </summary>
        public event Action<MasterDataListData> ItemRowClicked;

        /// <summary>
        /// Created empty in the constructor, so ItemCount and binding work before any data arrives.
        /// Changes to this list reach the screen only after a notify call on the adapter.
        /// </summary>
        public List<MasterDataListData> Datas { get; set; }

        public MasterDataListAdapter() : base()
        {
            Datas = new List<MasterDataListData>();
        }

        /// <summary>
        /// Every position maps to Row whatever its data. Adding a second row kind needs a new enum
        /// value plus matching cases in OnCreateViewHolder and OnBindViewHolder.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return (int) ViewType.Row;
        }

        public override int ItemCount
        {
            get { return Datas.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Indexed before the type switch; RecyclerView binds only positions below ItemCount,
            // so this stays within Datas.
            MasterDataListData data = Datas[position];

            ViewType type = (ViewType) GetItemViewType(position);

            switch (type)
            {
                case ViewType.Row:
                {
                    // The cast holds because OnCreateViewHolder creates an ItemHolder for every
                    // Row view.
                    ItemHolder itemHolder = (ItemHolder) holder;

                    AssignIcon(data, itemHolder);
                    
                    // The name is written on every bind, so a recycled row never keeps the
                    // previous item's text, unlike an unmatched icon.
                    itemHolder.TextView.Text = data.Name;

                    // Content description built from the name, for locating rows by name.
                    itemHolder.ItemView.ContentDescription = String.Format("masterdatalistscreen_view_{0}", data.Name);
                }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// viewType is the int that GetItemViewType returned, cast back to the enum.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            ViewType type = (ViewType) viewType;

            RecyclerView.ViewHolder vh;

            switch (type)
            {
                case ViewType.Row:
                {
                    // The parent supplies layout parameters, but attachToRoot is false because
                    // RecyclerView adds the row itself.
                    View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_masterdata_list_row, parent, false);
                    // The holder gets RowView_Clicked as a callback, so it can report clicks
                    // without knowing about Datas.
                    vh = new ItemHolder(itemView, this.RowView_Clicked);
                }
                    break;

                // Only the row type is ever returned by GetItemViewType, so this branch is not
                // reached.
                default:
                {
                    View itemView = null;
                    vh = null;
                }
                    break;

            }

            return vh;
        }

        /// <summary>
        /// The position comes from AdapterPosition at click time, so it follows later list changes.
        /// </summary>
        private void RowView_Clicked(int position)
        {
            // The item is looked up when the click happens. If Datas was changed and notified, the
            // tap reports whatever item now sits at that position.
            MasterDataListData data = Datas[position];
            // With no subscriber the tap is ignored. The list fragment subscribes only between
            // OnResume and OnPause.
            this.ItemRowClicked?.Invoke(data);
        }

        /// <summary>
        /// Picks the icon by resource id; ids not listed here keep whatever image the recycled row
        /// last showed.
        /// </summary>
        private void AssignIcon(MasterDataListData data, ItemHolder holder)
        {
            // The id is matched as an exact, case-sensitive string. An id that differs only in
            // case falls through with no icon set.
            switch (data.Id)
            {
                case "masterdata/animalcatchers":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_references_birdcatcher);
                    break;

                case "masterdata/animalsuppliers":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_animalsupplier);
                    break;

                case "masterdata/components":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_component);
                    break;

                case "masterdata/feedsuppliers":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_feedsupplier);
                    break;

                case "masterdata/fmfeedsuppliers":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_feedsupplier_connected);
                    break;

                case "masterdata/medicaments":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_medicament);
                    break;

                case "masterdata/vaccines":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_vaccine);
                    break;

                case "masterdata/cleaningsubstances":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_cleaningsubstance);
                    break;

                case "masterdata/veterinarians":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_veterinarian);
                    break;

                case "masterdata/serviceproviders":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_service_provider);
                    break;

                case "masterdata/oils":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_oil);
                    break;

                case "masterdata/oilsuppliers":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_oil_supplier);
                    break;

                case "masterdata/pesticides":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_pesticide);
                    break;

                case "masterdata/gasservices":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_gas_supplier);
                    break;

                case "masterdata/powerservices":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_power_supplier);
                    break;

                case "masterdata/waterservices":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_water_supplier);
                    break;

                case "masterdata/disinfectants":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_disinfectant);
                    break;

                case "masterdata/internetservices":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_internet_service);
                    break;

                case "masterdata/suppliers":
                    holder.LeftImage.SetImageResource(Resource.Drawable.ico_supplier);
                    break;
            }
        }

        /// <summary>
        /// Holds the row's child views, looked up once per inflated row so that binding does not
        /// search the layout again.
        /// </summary>
        private class ItemHolder : RecyclerView.ViewHolder
        {
            public ImageView LeftImage { get; private set; }

            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }

            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                this.LeftImage = view.FindViewById<ImageView>(Resource.Id.masterdata_list_row_imgleft);
                this.TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.masterdata_list_row_text);
                this.RightImage = view.FindViewById<ImageView>(Resource.Id.masterdata_list_row_imgright);

                // The click handler is attached once per holder, not per bind, so recycling does
                // not add handlers.
                view.Click += (sender, e) =>
                {
                    // One holder is rebound to many positions over its life. A position captured
                    // in the constructor would go stale after the first recycle, so it is read
                    // here.
                    rowViewClicked(this.AdapterPosition);
                };
            }
        }

        /// <summary>
        /// The enum's int value is what GetItemViewType returns and OnCreateViewHolder receives;
        /// Row is 0.
        /// </summary>
        public enum ViewType
        {
            Row
        }
    }
}
