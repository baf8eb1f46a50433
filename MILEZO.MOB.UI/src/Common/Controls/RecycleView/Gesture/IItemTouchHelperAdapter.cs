namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture
{
    /// <summary>
    /// Both methods take adapter positions. An implementation that reorders or removes list data
    /// should notify the adapter of the move or removal, so the shown rows stay in step.
    /// </summary>
    public interface IItemTouchHelperAdapter
    {
        /// <summary>
        /// Interface that needs to be implemented by the Adapter that is attached to a
        /// ItemTouchHelper.
        /// </summary>

        /// <summary>
        /// Called when an item has been dragged and is about to be moved.  You may want to swap the items now
        /// to make sure the UI is updated properly.  Or you may just record the fact that the item
        /// was swapped and it will be persisted when the user completes the drag gesture.
        /// </summary>
        /// <param name="fromPosition">The start position of the item.</param>
        /// <param name="toPosition">The drop position of the item.</param>
        /// <returns>True to allow the item to be moved to the new position, false
        /// otherwise. </returns>
        bool OnItemMove(int fromPosition, int toPosition);

        /// <summary>
        /// Called when the item has been dismissed by a user swipe. You may want to update the UI to
        /// fully move the item off-screen now.  You may also want to delete the item the data set.
        /// </summary>
        /// <param name="position"> The position of the item that was swiped.</param>
        void OnItemDismiss(int position);
    }
}
