namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture
{
    /// <summary>
    /// The view holder changes its look when a drag or swipe starts and restores it afterwards.
    /// </summary>
    public interface IItemTouchHelperViewHolder
    {
        /// <summary>
        /// Interface that needs to be implemented by the RecyclerView.ViewHolder
        /// to handle item selection and clear events.
        /// </summary>

        /// <summary>
        /// Called when the [ItemTouchHelper.ViewHolder] is getting selected.
        /// <para />
        /// Generally, item's state should be changed to indicate dragged or swiped state, which can be
        /// done in this method.
        /// </summary>
        void OnItemSelected();

        /// <summary>
        /// Called when the [ItemTouchHelper.ViewHolder] is being turned into its initial state.
        /// <para />
        /// Generally, the changes for the [OnItemSelected] state should be reverted.
        /// </summary>
        void OnItemClear();
    }
}
