using System;
using Android.Views;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Alarms.UI.LeftMenu
{
    /// <summary>
    /// Row for the alarm entry in the main left menu: the general row with a badge on the right
    /// for the number of open alarms.
    /// </summary>
    public class LeftMenuAlarmItem : LeftMenuItem<string>
    {
        /// <summary>
        /// Only the last created holder is kept, so the count is shown on that row alone.
        /// </summary>
        private LeftMenuAlarmRowHolder mHolder = null;

        /// <summary>
        /// Null hides the badge.
        /// </summary>
        private string mCountText = null;

        public override int GetItemViewType(int position)
        {
            return (int)LeftMenuViewType.MenuAlarmRow;
        }

        public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_alarm, parent, false);
            mHolder = new LeftMenuAlarmRowHolder(itemView, viewClicked);
            return mHolder;
        }

        public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
        {
            base.BindItemViewHolder(holder, position);
            UpdateActiveAlarmCount(mCountText);
        }

        public void UpdateActiveAlarmCount(string countText)
        {
            mCountText = countText;
            if (mHolder != null && mHolder.RightText != null)
            {
                mHolder.RightText.Visibility = countText == null ? ViewStates.Gone : ViewStates.Visible;
                mHolder.RightText.Text = countText;
            }
        }
    }

    public class LeftMenuAlarmRowHolder : LeftMenuRowHolder
    {
        public TextView RightText { get; private set; }

        public LeftMenuAlarmRowHolder(View view, Action<int, BaseRecyclerViewHolder> viewClicked)
            : base(view, viewClicked)
        {
            RightText = view.FindViewById<TextView>(Resource.Id.left_menu_alarm_righttext);
        }
    }
}
