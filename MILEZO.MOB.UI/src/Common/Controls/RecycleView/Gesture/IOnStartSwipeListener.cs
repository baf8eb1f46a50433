/*
 * Callback that is handed the view holder whose swipe should begin.
 */
using Android.Support.V7.Widget;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture
{
    public interface IOnStartSwipeListener
    {
        void OnStartSwipe(RecyclerView.ViewHolder viewHolder);
    }
}
