/*
 * Base for per-cell view holders. It keeps the cell's root view and a map from resource id to
 * child view. The subclass fills the map once in Initialize, which runs during construction, so
 * later binds fetch children by id without searching the view tree again.
 */
using System.Collections.Generic;

using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
	public abstract class BaseCellViewHolder
	{
        #region Field
        protected Dictionary<int, View> mChildView;
        #endregion

        #region Property
        public View View { get; set; }
        #endregion

        #region Constructor
        public BaseCellViewHolder(View view)
		{
			this.View = view;
			this.mChildView = new Dictionary<int, View>();

			this.Initialize ();
		}
        #endregion

        #region Abstract method
        /// <summary>
        /// Called from the base constructor, before any derived constructor body runs, so a
        /// subclass must not rely on its own fields being set here.
        /// </summary>
        protected abstract void Initialize();
        #endregion
        
        #region Public method
        public TView GetView<TView> (int resId)
        	where TView : View
        {
            TView result;

            // Ids that Initialize never registered give null instead of throwing.
            if (mChildView.ContainsKey(resId))
                result = (TView)mChildView[resId];
            else
                result = null;

			return result;
		}
		#endregion
	}
}
