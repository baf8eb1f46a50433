/*
 * Draws a divider after RecyclerView children and reserves matching space for it. In vertical mode
 * the divider spans the parent's width under each child, but children with view type 0 are
 * skipped. In horizontal mode a line is drawn to the right of every child. GetItemOffsets reserves
 * the divider's size for every item, so type 0 rows keep an empty gap where no line is painted.
 * The divider comes either from the theme's list divider attribute or from a drawable resource id.
 * Orientation is checked in SetOrientation, which the constructors reach through Initialize.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration
{
    public class DividerItemHeaderNoDecoration : RecyclerView.ItemDecoration
    {
        private Drawable mDivider = null;
        private int mOrientation;

        /// <summary>
        /// A single theme attribute, so index 0 of the styled attributes array below refers to it.
        /// </summary>
        private static readonly int[] ATTRS = new[] { Android.Resource.Attribute.ListDivider };
        public static readonly int HORIZONTAL_LIST = LinearLayoutManager.Horizontal;
        public static readonly int VERTICAL_LIST = LinearLayoutManager.Vertical;
        public DividerItemHeaderNoDecoration(Context context, int orientation)
        {
            var a = context.ObtainStyledAttributes(ATTRS);
            var c = a.GetDrawable(0);
            // The TypedArray is recycled right after the drawable is read, because it is a pooled
            // resource.
            a.Recycle();
            Initialize(orientation, c);
        }
        public DividerItemHeaderNoDecoration(Context context, int orientation, int drawableId)
        {
            // Uses an explicit drawable resource instead of the theme's divider.
            var c = ContextCompat.GetDrawable(context, drawableId);
            Initialize(orientation, c);
        }
        private void Initialize(int orientation, Drawable drawable)
        {
            mDivider = drawable;
            SetOrientation(orientation);
        }

        public void SetOrientation(int orientation)
        {
            // Only the two LinearLayoutManager constants are accepted, so the else branch in
            // OnDraw always means horizontal.
            if (orientation != HORIZONTAL_LIST && orientation != VERTICAL_LIST)
            {
                throw new ArgumentException("invalid orientation");
            }

            mOrientation = orientation;
        }
        public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDraw(c, parent, state);

            // ItemDecoration.OnDraw runs before the children are drawn, so the divider is painted
            // beneath item content.
            if (mOrientation == VERTICAL_LIST)
            {
                DrawVertical(c, parent);
            }
            else
            {
                DrawHorizontal(c, parent);
            }
        }

        /// <summary>
        /// Each line is bounded by the parent's padding on the sides and starts below the child's
        /// bottom margin. Example: a child bottom of 200, a bottom margin of 8 and a 2px divider
        /// give top 208 and bottom 210.
        /// </summary>
        public void DrawVertical(Canvas c, RecyclerView parent)
        {
            var left = parent.PaddingLeft;
            var right = parent.Width - parent.PaddingRight;
            var childCount = parent.ChildCount;

            for (var i = 0; i < childCount; i++)
            {
                View child = parent.GetChildAt(i);
                var viewHolder = parent.FindContainingViewHolder(child);
                // Rows of view type 0 get no line, although GetItemOffsets still reserves space
                // below them.
                if (viewHolder.ItemViewType != 0)
                {
                    var lp = (ViewGroup.MarginLayoutParams)child.LayoutParameters;
                    var top = child.Bottom + lp.BottomMargin;
                    var bottom = top + mDivider.IntrinsicHeight;
                    mDivider.SetBounds(left, top, right, bottom);
                    mDivider.Draw(c);
                }
            }
        }
        /// <summary>
        /// Same layout along the x axis, but with no view type check, so every child gets a line at
        /// its right margin.
        /// </summary>
        public void DrawHorizontal(Canvas c, RecyclerView parent)
        {
            var top = parent.PaddingTop;
            var bottom = parent.Height - parent.PaddingBottom;

            var childCount = parent.ChildCount;

            for (var i = 0; i < childCount; i++)
            {
                var child = parent.GetChildAt(i);
                var lp = (ViewGroup.MarginLayoutParams)child.LayoutParameters;
                var left = child.Right + lp.RightMargin;
                var right = left + mDivider.IntrinsicWidth;

                mDivider.SetBounds(left, top, right, bottom);
                mDivider.Draw(c);
            }
        }
        /// <summary>
        /// Bottom space in vertical mode and right space in horizontal mode, each equal to the
        /// divider's intrinsic size, matching where the draw methods place the line.
        /// </summary>
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            if (mOrientation == VERTICAL_LIST)
            {
                outRect.Set(0, 0, 0, mDivider.IntrinsicHeight);
            }
            else
            {
                outRect.Set(0, 0, mDivider.IntrinsicWidth, 0);
            }
        }
    }
}
