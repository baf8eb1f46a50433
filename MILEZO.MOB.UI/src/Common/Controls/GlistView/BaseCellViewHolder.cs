/*
 * Caches a cell's child views by resource id so a column can refill a recycled cell without new
 * lookups. Initialize fills the cache from inside the base constructor, before any subclass
 * constructor body runs.
 */
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Common.Controls.GlistView
{
    public abstract class BaseCellViewHolder
    {
        protected Dictionary<int, View> mChildView;

        // Tham chiếu đến main View
        public View View
        {
            get;
            set;
        }

        public BaseCellViewHolder(View view)
        {
            View = view;
            mChildView = new Dictionary<int, View>();
            Initialize();
        }

        /// <summary>
        /// Returns null for an id that was never registered; a registered view of another type
        /// throws InvalidCastException.
        /// </summary>
        public TView GetView<TView>(int resId) where TView : Android.Views.View
        {
            return (TView)((mChildView.ContainsKey(resId)) ? mChildView[resId] : null);
        }

        protected abstract void Initialize();
    }
}
