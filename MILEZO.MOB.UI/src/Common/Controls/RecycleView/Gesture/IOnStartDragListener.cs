/*
 * Callback that is handed the view holder whose drag should begin.
 */
using Android.Support.V7.Widget;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture
{
    public interface IOnStartDragListener
    {
        void OnStartDrag(RecyclerView.ViewHolder viewHolder);
    }
}
