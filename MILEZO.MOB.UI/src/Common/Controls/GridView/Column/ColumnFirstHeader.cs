/*
 * Provides the header of a grid's first column, which holds an X legend and a Y legend.
 * GetMeasuredWidth sizes the column from the wider legend plus paddings and margins, bounded by
 * the layout's minimum width and by 30% of the screen width. CreateView inflates the header at
 * whatever width the caller passes, and both methods share the mLayout field.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Grid;

using View = Android.Views.View;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    /// <summary>
    /// Header cho FirstColumn
    /// </summary>
    public class ColumnFirstHeader : BaseColumnHeader
    {
        /// <summary>
        /// Last layout inflated by CreateView or GetMeasuredWidth; GetMeasuredWidth inflates only
        /// while this is null.
        /// </summary>
        private View mLayout;
        private TextView mLegendXText;
        private TextView mLegendYText;
        private int mMaxWidth;

        public ColumnFirstHeader(Context context) :
            base(context)
        {
            LayoutResId = Resource.Layout.grid_header_first_cell;

            IWindowManager windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            DisplayMetrics metrics = new DisplayMetrics();
            windowManager.DefaultDisplay.GetMetrics(metrics);
            // 30% of the display width in pixels, truncated; a 1080-pixel-wide display gives 324.
            this.mMaxWidth = (int)(metrics.WidthPixels * 0.3f);
        }

        public override View CreateView(LayoutInflater inflater, GridColumnData columnData, int width)
        {
            this.mLayout = inflater.Inflate(LayoutResId, null);
            // The width comes from the caller and the height is -1, MATCH_PARENT.
            this.mLayout.LayoutParameters = new ViewGroup.LayoutParams(width, -1);

            var XView = mLayout.FindViewById<TextView>(Resource.Id.GridHeader_Legend_X);
            XView.Text = columnData.LegendX;

            var YView = mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridHeader_Legend_Y);
            YView.Text = columnData.LegendY;

            return mLayout;
        }

        public override BaseColumnHeaderViewHolder CreateViewHolder(View view)
        {
            return new ColumnFirstHeaderViewHolder(view);
        }

        public override int GetMeasuredWidth(LayoutInflater inflater, GridColumnData columnData)
        {
            // The layout and its two legend views are inflated once and reused by later
            // measurements.
            if (this.mLayout == null)
            {
                this.mLayout = inflater.Inflate(this.LayoutResId, null);

                this.mLegendXText = mLayout.FindViewById<TextView>(Resource.Id.GridHeader_Legend_X);
                this.mLegendYText = mLayout.FindViewById<TextView>(Resource.Id.GridHeader_Legend_Y);
            }

            // MeasureText returns a float pixel width, and adding 0.5 before the cast rounds it,
            // so 80.6 becomes 81 and 80.4 becomes 80. A null legend counts as 0.
            var width1 = (columnData.LegendX == null) ? 0 : (int)(mLegendXText.Paint.MeasureText(columnData.LegendX) + 0.5f);
            var width2 = (columnData.LegendY == null) ? 0 : (int)(mLegendYText.Paint.MeasureText(columnData.LegendY) + 0.5f);

            // The casts need each legend's parent in the layout to be a LinearLayout, or they
            // throw InvalidCastException. Layout padding 8 + 8, margins 4 + 4, text padding 2 + 2
            // and 81 pixels of text give 109.
            int mainWidth = mLayout.PaddingLeft + mLayout.PaddingRight +
                ((LinearLayout.LayoutParams)mLegendXText.LayoutParameters).LeftMargin +
                ((LinearLayout.LayoutParams)mLegendXText.LayoutParameters).RightMargin +
            mLegendXText.PaddingLeft + mLegendXText.PaddingRight + width1;

            int subWidth = mLayout.PaddingLeft + mLayout.PaddingRight +
                 ((LinearLayout.LayoutParams)mLegendYText.LayoutParameters).LeftMargin +
                 ((LinearLayout.LayoutParams)mLegendYText.LayoutParameters).RightMargin +
                 mLegendYText.PaddingLeft + mLegendYText.PaddingRight + width2;


            // The minimum wins only when both lines are narrower than MinimumWidth: 109 and 90
            // against 120 give 120. This branch is not capped by mMaxWidth.
            if (mainWidth < mLayout.MinimumWidth && subWidth < mLayout.MinimumWidth)
            {
                /*
                 * Nếu là chiều rộng tối thiểu 
                 */
                return mLayout.MinimumWidth;
            }
            else
            {
                // Otherwise the wider line is taken and capped at mMaxWidth, so 400 and 200 with a
                // 324 cap give 324. Ties take the Y legend branch with the same value, and the cap
                // can return less than MinimumWidth when the minimum exceeds 30% of the screen.
                if (mainWidth > subWidth)
                {
                    if (mainWidth > mMaxWidth)
                    {
                        return mMaxWidth;
                    }
                    else
                    {
                        return mainWidth;
                    }
                }
                else
                {
                    if (subWidth > mMaxWidth)
                    {
                        return mMaxWidth;
                    }
                    else
                    {
                        return subWidth;
                    }
                }
            }
        }
    }

    public class ColumnFirstHeaderViewHolder : BaseColumnHeaderViewHolder
    {
        public ColumnFirstHeaderViewHolder(View view) :
            base(view)
        {

        }

        protected override void Initialize()
        {
            mChildView.Add(Resource.Id.GridHeader_Legend_X, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridHeader_Legend_X));
            mChildView.Add(Resource.Id.GridHeader_Legend_Y, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridHeader_Legend_Y));
        }
    }
}
