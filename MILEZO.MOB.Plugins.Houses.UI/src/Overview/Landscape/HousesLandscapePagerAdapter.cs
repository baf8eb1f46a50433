/*
 * Supplies one landscape page per day, counting forward from a start date, to a view pager.
 * SetData sets the start date, page count and a position-keyed dataset cache; GetItem builds a
 * page with that cached data and the shared scroll position, and subscribes to its events. Pages
 * that load their own data report it back through OnDataUpdated, filling the cache for later
 * rebuilds. Live pages are tracked by position so page selection and update permission from the
 * view pager reach them, and DestroyItem unsubscribes them.
 */
using System;
using System.Collections.Generic;

using Android.Views;

using Android.Support.V4.App;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.UI.Common.Controls.GridView;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Landscape
{
    public class HousesLandscapePagerAdapter : FragmentStatePagerAdapter
    {
        private const int MAX_FRAGMENT = 1;

        /// <summary>
        /// Live page fragments by pager position, filled in InstantiateItem and emptied in
        /// DestroyItem.
        /// </summary>
        private Dictionary<Int32, HousesLandscapePageFragment> mCurrentFragments;

        private DateTime mStartDate = DateTime.Today;
        /// <summary>
        /// Starts at -2 so IsDisplayPageRange gives false for every page until a real page is
        /// selected (range -3..-1).
        /// </summary>
        private Int32 mCurrentPage = -2;
        private Boolean     mCanUpdate = true;

        private Int32 mGridScrollX;
        private Int32 mGridScrollY;
        private Int32 mGridFirstVisibleRowPosition;
        private Int32 mGridFirstVisibleTopOffset;

        private Int32 mCount;
        /// <summary>
        /// Page position to dataset cache; shared with GetItem and updated by HandleOnDataUpdated.
        /// </summary>
        private Dictionary<Int32, GridDataSet> mDataSet = null;

        public event GridHorizontalScrollView.OnHitScrollEdgeHandler OnHitScrollEdge;
        public event GridHorizontalScrollView.OnScrollToHandler OnGridScrollTo;
        public event EventHandler<FirstVisibleRowEventArgs> OnFirstVisibleRowChanged;

        #region Properties
        /// <summary>
        /// On change, the old page's range flag is cleared and the new page's set; a new page not
        /// yet tracked only logs a warning.
        /// </summary>
        public Int32 CurrentPage
        {
            set
            {
                if (mCurrentPage != value)
                {
                    // Set Fragments
                    if (mCurrentFragments != null)
                    {
                        if (mCurrentFragments.ContainsKey(mCurrentPage))
                        {
                            var frag = mCurrentFragments[mCurrentPage];

                            frag.IsDisplayPageRange = false;
                        }
                    }

                    // Update the Current Page
                    mCurrentPage = value;

                    // Verify if the current page already loaded, then display page range.
                    if (mCurrentFragments != null)
                    {
                        if (mCurrentFragments.ContainsKey(mCurrentPage))
                        {
                            var frag = mCurrentFragments[mCurrentPage];

                            frag.IsDisplayPageRange = true;
                        }
                        else
                        {
                            global::MOB.Common.Util.D.LogW("Current page loaded but not in the current fragment list? " + mCurrentPage.ToString());
                        }
                    }
                }
            }
            get
            {
                return mCurrentPage;
            }
        }

        /// <summary>
        /// Pushes the new value to every live page; unchanged values are not pushed.
        /// </summary>
        public Boolean CanUpdate
        {
            set
            {
                if (mCanUpdate != value) 
                {
                    mCanUpdate = value;

                    foreach (var frag in mCurrentFragments)
                    {
                        frag.Value.CanUpdate = mCanUpdate;
                    }
                } 
            }
            get { return mCanUpdate; }
        }

        protected Dictionary<Int32, GridDataSet> DataSet
        {
            set
            {
                if (mDataSet != value) 
                {
                    mDataSet = value;
                }
            }
            get { return mDataSet; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Call before the pager asks for pages: GetItem reads mDataSet and Count reads mCount.
        /// </summary>
        public void SetData(DateTime startDate, Dictionary<Int32,GridDataSet> dataSetList, Int32 count)
        {
            mStartDate = startDate;
            mCount = count;
            DataSet = dataSetList;
        }
        #endregion Methods

        /// <summary>
        /// The initial grid scroll and first-row position given here are handed to every page this
        /// adapter builds.
        /// </summary>
        public HousesLandscapePagerAdapter (HousesLandscapeFragment parent, Int32 gridPosX, Int32 gridPosY, Int32 gridFirstVisiblePos, Int32 gridFirstVisibleTopOffset) : base (parent.ChildFragmentManager)
        {
            mCurrentFragments = new Dictionary<Int32, HousesLandscapePageFragment>();

            mGridScrollX = gridPosX;
            mGridScrollY = gridPosY;
            mGridFirstVisibleRowPosition = gridFirstVisiblePos;
            mGridFirstVisibleTopOffset   = gridFirstVisibleTopOffset;
        }

        #region FragmentStatePagerAdapter Methods
        /// <summary>
        /// base.InstantiateItem calls GetItem when it needs a new fragment; the result replaces any
        /// earlier entry for this position.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, Int32 position)
        {
            var obj = base.InstantiateItem(container, position);
            var frag = obj as HousesLandscapePageFragment;

            if (mCurrentFragments.ContainsKey(position)) 
            {
                mCurrentFragments.Remove(position);
            }

            mCurrentFragments.Add(position, frag);

            return obj;
        }

        /// <summary>
        /// Only a tracked fragment is unsubscribed, dropped and passed to base.DestroyItem; an
        /// untracked position is ignored, and a tracked position whose fragment is not the one
        /// tracked returns early.
        /// </summary>
        public override void DestroyItem (ViewGroup container, Int32 position, Java.Lang.Object obj) 
        {
            if(mCurrentFragments.ContainsKey (position))
            {
                var frag = obj as HousesLandscapePageFragment;

                if (mCurrentFragments.ContainsValue(frag))
                {
                    mCurrentFragments[position].OnHitScrollEdge          -= HandleOnHitScrollEdge;
                    mCurrentFragments[position].OnGridScrollTo           -= HandleOnGridScrollTo;
                    mCurrentFragments[position].OnFirstVisibleRowChanged -= HandleOnFirstVisibleRowChanged;
                    mCurrentFragments[position].OnDataUpdated            -= HandleOnDataUpdated;
                    mCurrentFragments.Remove(position);
                }
                else
                {
                    return;
                }

                base.DestroyItem(container, position, obj);
            }
        }
        /// <summary>
        /// Gets the item in the specific position.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="position">Position.</param>
        public override Android.Support.V4.App.Fragment GetItem (Int32 position)
        {
            HousesLandscapePageFragment frag = null;
            // Day for the page, e.g. position 3 gives mStartDate plus three days.
            var date = mStartDate + TimeSpan.FromDays(position);

            // A tracked fragment is returned as is, without subscribing again.
            if (mCurrentFragments.ContainsKey(position))
            {
                frag = mCurrentFragments[position];
            }
            else 
            {
                // Pages without cached data get null and fetch their own data on resume.
                var data = mDataSet.ContainsKey(position) ? mDataSet[position] : null;

                frag = HousesLandscapePageFragment.NewInstance(position, 
                                                               date, 
                                                               data, 
                                                               IsDisplayPageRange(position), 
                                                               CanUpdate,
                                                               mGridScrollX,
                                                               mGridScrollY,
                                                               mGridFirstVisibleRowPosition,
                                                               mGridFirstVisibleTopOffset);

                // Each new page is subscribed once here; DestroyItem removes these four handlers.
                frag.OnHitScrollEdge          += HandleOnHitScrollEdge;

                frag.OnGridScrollTo            += HandleOnGridScrollTo;
                frag.OnFirstVisibleRowChanged  += HandleOnFirstVisibleRowChanged;
                frag.OnDataUpdated             += HandleOnDataUpdated;
            }

            return frag;
        }

        public override int Count 
        {
            get { return mCount; }
        }
        #endregion FragmentStatePagerAdapter Methods

        #region View Pager Events

        /// <summary>
        /// Matches the view pager's AllowUpdate event signature and passes the flag to every live
        /// page.
        /// </summary>
        public void OnViewPagerAllowUpdate(object sender, Boolean canUpdate)
        {
            CanUpdate = canUpdate;
        }

        /// <summary>
        /// Matches the view pager's ViewPageSelected event signature.
        /// </summary>
        public void OnViewPagerSelected(object sender, Int32 position)
        {
            CurrentPage = position;
        }
        #endregion View Pager Events

        #region View Grid Events
        void HandleOnHitScrollEdge(Boolean isHitScrollLeftEdge, Boolean isHitScrollRightEdge)
        {
            OnHitScrollEdge?.Invoke(isHitScrollLeftEdge, isHitScrollRightEdge);
        }

        void HandleOnGridScrollTo (GridHorizontalScrollView source, int x, int y)
        {
            OnGridScrollTo?.Invoke(source, x, y);
        }

        void HandleOnFirstVisibleRowChanged (object sender, FirstVisibleRowEventArgs e)
        {
            OnFirstVisibleRowChanged?.Invoke(sender, e);
        }

        void HandleOnDataUpdated(object sender, Int32 position, GridDataSet dataSet)
        {
            // The indexer adds the position or overwrites it, so a reload replaces the cached
            // data.
            DataSet[position] = dataSet;
        }
        #endregion View Grid Events

        #region Methods
        /// <summary>
        /// True for the current page and its two neighbours, e.g. CurrentPage 5 gives true for 4, 5
        /// and 6.
        /// </summary>
        private Boolean IsDisplayPageRange(Int32 position)
        {
            var min = CurrentPage - 1;
            var max = CurrentPage + 1;

            return (position <= max && position >= min);
        }
        #endregion Methods
    }
}
