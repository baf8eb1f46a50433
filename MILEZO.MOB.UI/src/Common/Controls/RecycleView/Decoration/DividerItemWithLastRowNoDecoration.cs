/*
 * Item decoration that reserves space after every RecyclerView item for a divider drawable and
 * draws that divider after each attached child except the last. The drawable comes either from the
 * theme's listDivider attribute or from a given drawable id. VERTICAL_LIST (1) places the divider
 * below items and HORIZONTAL_LIST (0) places it to their right; SetOrientation rejects any other
 * value.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.Content.Res;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Views;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration
{
	public class DividerItemWithLastRowNoDecoration : RecyclerView.ItemDecoration
	{
		private static readonly int[] ATTRS = new int[] {
			global::Android.Resource.Attribute.ListDivider,
		};
		public static readonly int HORIZONTAL_LIST = 0;
		public static readonly int VERTICAL_LIST = 1;

		private int mOrientation;

		Drawable mDivider;


		public DividerItemWithLastRowNoDecoration (Context context, int orientation)
		{
			TypedArray styledAttributes = context.ObtainStyledAttributes (ATTRS);
			Drawable divider = styledAttributes.GetDrawable (0);
			// A TypedArray must be recycled after use; the drawable has already been read from it.
			styledAttributes.Recycle ();

			this.Initialize (orientation, divider);
		}

		public DividerItemWithLastRowNoDecoration (Context context, int orientation, int drawableId)
		{
			Drawable divider = ContextCompat.GetDrawable (context, drawableId);

			this.Initialize (orientation, divider);
		}

		private void Initialize (int orientation, Drawable drawable)
		{
			mDivider = drawable;
			this.SetOrientation (orientation);
		}

		public void SetOrientation (int orientation)
		{
			if (orientation != HORIZONTAL_LIST && orientation != VERTICAL_LIST) {
				throw new ArgumentException ("invalid orientation");
			}
			mOrientation = orientation;
		}

		public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
		{
			base.OnDraw (c, parent, state);

			if (mOrientation == VERTICAL_LIST) {
				this.DrawVertical (c, parent);
			} else {
				this.DrawHorizontal (c, parent);
			}
		}

		public void DrawVertical(Canvas c, RecyclerView parent)
		{
			int left = parent.PaddingLeft;
			int right = parent.Width - parent.PaddingRight;

			int childCount = parent.ChildCount;
			// Stops before the last attached child, so with 3 children on screen the dividers go
			// under children 0 and 1. The last child is the last view laid out, not necessarily
			// the adapter's last item.
			for (int i = 0; i < childCount - 1; i++) {
				View child = parent.GetChildAt (i);

				// RecyclerView's LayoutParams derive from MarginLayoutParams, so the cast holds
				// for its children. The divider starts just below the child's bottom margin.
				ViewGroup.MarginLayoutParams parms = (ViewGroup.MarginLayoutParams) child.LayoutParameters;
				int top = child.Bottom + parms.BottomMargin;
				int bottom = top + mDivider.IntrinsicHeight;
				mDivider.SetBounds (left, top, right, bottom);
				mDivider.Draw (c);
			}
		}

		public void DrawHorizontal(Canvas c, RecyclerView parent)
		{
            var top = parent.PaddingTop;
            var bottom = parent.Height - parent.PaddingBottom;
            var childCount = parent.ChildCount;
			for (int i = 0; i < childCount - 1; i++) {
				View child = parent.GetChildAt (i);

				ViewGroup.MarginLayoutParams parms = (ViewGroup.MarginLayoutParams) child.LayoutParameters;
				int left = child.Right + parms.RightMargin;
				int right = left + mDivider.IntrinsicWidth;
				mDivider.SetBounds (left, top, right, bottom);
				mDivider.Draw (c);
			}
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			base.GetItemOffsets (outRect, view, parent, state);

			if (mOrientation == VERTICAL_LIST) {
				// Space is reserved for every item, the last one included, so the last item's gap
				// is left undrawn.
				outRect.Set (0, 0, 0, mDivider.IntrinsicHeight);
			} else {
				outRect.Set (0, 0, mDivider.IntrinsicWidth, 0);
			}
		}

	}
}
