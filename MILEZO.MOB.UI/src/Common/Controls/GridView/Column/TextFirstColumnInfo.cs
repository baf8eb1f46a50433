/*
 * Describes a grid's first data column, whose cells show a main label and an optional second
 * label. GetMeasuredWidth sizes a cell from the wider label plus paddings and margins, bounded by
 * the layout's minimum width and by 30% of the screen width. CreateViewHolder and UpdateViewValue
 * fill the displayed cell views, while the layout kept in mLayout serves only for measuring.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Grid;

using View = Android.Views.View;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    public class TextFirstColumnInfo : BaseColumnInfo
    {
        private View mLayout;
        private MILEZO.MOB.UI.Widget.TextView mMainCellText;
        private MILEZO.MOB.UI.Widget.TextView mSubCellText;
        private int mMaxWidth;

        public TextFirstColumnInfo(BaseColumnHeader header, GridColumnData data, Context context) :
            base(header, data)
        {
            this.LayoutResId = Resource.Layout.grid_text_first_cell;

            IWindowManager windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            DisplayMetrics metrics = new DisplayMetrics();
            windowManager.DefaultDisplay.GetMetrics(metrics);
            // Pixel cap for GetMeasuredWidth: 30% of the display width, truncated, so 1080 pixels
            // give 324.
            this.mMaxWidth = (int)(metrics.WidthPixels * 0.3f);
        }

        public override int GetMeasuredWidth(LayoutInflater inflater, GridCellData cellData)
        {
            // The first call inflates a detached layout and keeps its two text views; later calls
            // reuse them, so every measurement uses the text paint and spacing of that layout.
            if (this.mLayout == null)
            {
                this.mLayout = inflater.Inflate(this.LayoutResId, null);
                this.mMainCellText = mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridCell_Txt_MainContent);
                this.mSubCellText = mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridCell_Txt_SubContent);
            }

            // Each label is measured with its own view's paint and rounded to the nearest pixel,
            // so 57.5 becomes 58; a null label counts as 0, and an empty one measures 0 as well.
            var width1 = (cellData.Label1 == null) ? 0 : (int)(mMainCellText.Paint.MeasureText(cellData.Label1) + 0.5f);
            var width2 = (cellData.Label2 == null) ? 0 : (int)(mSubCellText.Paint.MeasureText(cellData.Label2) + 0.5f);

            // Full width needed for one line: layout padding on both sides, the text view's
            // LinearLayout margins and its own padding, plus the text. The casts need both text
            // views to sit directly in a LinearLayout.
            int mainWidth = mLayout.PaddingLeft + mLayout.PaddingRight +
                ((LinearLayout.LayoutParams)mMainCellText.LayoutParameters).LeftMargin +
                ((LinearLayout.LayoutParams)mMainCellText.LayoutParameters).RightMargin +
                mMainCellText.PaddingLeft + mMainCellText.PaddingRight + width1;

            int subWidth = mLayout.PaddingLeft + mLayout.PaddingRight +
                ((LinearLayout.LayoutParams)mSubCellText.LayoutParameters).LeftMargin +
                ((LinearLayout.LayoutParams)mSubCellText.LayoutParameters).RightMargin +
                mSubCellText.PaddingLeft + mSubCellText.PaddingRight + width2;


            // When both lines are narrower than the minimum, the minimum is returned without the
            // cap, so 70 and 40 against 96 give 96.
            if (mainWidth < mLayout.MinimumWidth && subWidth < mLayout.MinimumWidth)
            {
                /*
                 * Nếu là chiều rộng tối thiểu 
                 */
                return mLayout.MinimumWidth;
            }
            else
            {
                // Otherwise the wider line wins and is capped at mMaxWidth: main 150 and sub 500
                // with a 324 cap give 324, while main 150 and sub 90 give 150.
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

        public override BaseCellViewHolder CreateViewHolder(View view)
        {
            return new TextFirstCellViewHolder(view);
        }

        public override void UpdateViewValue(GridCellData cellData, BaseCellViewHolder viewHolder)
        {
            // Middle ellipsizing keeps both ends of a long label visible when the cell is narrower
            // than its text, as when the width was capped.
            var mainCellView = viewHolder.GetView<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridCell_Txt_MainContent);
            mainCellView.Text = cellData.Label1;
            mainCellView.Ellipsize = TextUtils.TruncateAt.Middle;

            var subCellView = viewHolder.GetView<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridCell_Txt_SubContent);
            // A null or empty second label hides its line, and a non-empty one makes the line
            // visible again, so recycled cells do not keep a stale second line.
            if (string.IsNullOrEmpty(cellData.Label2))
            {
                subCellView.Visibility = ViewStates.Gone;
            }
            else
            {
                subCellView.Visibility = ViewStates.Visible;
                subCellView.Text = cellData.Label2;
                subCellView.Ellipsize = TextUtils.TruncateAt.Middle;
            }
        }
    }

    public class TextFirstCellViewHolder : BaseCellViewHolder
    {
        public TextFirstCellViewHolder(View view) :
            base(view)
        {

        }

        /// <summary>
        /// Registers the two ids that UpdateViewValue reads.
        /// </summary>
        protected override void Initialize()
        {
            mChildView.Add(Resource.Id.GridCell_Txt_MainContent, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridCell_Txt_MainContent));
            mChildView.Add(Resource.Id.GridCell_Txt_SubContent, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridCell_Txt_SubContent));
        }
    }
}
