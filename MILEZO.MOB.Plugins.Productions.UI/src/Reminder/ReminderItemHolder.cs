/*
 * Holds the description TextView of one reminder row, looked up once so binding can reuse it.
 */
using Android.Support.V7.Widget;

using Android.Views;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Reminder
{
    internal class ReminderItemHolder : RecyclerView.ViewHolder
    {
        public TextView Description { get; private set; }

        public ReminderItemHolder(View view) : base(view)
        {
            Description = view.FindViewById<TextView>(Resource.Id.reminder_row_txt);
        }
    }
}
