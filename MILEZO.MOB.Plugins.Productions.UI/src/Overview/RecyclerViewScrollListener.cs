/*
 * Snaps a horizontally scrolling GridLayoutManager list to the card that is mostly in view once a
 * scroll settles. It then reports that card's adapter position through TileCardScrollToPosition.
 * Nothing happens while scrolling is in progress, with fewer than two children, or with another
 * layout manager.
 */
using System;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    class RecyclerViewScrollListener : RecyclerView.OnScrollListener
    {
        public event EventHandler<int> TileCardScrollToPosition;
        private int mHorizontalSpacing;

        public RecyclerViewScrollListener(int horizontalSpacing)
        {
            mHorizontalSpacing = horizontalSpacing;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            
            if (newState == RecyclerView.ScrollStateIdle)
            {
                var manager = recyclerView.GetLayoutManager() as GridLayoutManager;
                if (recyclerView.ChildCount >= 2 && manager != null)
                {
                    var firstCard = recyclerView.GetChildAt(0);
                    var secondCard = recyclerView.GetChildAt(1);
                    int displayedColumn = -1;
                    // Chooses the second visible card when more than half of the first card has
                    // moved past the left edge. For example, with a card width of 600 and Left of
                    // -350, 350 is greater than 300, so the second card is chosen.
                    if (Math.Abs(firstCard.Left) > firstCard.Width / 2)
                    {
                        displayedColumn = manager.GetPosition(secondCard);
                    }
                    else {
                        displayedColumn = manager.GetPosition(firstCard);
                    }
                    // Centres the card. For example, a width of 1080 with a card of 600 gives an
                    // offset of 240. With a spacing of 16, the scroll uses 240 - 8 = 232.
                    var offset = (recyclerView.Width - firstCard.Width) / 2;
                    // Posted so the scroll runs after the current scroll-state callback returns.
                    recyclerView.Post(() => manager.ScrollToPositionWithOffset(displayedColumn, offset - mHorizontalSpacing/2));

                    TileCardScrollToPosition?.Invoke(this, displayedColumn);
                }
            }
        }
    }
}
