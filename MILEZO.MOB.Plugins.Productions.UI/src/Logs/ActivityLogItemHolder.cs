/*
 * Holds the views of one activity log row, each looked up once when the adapter creates the
 * holder. A click on the row is reported as the holder's current adapter position, through the
 * callback the adapter supplies.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using System;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs
{
    class ActivityLogItemHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        public LinearLayout Layout { get; private set; }
        public ImageView ImgLeft { get; private set; }
        public TextView LblTitle { get; private set; }
        public TextView LblDetail { get; private set; }
        public LinearLayout LytInfo1 { get; private set; }
        public ImageView ImgInfo1 { get; private set; }
        public TextView LblInfo1 { get; private set; }
        public LinearLayout LytInfo2 { get; private set; }
        public ImageView ImgInfo2 { get; private set; }
        public TextView LblInfo2 { get; private set; }
        public ImageView ImgRight { get; private set; }

        /// <summary>
        /// Each lookup relies on the row layout inflated by the adapter. An id missing from that
        /// layout leaves its property null.
        /// </summary>
        public ActivityLogItemHolder(View view, Action<int> rowViewClicked) : base(view)
        {
            Layout = view.FindViewById<LinearLayout>(Resource.Id.activity_log_row_layout);
            ImgLeft = view.FindViewById<ImageView>(Resource.Id.activity_log_row_imgleft);
            LblTitle = view.FindViewById<TextView>(Resource.Id.activity_log_row_title);
            LblDetail = view.FindViewById<TextView>(Resource.Id.activity_log_row_detail);
            LytInfo1 = view.FindViewById<LinearLayout>(Resource.Id.activity_log_row_layout_info1);
            ImgInfo1 = view.FindViewById<ImageView>(Resource.Id.activity_log_row_img_info1);
            LblInfo1 = view.FindViewById<TextView>(Resource.Id.activity_log_row_txt_info1);
            LytInfo2 = view.FindViewById<LinearLayout>(Resource.Id.activity_log_row_layout_info2);
            ImgInfo2 = view.FindViewById<ImageView>(Resource.Id.activity_log_row_img_info2);
            LblInfo2 = view.FindViewById<TextView>(Resource.Id.activity_log_row_txt_info2);
            ImgRight = view.FindViewById<ImageView>(Resource.Id.activity_log_row_imgright);

            // AdapterPosition is read when the click happens, not when the holder is built. A
            // holder reused for another entry therefore reports the entry it now shows, and the
            // value can be RecyclerView.NoPosition.
            view.Click += (sender, e) => rowViewClicked(base.AdapterPosition);
        }
    }
}
