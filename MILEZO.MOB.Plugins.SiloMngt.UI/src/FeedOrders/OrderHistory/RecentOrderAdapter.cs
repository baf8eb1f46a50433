/*
 * Binds a list of order view models to a RecyclerView for the recent-orders screen, showing
 * supplier name, date and status on each row. The fragment supplies the list through the
 * constructor or Datas. RecyclerView calls ItemCount, OnCreateViewHolder and OnBindViewHolder to
 * build and fill rows. A tap goes from the holder's click handler to RowView_Clicked, which
 * ignores RecyclerView.NoPosition and raises ItemRowClicked with the row index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using Debug = System.Diagnostics.Debug;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderHistory
{
    internal class RecentOrderAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// There is a single row kind; GetItemViewType returns it for every position.
        /// </summary>
        public enum ViewType
        {
            Row
        }

        /// <summary>
        /// Carries the adapter position of a tapped row, and never RecyclerView.NoPosition.
        /// </summary>
        public event Action<int> ItemRowClicked;
        

        #region Class ItemHolder

        private class ItemHolder : RecyclerView.ViewHolder
        {
            #region Properties

            public LinearLayout Layout { get; private set; }

            public TextView LeftMainTextView { get; private set; }

            public TextView LeftDetailTextView { get; private set; }

            public TextView RightDetailTextView { get; private set; }

            #endregion Properties

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                Layout = view.FindViewById<LinearLayout>(Resource.Id.recentorderrow_layout);
                LeftMainTextView = view.FindViewById<TextView>(Resource.Id.recentorderrow_lbl_leftmain);
                LeftDetailTextView = view.FindViewById<TextView>(Resource.Id.recentorderrow_lbl_leftdetail);
                RightDetailTextView = view.FindViewById<TextView>(Resource.Id.recentorderrow_lbl_rightdetail);

                // AdapterPosition is evaluated at tap time, so a recycled holder reports its
                // current row. It may be RecyclerView.NoPosition, which RowView_Clicked drops.
                view.Click += (object sender, EventArgs e) => { rowViewClicked(AdapterPosition); };
            }
        }

        #endregion Class ItemHolder

        #region Members

        private List<OrderViewModel> mDatas;

        #endregion Members

        #region Properties

        public List<OrderViewModel> Datas
        {
            get => mDatas;
            // Null becomes a new empty list, so ItemCount and Datas[position] never meet null. The
            // check compares references, so re-assigning the same list after editing it in place
            // does not call NotifyDataSetChanged.
            set
            {
                if (value == null) value = new List<OrderViewModel>();
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion Properties

        public RecentOrderAdapter(List<OrderViewModel> data)
        {
            Datas = data;
        }

        #region Methods

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        /// <summary>
        /// Counts the list held by Datas, which is kept non-null.
        /// </summary>
        public override int ItemCount => Enumerable.Count(Datas);

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position);

            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    // RecyclerView only passes positions below the count that ItemCount last
                    // reported.
                    var model = Datas[position];
                    var itemHolder = holder as ItemHolder;

                    itemHolder.LeftMainTextView.Text = model.FeedSupplierName;
                    itemHolder.LeftDetailTextView.Text = model.Date;
                    itemHolder.RightDetailTextView.Text = model.Status;
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View row;

            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    // With attachToRoot false, parent only provides layout parameters, and
                    // RecyclerView adds the row itself.
                    row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_recentorder_row, parent, false);
                    return new ItemHolder(row, RowView_Clicked);
            }

            // Only reached for a view type other than Row, and GetItemViewType never produces one.
            return null;
        }

        private void RowView_Clicked(int position)
        {
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            ItemRowClicked?.Invoke(position);
        }

        #endregion
    }
}
