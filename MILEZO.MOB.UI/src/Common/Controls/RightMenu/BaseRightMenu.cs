/*
 * Builds a side menu as a vertical RecyclerView with an optional footer, fed from ListItems
 * through one adapter created in the constructor. Callers construct the menu and then call
 * Initialize, which runs the subclass setup, asks for a footer and inflates the menu view;
 * GetRightMenuView returns null until then. Changes to IsEnabled and ListItems are passed to the
 * adapter as they happen.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System.Collections.Generic;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.UI.Common.Controls.RightMenu
{
    public abstract class BaseRightMenu : BaseMenu
    {
        private bool mIsEnabled = true;
        private BaseRecyclerViewAdapter mAdapter;
        private View mRightMenuView;
        private LayoutInflater mInflater;
        private List<IRecyclerViewItem> mListItems;

        protected Context Context
        {
            get;
            private set;
        }

        public List<IRecyclerViewItem> ListItems
        {
            set
            {
                // Only assigning a different list instance refreshes the adapter; assigning the
                // same instance again does nothing.
                if (mListItems != value)
                {
                    mListItems = value;
                    UpdateListItems();
                }
            }

            get
            {
                return mListItems;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return mIsEnabled;
            }

            set
            {
                // Changes go to the adapter's Enabled property, while the constructor separately
                // seeds AllItemsEnabled from the starting value.
                if (mIsEnabled != value)
                {
                    this.mIsEnabled = value;
                    if (mAdapter != null)
                    {
                        mAdapter.Enabled = value;
                    }
                }
            }
        }

        public BaseRightMenu(Context context, LayoutInflater inflater)
        {
            Context = context;
            mInflater = inflater;
            mAdapter = new BaseRecyclerViewAdapter();
            mAdapter.AllItemsEnabled = mIsEnabled;
        }

        public void Initialize()
        {
            // Subclass options are set up before the view is built, so items assigned there are
            // already in the adapter when the RecyclerView receives it.
            this.InitializeRightMenuOptions();
            var footerView = GetFooterView(mInflater);
            this.CreateRightMenuView(mInflater, footerView);
        }

        public void Uninitialize()
        {
            this.UninitializeRightMenuOptions();
        }

        public View GetRightMenuView()
        {
            return this.mRightMenuView;
        }

        protected virtual void CreateRightMenuView(LayoutInflater inflater, View footerView)
        {
            // Each call inflates a new menu view and replaces the stored one; the RecyclerView
            // gets the shared adapter and a vertical, non-reversed layout manager.
            this.mRightMenuView = inflater.Inflate(Resource.Layout.right_menu, null);
            var rightView = this.mRightMenuView.FindViewById<RecyclerView>(Resource.Id.RightMenu_RecyclerView);
            rightView.SetAdapter(mAdapter);
            rightView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(Context, (int)Android.Widget.Orientation.Vertical, false));
            var footer = this.mRightMenuView.FindViewById<FrameLayout>(Resource.Id.RightMenu_Footer);
            // The footer slot is cleared first, then shown only when a footer view is supplied and
            // collapsed when it is null.
            footer.RemoveAllViews();
            if (footerView != null)
            {
                footer.AddView(footerView);
                footer.Visibility = ViewStates.Visible;
            }
            else
            {
                footer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// No footer by default; subclasses override this to supply one.
        /// </summary>
        protected virtual View GetFooterView(LayoutInflater inflater)
        {
            return null;
        }

        protected abstract void InitializeRightMenuOptions();

        protected abstract void UninitializeRightMenuOptions();

        protected void NotifyDataSetChanged()
        {
            if (mAdapter != null)
            {
                mAdapter.NotifyDataSetChanged();
            }
        }

        private void UpdateListItems()
        {
            if (mAdapter != null)
            {
                // Empties the adapter's items and refills them from ListItems, so a null list
                // leaves the menu empty, then refreshes the view.
                mAdapter.Datas.Clear();
                if (ListItems != null)
                {
                    mAdapter.Datas.AddRange(ListItems);
                }

                mAdapter.NotifyDataSetChanged();
            }
        }
    }
}
