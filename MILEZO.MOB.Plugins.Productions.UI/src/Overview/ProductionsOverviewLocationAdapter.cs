/*
 * Shows location rows in a RecyclerView and keeps exactly one position marked as selected. A click
 * travels from the holder's Click handler into HolderClicked, which moves the selection, rebinds
 * the old and new rows, and raises ItemRowClicked with the position. The selection is stored only
 * as an index that starts at 0, so the first row looks selected until another one is chosen.
 * Replacing Datas does not reset that index.
 */
using System.Collections.Generic;
using System;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Support.V4.Content;
using MILEZO.MOB.UI.Widget;
using Android.Views;
using Android.Content;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    class ProductionsOverviewLocationAdapter : RecyclerView.Adapter
    {
        List<ProductionsOverviewLocationModel> mDatas;
        /// <summary>
        /// Index of the highlighted row. OnBindViewHolder compares it with each holder's adapter
        /// position to choose the selected or normal styling.
        /// </summary>
        int mSelectedPosition = 0;

        /// <summary>
        /// Raised after a click has already moved the selection, so subscribers see the new
        /// position as selected.
        /// </summary>
        public event Action<int> ItemRowClicked;

        public List<ProductionsOverviewLocationModel> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // This is a reference comparison. Assigning the same list instance again after
                // changing its contents does not call NotifyDataSetChanged.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public ProductionsOverviewLocationAdapter()
        {
            mDatas = new List<ProductionsOverviewLocationModel>();
        }

        public override int ItemCount => Datas.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var rowInfo = Datas[position];
            var rowHolder = holder as ProductionsOverviewLocationHolder;
            // Compares against the holder's current adapter position rather than the position
            // argument.
            if (mSelectedPosition == rowHolder.AdapterPosition)
            {
                // Selected styling uses the primary tint and orange text, and shows the right
                // image. The else branch restores the black and gray styling and hides the right
                // image, which is needed because recycled holders keep the look of their last
                // bind.
                rowHolder.ImageLeft.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(rowHolder.ItemView.Context, Resource.Color.primary)));
                rowHolder.LblInfo.SetTextColor(ContextCompat.GetColorStateList(rowHolder.ItemView.Context, Resource.Drawable.app_textview_selector_orange));
                rowHolder.LblType.SetTextColor(ContextCompat.GetColorStateList(rowHolder.ItemView.Context, Resource.Drawable.app_textview_selector_orange));
                rowHolder.ImageRight.Visibility = ViewStates.Visible;
            }
            else
            {
                rowHolder.ImageLeft.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(rowHolder.ItemView.Context, Resource.Color.imageview_tint_black)));
                rowHolder.LblInfo.SetTextColor(ContextCompat.GetColorStateList(rowHolder.ItemView.Context, Resource.Drawable.app_textview_selector_textblack));
                rowHolder.LblType.SetTextColor(ContextCompat.GetColorStateList(rowHolder.ItemView.Context, Resource.Drawable.app_textview_selector_textgray));
                rowHolder.ImageRight.Visibility = ViewStates.Gone;

            }
            rowHolder.LblInfo.Text = rowInfo.Info;
            rowHolder.LblType.Text = rowInfo.ProductionType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_productionoverview_location_row, parent, false);
            // Each holder receives HolderClicked, so every row click passes through the adapter's
            // selection logic.
            return new ProductionsOverviewLocationHolder(row, HolderClicked);
        }

        /// <summary>
        /// Rebinds both rows so the old highlight is cleared and the new one is drawn. For example,
        /// moving the selection from 2 to 5 calls NotifyItemChanged(2) and then
        /// NotifyItemChanged(5). Choosing the row that is already selected notifies the same row
        /// twice.
        /// </summary>
        public void SetSelectedLocation(int position)
        {
            var previousPosition = mSelectedPosition;
            mSelectedPosition = position;
            NotifyItemChanged(previousPosition);
            NotifyItemChanged(mSelectedPosition);
        }

        void HolderClicked(int position)
        {
            // The holder reports NoPosition when it has no adapter position, for example after its
            // item was removed, so the click is ignored.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            SetSelectedLocation(position);
            ItemRowClicked?.Invoke(position);
        }
    }

    class ProductionsOverviewLocationHolder : RecyclerView.ViewHolder
    {
        public Android.Widget.ImageView ImageLeft { get; private set; }
        public Android.Widget.ImageView ImageRight { get; private set; }
        public TextView LblInfo { get; private set; }
        public TextView LblType { get; private set; }

        public ProductionsOverviewLocationHolder(View view, Action<int> holderClicked)
            : base(view)
        {
            ImageLeft = view.FindViewById<Android.Widget.ImageView>(Resource.Id.productionoverview_location_row_imageleft);
            ImageRight = view.FindViewById<Android.Widget.ImageView>(Resource.Id.productionoverview_location_row_imageright);
            LblInfo = view.FindViewById<TextView>(Resource.Id.productionoverview_location_row_info);
            LblType = view.FindViewById<TextView>(Resource.Id.productionoverview_location_row_type);

            // AdapterPosition is read when the click happens, not when the holder is created, so a
            // recycled holder reports the row it currently shows.
            view.Click += (sender, e) => holderClicked(AdapterPosition);
        }
    }
}
