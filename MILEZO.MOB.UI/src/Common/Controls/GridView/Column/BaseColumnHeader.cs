/*
 * Sets the shape of GridView column headers: a header reports a measured pixel width for its
 * column data, builds its view at a given width and supplies a holder. The holder caches child
 * views by resource id and fills that cache through Initialize from inside its own constructor.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using View = Android.Views.View;

using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    public abstract class BaseColumnHeader
    {
        public int LayoutResId
        {
            get;
            set;
        }

        /// <summary>
        /// The context is not kept here; subclasses take what they need from it in their own
        /// constructors.
        /// </summary>
        public BaseColumnHeader(Context context)
        {
        }

        public abstract View CreateView(LayoutInflater inflater, GridColumnData columnData, int width);

        public abstract BaseColumnHeaderViewHolder CreateViewHolder(View view);

        public abstract int GetMeasuredWidth(LayoutInflater inflater, GridColumnData cellData);
    }

    public abstract class BaseColumnHeaderViewHolder
    {
        // Tham chiếu đến main View
        public View View
        {
            get;
            set;
        }

        protected Dictionary<int, View> mChildView;

        public BaseColumnHeaderViewHolder(Android.Views.View view)
        {
            View = view;
            mChildView = new Dictionary<int, View>();
            Initialize();
        }

        public TView GetView<TView>(int resId) where TView : Android.Views.View
        {
            // An unregistered id gives null; a registered view of another type throws
            // InvalidCastException.
            return (TView)((mChildView.ContainsKey(resId)) ? mChildView[resId] : null);
        }

        protected abstract void Initialize();
    }
}
