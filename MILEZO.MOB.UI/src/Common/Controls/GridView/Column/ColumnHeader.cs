/*
 * Header cell that shows an icon chosen by column key above or beside the column's display name.
 * CreateView inflates a new cell each call and also keeps it in mLayout. GetMeasuredWidth
 * estimates the width the header needs by adding paddings, margins, the image width and the
 * measured text, with the layout's minimum width as a floor. It inflates its own layout only when
 * mLayout is still empty.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    public class ColumnHeader : BaseColumnHeader
    {
        #region Field
        /// <summary>
        /// Holds the last view built by CreateView, or the measuring layout, whichever was created
        /// first.
        /// </summary>
        private View mLayout;
        private ImageView mColumnImage;
        private MILEZO.MOB.UI.Widget.TextView mColumnText;
        #endregion

        #region Constructor
        public ColumnHeader(Context context)
            : base(context)
        {
            this.LayoutResId = Resource.Layout.grid_header_cell;
        }
        #endregion

        #region Public method
        public override View CreateView(LayoutInflater inflater, GridColumnData columnData, int width)
        {
            this.mLayout = inflater.Inflate(this.LayoutResId, null);
            this.mLayout.LayoutParameters = new ViewGroup.LayoutParams(width, ViewGroup.LayoutParams.MatchParent);

            var columnImage = this.mLayout.FindViewById<ImageView>(Resource.Id.GridHeader_Image);
            // The icon resource name comes from the column key. For example, a key "speed" becomes
            // "ico_grid_speed_landscape".
            columnImage.SetImageResource(UIHelper.GetResourceId(string.Format("ico_grid_{0}_landscape", columnData.Key)));

            var columnText = this.mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridHeader_Txt_Content);
            columnText.Text = columnData.DisplayName;

            return this.mLayout;
        }

        public override BaseColumnHeaderViewHolder CreateViewHolder(View view)
        {
            return new ColumnHeaderViewHolder(view);
        }

        public override int GetMeasuredWidth(LayoutInflater inflater, GridColumnData columnData)
        {
            if (this.mLayout == null)
            {
                // Inflated once and reused by later measurements.
                this.mLayout = inflater.Inflate(this.LayoutResId, null);

                this.mColumnImage = this.mLayout.FindViewById<ImageView>(Resource.Id.GridHeader_Image);
                this.mColumnText = this.mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridHeader_Txt_Content);
            }

            // Adding 0.5 before truncating rounds the text width to the nearest pixel, for example
            // 42.6 becomes 43.
            int desiredWidth = (int)(this.mColumnText.Paint.MeasureText(columnData.DisplayName) + 0.5f);

            // Width is the view's laid-out width, which stays 0 until the view has been through a
            // layout pass.
            int imageWidth = this.mColumnImage.Width;

            // The casts require both the image and the text to sit directly inside a LinearLayout
            // in the header cell layout.
            int totalWidth = this.mLayout.PaddingLeft + this.mLayout.PaddingRight 
                + ((LinearLayout.LayoutParams)this.mColumnImage.LayoutParameters).LeftMargin + ((LinearLayout.LayoutParams)this.mColumnImage.LayoutParameters).RightMargin
                + this.mColumnImage.PaddingLeft + this.mColumnImage.PaddingRight
                + imageWidth
                + ((LinearLayout.LayoutParams)this.mColumnText.LayoutParameters).LeftMargin + ((LinearLayout.LayoutParams)this.mColumnText.LayoutParameters).RightMargin
                + this.mColumnText.PaddingLeft + this.mColumnText.PaddingRight
                + desiredWidth;

            // The layout's minimum width is a floor. A total of 50 against a minimum of 80 returns
            // 80.
            if (totalWidth < this.mLayout.MinimumWidth)
                return this.mLayout.MinimumWidth;

            else
                return totalWidth;
        }
        #endregion
    }
}
