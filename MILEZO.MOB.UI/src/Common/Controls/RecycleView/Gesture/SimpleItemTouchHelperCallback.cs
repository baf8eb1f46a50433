using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture
{
    /// <summary>
    /// Passes drags and swipes of an <see cref="ItemTouchHelper"/> to the adapter. Rows are moved
    /// by a long press (up and down in a list, every way in a grid) and only among rows of the
    /// same view type; swiping is off unless a subclass turns it on.
    /// </summary>
    public class SimpleItemTouchHelperCallback : ItemTouchHelper.Callback
    {
        private readonly IItemTouchHelperAdapter mAdapter;

        public override bool IsLongPressDragEnabled => true;

        public override bool IsItemViewSwipeEnabled => false;

        public SimpleItemTouchHelperCallback(IItemTouchHelperAdapter adapter)
        {
            mAdapter = adapter;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            if (recyclerView.GetLayoutManager() is GridLayoutManager)
            {
                int gridDragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down | ItemTouchHelper.Left | ItemTouchHelper.Right;
                return MakeMovementFlags(gridDragFlags, 0);
            }
            int dragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down;
            int swipeFlags = ItemTouchHelper.Start | ItemTouchHelper.End;
            return MakeMovementFlags(dragFlags, swipeFlags);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            if (viewHolder.ItemViewType != target.ItemViewType)
            {
                return false;
            }
            return mAdapter.OnItemMove(viewHolder.AdapterPosition, target.AdapterPosition);
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            mAdapter.OnItemDismiss(viewHolder.AdapterPosition);
        }

        /// <summary>
        /// The row being dragged or swiped is told so it can change its look.
        /// </summary>
        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            if (actionState != ItemTouchHelper.ActionStateIdle)
            {
                IItemTouchHelperViewHolder itemViewHolder = viewHolder as IItemTouchHelperViewHolder;
                itemViewHolder?.OnItemSelected();
            }
            base.OnSelectedChanged(viewHolder, actionState);
        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            base.ClearView(recyclerView, viewHolder);
            IItemTouchHelperViewHolder itemViewHolder = viewHolder as IItemTouchHelperViewHolder;
            itemViewHolder?.OnItemClear();
        }
    }
}
