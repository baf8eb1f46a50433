/*
 * Column whose cells show a main line and an optional second line, each with an optional icon and
 * color. GetMeasuredWidth inflates a private layout once, measures both lines against it, and
 * returns the wider line or the layout's minimum width. UpdateViewValue binds a cell's data into a
 * TextCellViewHolder. It sets every text, color and visibility on each call because recycled
 * holders still carry the previous row's state.
 */
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    public class TextColumnInfo : BaseColumnInfo
    {
        /// <summary>
        /// Measuring-only layout and children. They are created on the first GetMeasuredWidth call
        /// and never shown.
        /// </summary>
        View mLayout;
        MILEZO.MOB.UI.Widget.TextView mMainText, mSubText;
        ImageView mMainImg;

        public TextColumnInfo(BaseColumnHeader header, GridColumnData data) 
            : base(header, data)
        {
            this.LayoutResId = Resource.Layout.grid_text_cell;
        }

        public override int GetMeasuredWidth(LayoutInflater inflater, GridCellData cellData)
        {
            if (this.mLayout == null)
            {
                this.mLayout = inflater.Inflate(this.LayoutResId, null);

                this.mMainText = this.mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.grid_cell_txt_main);
                this.mSubText = this.mLayout.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.grid_cell_txt_sub);
                this.mMainImg = this.mLayout.FindViewById<ImageView>(Resource.Id.grid_cell_icon_main);
            }

            // Both lines are measured with the same padding and image margins, each with its own
            // icon, and the wider line wins.
            int desiredMainTextWidth = cellData.Label1 == null ? 0 : (int)(this.mMainText.Paint.MeasureText(cellData.Label1) + 0.5f);
            int mainTextTotalWidth = this.mLayout.PaddingLeft + this.mLayout.PaddingRight
                + ((LinearLayout.LayoutParams)this.mMainText.LayoutParameters).LeftMargin + ((LinearLayout.LayoutParams)this.mMainText.LayoutParameters).RightMargin
                + this.mMainText.PaddingLeft + this.mMainText.PaddingRight
                + desiredMainTextWidth
                + ((LinearLayout.LayoutParams)this.mMainImg.LayoutParameters).LeftMargin + ((LinearLayout.LayoutParams)this.mMainImg.LayoutParameters).RightMargin
                + this.GetIconWidth(cellData.HasIcon1 ? cellData.Icon1 : null);

            int desiredSubTextWidth = cellData.Label2 == null ? 0 : (int)(this.mSubText.Paint.MeasureText(cellData.Label2) + 0.5f);
            int subTextTotalWidth = this.mLayout.PaddingLeft + this.mLayout.PaddingRight
                + ((LinearLayout.LayoutParams)this.mSubText.LayoutParameters).LeftMargin + ((LinearLayout.LayoutParams)this.mSubText.LayoutParameters).RightMargin
                + this.mSubText.PaddingLeft + this.mSubText.PaddingRight
                + desiredSubTextWidth
                + ((LinearLayout.LayoutParams)this.mMainImg.LayoutParameters).LeftMargin + ((LinearLayout.LayoutParams)this.mMainImg.LayoutParameters).RightMargin
                + this.GetIconWidth(cellData.HasIcon2 ? cellData.Icon2 : null);

            // The minimum applies only when both lines fall below it. With a minimum of 80, lines
            // of 60 and 70 give 80, and lines of 90 and 70 give 90.
            if (mainTextTotalWidth < this.mLayout.MinimumWidth && subTextTotalWidth < this.mLayout.MinimumWidth)
                return this.mLayout.MinimumWidth;

            if (mainTextTotalWidth > subTextTotalWidth)
                return mainTextTotalWidth;
            else
                return subTextTotalWidth;
        }

        /// <summary>
        /// The measuring layout is never laid out, so a line's icon width is read from the icon
        /// UpdateViewValue shows on that line; no icon counts as 0.
        /// </summary>
        private int GetIconWidth(string icon)
        {
            if (icon == null)
                return 0;
            // The icon name is lowercased in the same way UpdateViewValue does it, so "Warning"
            // becomes "ico_common_warning".
            this.mMainImg.SetImageResource(UIHelper.GetResourceId(string.Format("ico_common_{0}", icon.ToLower())));
            // IntrinsicWidth is the drawable's natural width. No drawable counts as 0.
            return this.mMainImg.Drawable != null ? this.mMainImg.Drawable.IntrinsicWidth : 0;
        }

        public override BaseCellViewHolder CreateViewHolder(View view)
        {
            return new TextCellViewHolder(view);
        }

        public override void UpdateViewValue(GridCellData cellData, BaseCellViewHolder viewHolder)
        {
            var tvMainText = viewHolder.GetView<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.grid_cell_txt_main);
			tvMainText.Text = cellData.Label1;
			// Middle ellipsizing keeps the start and end of a long label visible.
			tvMainText.Ellipsize = TextUtils.TruncateAt.Middle;
			if (cellData.HasColor1)
				tvMainText.SetTextColor(Color.ParseColor(cellData.Color1));
			else
			{
				// The default color is set explicitly, because a recycled holder would otherwise
				// keep the last row's custom color.
				var displayColor = new Color(Android.Support.V4.Content.ContextCompat.GetColor(viewHolder.View.Context, Resource.Color.textview_black_normal));
				tvMainText.SetTextColor(displayColor);
			}

            var tvMainIcon = viewHolder.GetView<ImageView>(Resource.Id.grid_cell_icon_main);
			if (cellData.HasIcon1)
			{
				tvMainIcon.Visibility = ViewStates.Visible;
                tvMainIcon.SetImageResource(UIHelper.GetResourceId(string.Format("ico_common_{0}", cellData.Icon1.ToLower())));
			}
            else
                tvMainIcon.Visibility = ViewStates.Gone;

            var dividerView = viewHolder.GetView<View>(Resource.Id.grid_cell_divider);
            var subLayout = viewHolder.GetView<LinearLayout>(Resource.Id.grid_cell_layout_sub);
			// The divider and sub layout are toggled together, so a cell without a second line
			// shows neither.
			if (cellData.ShowLabel2)
			{
				dividerView.Visibility = ViewStates.Visible;

				subLayout.Visibility = ViewStates.Visible;

				var tvSubText = viewHolder.GetView<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.grid_cell_txt_sub);
				tvSubText.Text = cellData.Label2;
				tvSubText.Ellipsize = TextUtils.TruncateAt.Middle;
				if (cellData.HasColor2)
					tvSubText.SetTextColor(Color.ParseColor(cellData.Color2));
				else
				{
					var displayColor = new Color(Android.Support.V4.Content.ContextCompat.GetColor(viewHolder.View.Context, Resource.Color.textview_black_normal));
					tvSubText.SetTextColor(displayColor);
				}

                var tvSubIcon = viewHolder.GetView<ImageView>(Resource.Id.grid_cell_icon_sub);
				if (cellData.HasIcon2)
				{
					tvSubIcon.Visibility = ViewStates.Visible;
                    tvSubIcon.SetImageResource(UIHelper.GetResourceId(string.Format("ico_common_{0}", cellData.Icon2.ToLower())));
				}
                else
                    tvSubIcon.Visibility = ViewStates.Gone;
			}
			else
			{
				// The sub text and sub icon are left as they were, since their whole container is
				// hidden.
				dividerView.Visibility = ViewStates.Gone;
				subLayout.Visibility = ViewStates.Gone;
			}
        }
    }
}
