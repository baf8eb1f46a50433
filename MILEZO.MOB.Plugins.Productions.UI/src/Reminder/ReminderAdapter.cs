/*
 * Shows one row per BatchReminder, displaying its description.
 */
using System.Collections.Generic;

using Android.Views;

using Android.Support.V7.Widget;
using MILEZO.MOB.Data.BatchReminders;

namespace MILEZO.MOB.Plugins.Productions.UI.Reminder
{
    internal class ReminderAdapter : RecyclerView.Adapter
    {
        List<BatchReminder> mDatas;
        public List<BatchReminder> Datas
        {
            get { return mDatas; }
			set 
			{
				// Null is turned into an empty list, so ItemCount can read Datas.Count without a
				// null check.
				if (value == null)
				{
					value = new List<BatchReminder> ();
				}

				// Reference comparison: the same list changed in place does not trigger a refresh.
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged ();
				}
			}
        }

        public ReminderAdapter(List<BatchReminder> datas)
        {
            this.Datas = datas;
        }

        public override int ItemCount
        {
            get { return Datas.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var _data = Datas[position];

            // Null entries are skipped, so their row is left as it was.
            if (_data != null)
            {
                var vh = holder as ReminderItemHolder;

                vh.Description.Text = _data.Description;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var _view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_reminder_row, parent, false);
            return new ReminderItemHolder(_view);
        }
    }
}
