/*
 * Works out the spacing around each RecyclerView item for linear, grid and staggered grid layout
 * managers. Every item first gets half the spacing on each side, so two neighbours add up to
 * roughly the full spacing. Items on an outer edge then get the configured first or last row or
 * column value on that side instead. Orientation and span count are read from the layout manager
 * on the first GetItemOffsets call and cached. The edge checks then use the position, span index
 * and span size, and sum span sizes to decide whether an item is in the first or last row.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration
{
    public class SpacingItemDecoration : RecyclerView.ItemDecoration
    {
        private const int VERTICAL = OrientationHelper.Vertical;

        private int mSpacing;
        /// <summary>
        /// Integer division: a spacing of 9 gives 4 per side, so neighbours end up 8 apart.
        /// </summary>
        private int mHalfSpacing;

        /// <summary>
        /// These replace the half spacing on outer edges; they can be changed later and are read on
        /// each offset calculation.
        /// </summary>
        public int FirstColumnLeftSpacing { get; set; }
        public int FirstRowTopSpacing { get; set; }
        public int LastColumnRightSpacing { get; set; }
        public int LastRowBottomSpacing { get; set; }

        // -1 is used instead of 0 because 0 is a valid orientation value
        private int mOrientation = -1;

        // -1 is used instead of 0 because 0 can be a valid span count
        private int mSpanCount = -1;

        public SpacingItemDecoration(
            int spacingPx,
            int firstColumnLeftSpacing,
            int firstRowTopSpacing,
            int lastColumnRightSpacing,
            int lastRowBottomSpacing)
        {
            mSpacing = spacingPx;
            mHalfSpacing = mSpacing / 2;

            FirstColumnLeftSpacing = firstColumnLeftSpacing;
            FirstRowTopSpacing = firstRowTopSpacing;
            LastColumnRightSpacing = lastColumnRightSpacing;
            LastRowBottomSpacing = lastRowBottomSpacing;
        }

        public override void GetItemOffsets(
            Rect outRect,
            View view,
            RecyclerView parent,
            RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            // Both values are read once and kept, so a later change of layout manager or span
            // count is not seen. mSpanCount must be set here before GetItemSpanIndex runs, because
            // that method passes it on.
            if (mOrientation == -1) mOrientation = GetOrientation(parent);
            if (mSpanCount == -1) mSpanCount = GetTotalSpan(parent);

            // The adapter item count from the layout manager, not the number of attached child
            // views.
            var childCount = parent.GetLayoutManager().ItemCount;
            var childIndex = parent.GetChildAdapterPosition(view);
            var itemSpanSize = GetItemSpanSize(parent, childIndex);
            var spanIndex = GetItemSpanIndex(parent, childIndex);

            // An unrecognised layout manager yields a span count of -1, and the rect is left as
            // the base call set it.
            if (mSpanCount < 1) return;

            SetSpacings(outRect, parent, childCount, childIndex, itemSpanSize, spanIndex);
        }

        protected void SetSpacings(
            Rect outRect,
            RecyclerView parent,
            int childCount,
            int childIndex,
            int itemSpanSize,
            int spanIndex)
        {
            // Half spacing first; the edge checks below then overwrite only the outer sides.
            outRect.Top = mHalfSpacing;
            outRect.Bottom = mHalfSpacing;
            outRect.Left = mHalfSpacing;
            outRect.Right = mHalfSpacing;

            if (IsTopEdge(parent, childCount, childIndex, itemSpanSize, spanIndex))
            {
                outRect.Top = FirstRowTopSpacing;
            }
            if (IsLeftEdge(parent, childCount, childIndex, itemSpanSize, spanIndex))
            {
                outRect.Left = FirstColumnLeftSpacing;
            }
            if (IsRightEdge(parent, childCount, childIndex, itemSpanSize, spanIndex))
            {
                outRect.Right = LastColumnRightSpacing;
            }
            if (IsBottomEdge(parent, childCount, childIndex, itemSpanSize, spanIndex))
            {
                outRect.Bottom = LastRowBottomSpacing;
            }
        }

        /// <summary>
        /// Grid is tested before Linear because GridLayoutManager derives from LinearLayoutManager.
        /// In the other order, grids would report one span.
        /// </summary>
        protected int GetTotalSpan(RecyclerView parent)
        {
            var layoutManager = parent.GetLayoutManager();
            if (layoutManager is GridLayoutManager)
            {
                return ((GridLayoutManager)layoutManager).SpanCount;
            }
            else if (layoutManager is StaggeredGridLayoutManager)
            {
                return ((StaggeredGridLayoutManager)layoutManager).SpanCount;
            }
            else if (layoutManager is LinearLayoutManager)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Grids ask their span size lookup, so a full-width item in a 3-span grid can report 3.
        /// The other supported managers report 1.
        /// </summary>
        protected int GetItemSpanSize(RecyclerView parent, int childIndex)
        {
            var layoutManager = parent.GetLayoutManager();
            if (layoutManager is GridLayoutManager)
            {
                return ((GridLayoutManager)layoutManager).GetSpanSizeLookup()
                    .GetSpanSize(childIndex);
            }
            // StaggeredGridLayoutManager  has always a span Size of 1
            else if (layoutManager is StaggeredGridLayoutManager)
            {
                return 1;
            }
            // LinearLayoutManager has always a span Size of 1
            else if (layoutManager is LinearLayoutManager)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Grids ask their lookup for the span index. Staggered grids use position modulo span
        /// count, so position 7 of 3 spans gives 1. Linear lists always give 0.
        /// </summary>
        protected int GetItemSpanIndex(RecyclerView parent, int childIndex)
        {
            var layoutManager = parent.GetLayoutManager();
            if (layoutManager is GridLayoutManager)
            {
                return ((GridLayoutManager)layoutManager).GetSpanSizeLookup()
                    .GetSpanIndex(childIndex, mSpanCount);
            }
            else if (layoutManager is StaggeredGridLayoutManager)
            {
                // a little hack because spanIndex is not handled by
                // StagerredGridLayoutManager as it does by GridLayoutManager
                return childIndex % mSpanCount;
            }
            else if (layoutManager is LinearLayoutManager)
            {
                // With span index 0, span size 1 and span count 1, every item in a vertical linear
                // list is both a left and a right edge.
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Grids match the first branch because they derive from LinearLayoutManager; they report
        /// the same Orientation either way.
        /// </summary>
        protected int GetOrientation(RecyclerView parent)
        {
            var layoutManager = parent.GetLayoutManager();
            if (layoutManager is LinearLayoutManager)
            {
                return ((LinearLayoutManager)layoutManager).Orientation;
            }
            else if (layoutManager is GridLayoutManager)
            {
                return ((GridLayoutManager)layoutManager).Orientation;
            }
            else if (layoutManager is StaggeredGridLayoutManager)
            {
                return ((StaggeredGridLayoutManager)layoutManager).Orientation;
            }

            // Unknown layout managers are treated as vertical.
            return VERTICAL;
        }

        /// <summary>
        /// In vertical layouts columns are spans, so the left edge is span index 0. In horizontal
        /// layouts the first run of items along the scroll axis forms the left edge.
        /// </summary>
        protected bool IsLeftEdge(RecyclerView parent, int childCount, int childIndex, int itemSpanSize, int spanIndex)
        {
            if (mOrientation == VERTICAL)
            {
                return spanIndex == 0;
            }
            else
            {
                return childIndex == 0 ||
                    IsFirstItemEdgeValid(childIndex < mSpanCount, parent, childIndex);
            }
        }

        protected bool IsRightEdge(RecyclerView parent, int childCount, int childIndex, int itemSpanSize, int spanIndex)
        {
            if (mOrientation == VERTICAL)
            {
                // Example: span index 2, span size 1 and span count 3 gives 3, so the item touches
                // the right side.
                return spanIndex + itemSpanSize == mSpanCount;
            }
            else
            {
                // Only items among the last mSpanCount positions are candidates; with 10 items and
                // 3 spans these are positions 7, 8 and 9.
                return IsLastItemEdgeValid(childIndex >= childCount - mSpanCount,
                                   parent, childCount, childIndex, spanIndex);
            }
        }

        /// <summary>
        /// Mirrors IsLeftEdge with the axes swapped.
        /// </summary>
        protected bool IsTopEdge(RecyclerView parent, int childCount, int childIndex, int itemSpanSize, int spanIndex)
        {
            if (mOrientation == VERTICAL)
            {
                return childIndex == 0 ||
                    IsFirstItemEdgeValid(childIndex < mSpanCount, parent, childIndex);
            }
            else
            {
                return spanIndex == 0;
            }
        }

        protected bool IsBottomEdge(RecyclerView parent, int childCount, int childIndex, int itemSpanSize, int spanIndex)
        {
            if (mOrientation == VERTICAL)
            {
                // In a vertical linear list (span count 1) only the last position passes, since
                // its own span size 1 fits in 1 - 0.
                return IsLastItemEdgeValid((childIndex >= childCount - mSpanCount),
                                   parent, childCount, childIndex, spanIndex);
            }
            else
            {
                // Mirrors IsRightEdge with the axes swapped.
                return spanIndex + itemSpanSize == mSpanCount;
            }
        }

        /// <summary>
        /// Adds up the span sizes from this item back to position 0; the item is in the first row
        /// only if they fit in the span count. Example: with 3 spans and two items of size 2, item
        /// 1 sums to 4, so it is not first-row, even though 1 &lt; 3.
        /// </summary>
        protected bool IsFirstItemEdgeValid(bool isOneOfFirstItems, RecyclerView parent, int childIndex)
        {
            int totalSpanArea = 0;
            if (isOneOfFirstItems)
            {
                for (var i = childIndex; i >= 0; i--)
                {
                    totalSpanArea += GetItemSpanSize(parent, i);
                }
            }
            return isOneOfFirstItems && totalSpanArea <= mSpanCount;
        }

        /// <summary>
        /// Adds up the span sizes from this item to the end and compares them with the spans left
        /// in its row. Example: with 3 spans, the last two items of size 1 at span indexes 1 and 2
        /// give the first of them a sum of 2, which fits 3 - 1, so it is bottom-edge.
        /// </summary>
        protected bool IsLastItemEdgeValid(
            bool isOneOfLastItems,
            RecyclerView parent,
            int childCount,
            int childIndex,
            int spanIndex)
        {
            int totalSpanArea = 0;
            if (isOneOfLastItems)
            {
                for (var i = childIndex; i < childCount; i++)
                {
                    totalSpanArea += GetItemSpanSize(parent, i);
                }
            }
            return isOneOfLastItems && totalSpanArea <= mSpanCount - spanIndex;
        }
    }
}
