/*
 * RecyclerView adapter that shows one row per list item, with the item's name and a left icon
 * picked by the category's resource id. Each ItemHolder is created with Row_Clicked as its
 * callback. A click passes the holder's current position to Row_Clicked, which raises RowClicked
 * with that position and the item at it. The Datas setter turns null into an empty list and calls
 * NotifyDataSetChanged only when a different list instance is assigned. There is a single view
 * type, so every position uses the same row layout and binding path.
 */
using System;
using System.Collections.Generic;

using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;

using MILEZO.MOB.UI.Widget;

using MILEZO.MOB.Plugins.MasterData.Core;

namespace MILEZO.MOB.Plugins.MasterData.UI.Overview
{
    /// <summary>
    /// Shows master data rows of one category; the left icon is picked from the resource id passed
    /// to the constructor.
    /// </summary>
    public class MasterDataOverviewAdapter : RecyclerView.Adapter
    {
        #region Inner classes
        /// <summary>
        /// GetItemViewType always returns Row, and both switch statements below only have a default
        /// branch, so every view type value ends up on the row layout.
        /// </summary>
        public enum ViewType
        {
            Row
        }
        #endregion Inner classes

        #region Inner class item holder
        /// <summary>
        /// Finds the row's child views once, when the holder is created, so binding a recycled
        /// holder only sets values and does not search the view tree again.
        /// </summary>
        protected class ItemHolder : RecyclerView.ViewHolder
        {
            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }
            public ImageView RightImage { get; private set; }

            /// <summary>
            /// Set once in the constructor and called by View_Click with this holder, the
            /// click-time position and the event args.
            /// </summary>
            private readonly Action<ItemHolder, int, EventArgs> mViewClickListener;

            public ItemHolder(View view, Action<ItemHolder, int, EventArgs> viewClickListener) : base(view)
            {
                //  Get control
                LeftImage = view.FindViewById<ImageView>(Resource.Id.masterdata_overview_row_imgleft);
                TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.masterdata_overview_row_text);
                RightImage = view.FindViewById<ImageView>(Resource.Id.masterdata_overview_row_imgright);

                mViewClickListener = viewClickListener;
            }

            /// <summary>
            /// Must be paired with Uninitialize: calling it twice without removing the handler in
            /// between attaches View_Click twice, and one click then reaches the listener twice.
            /// </summary>
            public void Initialize()
            {
                ItemView.Click += View_Click;
            }
            /// <summary>
            /// Removing a handler that was never added is a no-op for .NET events, so this is
            /// harmless on a holder's first bind.
            /// </summary>
            public void Uninitialize()
            {
                ItemView.Click -= View_Click;
            }

            //  Events
            private void View_Click(Object sender, EventArgs e)
            {
                // AdapterPosition is read at click time, so it follows inserts and removals; it is
                // -1 (NO_POSITION) while the adapter has pending changes.
                mViewClickListener(this, AdapterPosition, e);
            }
        }
        #endregion Inner class item holder


        #region Event
        /// <summary>
        /// Subscribers receive the position and the item that Datas holds at that position when the
        /// click is handled, not when the row was bound.
        /// </summary>
        public event Action<int, MasterDataOverviewData> RowClicked;
        #endregion Event

        #region Variables
        /// <summary>
        /// Assigned only in the constructor and read by AssignIcon on every bind, so the icon
        /// choice stays fixed for the adapter's lifetime.
        /// </summary>
        private string mResourceId;
        #endregion Variables

        #region Properties
        private List<MasterDataOverviewData> mDatas;
        /// <summary>
        /// The getter returns the stored instance itself. Items added to or removed from it
        /// directly do not notify the RecyclerView, because the setter's check compares references
        /// only.
        /// </summary>
        public List<MasterDataOverviewData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null list becomes an empty list, so ItemCount and indexing never see null.
                if (value == null)
                {
                    value = new List<MasterDataOverviewData>();
                }

                // The adapter is notified only when a different list instance is set.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// A null datas becomes an empty list. mDatas starts as null, so this first assignment
        /// always counts as a new instance and calls NotifyDataSetChanged before any RecyclerView
        /// is attached.
        /// </summary>
        public MasterDataOverviewAdapter(string resourceId, List<MasterDataOverviewData> datas)
        {
            if (datas == null)
            {
                datas = new List<MasterDataOverviewData>();
            }
            Datas = datas;

            mResourceId = resourceId;
        }
        #endregion Constructors

        #region Overrides
        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }
        /// <summary>
        /// Datas can never be null after construction, because the setter replaces null, so this
        /// count is at least zero.
        /// </summary>
        public override int ItemCount
        {
            get { return Datas.Count; }
        }
        /// <summary>
        /// Binds the item at the given position; for example, position 2 in a five-item list shows
        /// Datas[2].Name in the row's text view.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int type = GetItemViewType(position);
            MasterDataOverviewData data = Datas[position];

            switch ((ViewType)type)
            {
                default:
                    // The as cast succeeds because OnCreateViewHolder only ever creates ItemHolder
                    // instances.
                    ItemHolder itemHolder = holder as ItemHolder;
                    // A recycled holder keeps its old click handler, so it is removed before
                    // binding and added again after. This keeps each row at one handler.
                    itemHolder.Uninitialize();

                    //  Filling data to controller
                    AssignIcon(itemHolder);
                    itemHolder.TextView.Text = data.Name;

                    itemHolder.Initialize();
                    break;
            }
        }
        /// <summary>
        /// Inflates the row layout with the parent for layout parameters but attachToRoot set to
        /// false, because RecyclerView adds the view to itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;
            RecyclerView.ViewHolder viewHolder = null;

            switch ((ViewType)viewType)
            {
                default:
                    //  Row type
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_masterdata_overview_row, parent, false);
                    // Row_Clicked is passed as a method group and is virtual, so a subclass
                    // override is the one the holder calls.
                    viewHolder = new ItemHolder(view, Row_Clicked);
                    break;
            }

            return viewHolder;
        }
        #endregion Overrides

        #region Events
        /// <summary>
        /// Maps a holder click to RowClicked. For example, a click at position 3 in a five-item
        /// list raises RowClicked(3, Datas[3]).
        /// </summary>
        protected virtual void Row_Clicked(ItemHolder viewHolder, int position, EventArgs e)
        {
            // A click at NO_POSITION (-1) is ignored; any other out-of-range position makes indexing
            // Datas here throw before the fragment can run its own check.
            if (position < 0)
            {
                return;
            }
            // With no subscribers the null-conditional call does nothing, but Datas[position] is
            // still read before that check.
            RowClicked?.Invoke(position, Datas[position]);
        }
        #endregion Events

        #region Helper methods
        /// <summary>
        /// Maps each known resource id to a drawable by exact, case-sensitive string match.
        /// "masterdata/feedsuppliers" and "masterdata/fmfeedsuppliers" get different icons.
        /// </summary>
        private void AssignIcon(ItemHolder holder)
        {
            // Visibility is set before the switch, so an unknown resource id shows whatever image
            // the recycled view last held.
            holder.LeftImage.Visibility = ViewStates.Visible;
            // The same mResourceId is used for every row, so all rows shown by one adapter carry
            // the same left icon.
            switch (mResourceId)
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
        #endregion Helper methods
    }
}
