/*
 * A RecyclerView item decoration that reserves room after each child in GetItemOffsets and paints
 * the divider drawable into that room in OnDraw. The divider goes below each row for VERTICAL_LIST
 * or to the right of each column for HORIZONTAL_LIST. The drawable's intrinsic size sets both the
 * reserved space and the painted size.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration
{
	/// <summary>
	/// Draws the given divider drawable after every laid-out child, the last one included.
	/// </summary>
	public class MILEZODividerItemDecoration : RecyclerView.ItemDecoration
	{
		public static readonly int HORIZONTAL_LIST = 0;
		public static readonly int VERTICAL_LIST = 1;

		private int mOrientation;

		Drawable mDivider;

		public MILEZODividerItemDecoration (Context context, int orientation, int drawableId)
		{
			mDivider = ContextCompat.GetDrawable (context, drawableId);
			this.SetOrientation (orientation);
		}

		public void SetOrientation (int orientation)
		{
			// Any value other than the two constants throws, so the drawing and offset code only
			// ever sees one of them.
			if (orientation != HORIZONTAL_LIST && orientation != VERTICAL_LIST) {
				throw new ArgumentException ("invalid orientation");
			}
			mOrientation = orientation;
		}

		public override void OnDraw (Canvas c, RecyclerView parent, RecyclerView.State state)
		{
			base.OnDraw (c, parent, state);

			if (mOrientation == VERTICAL_LIST) {
				this.DrawVertical (c, parent);
			} else {
				this.DrawHorizontal (c, parent);
			}
		}

		public void DrawVertical (Canvas c, RecyclerView parent)
		{
			// The divider spans the parent's width inside its left and right padding.
			int left = parent.PaddingLeft;
			int right = parent.Width - parent.PaddingRight;

			int childCount = parent.ChildCount;
			for (int i = 0; i < childCount; i++) {
				View child = parent.GetChildAt (i);

				ViewGroup.MarginLayoutParams parms = (ViewGroup.MarginLayoutParams) child.LayoutParameters;
				// The divider starts below the child's bottom margin; for example, bottom 200,
				// margin 8 and a drawable 2 pixels high give bounds from 208 to 210.
				int top = child.Bottom + parms.BottomMargin;
				int bottom = top + mDivider.IntrinsicHeight;
				mDivider.SetBounds (left, top, right, bottom);
				mDivider.Draw (c);
			}
		}

		public void DrawHorizontal (Canvas c, RecyclerView parent)
		{
			int top = parent.PaddingTop;
			int bottom = parent.Height - parent.PaddingBottom;

			int childCount = parent.ChildCount;
			for (int i = 0; i < childCount; i++) {
				View child = parent.GetChildAt (i);

				ViewGroup.MarginLayoutParams parms = (ViewGroup.MarginLayoutParams) child.LayoutParameters;
				// Mirrors DrawVertical: the divider starts right of the child's right margin and
				// runs the parent's height inside its padding.
				int left = child.Right + parms.RightMargin;
				int right = left + mDivider.IntrinsicWidth;
				mDivider.SetBounds (left, top, right, bottom);
				mDivider.Draw (c);
			}
		}

		/// <summary>
		/// Space the size of the divider is reserved after every item.
		/// </summary>
		public override void GetItemOffsets (Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			base.GetItemOffsets (outRect, view, parent, state);

			if (mOrientation == VERTICAL_LIST) {
				outRect.Set (0, 0, 0, mDivider.IntrinsicHeight);
			} else {
				outRect.Set (0, 0, mDivider.IntrinsicWidth, 0);
			}
		}
	}
}
