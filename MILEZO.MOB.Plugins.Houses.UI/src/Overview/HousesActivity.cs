/*
 * Hosts the houses overview, showing a landscape fragment or a portrait fragment depending on the
 * current orientation. The activity keeps the state of both views in its own fields. The hosted
 * fragments report grid scroll, page and rotate-image changes through listener callbacks, and the
 * portrait fragment's scroll and selection are read from it when saving. These fields are written
 * to the saved state and, after a rotation, passed to the fragment created for the new
 * orientation. When the activity is recreated in the same orientation, the restored fragment is
 * kept instead.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.UI.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait;
using System;
using Android.Content.Res;
using System.Collections.Generic;
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class HousesActivity : BaseFragmentActivity, HousesFragment.IHousePortraitListener, HousesLandscapeFragment.IHousesLandscapeListener
    {
        // Grid state
        int mGridScrollX;
        int mGridScrollY;
        int mGridFirstVisibleRowPosition;
        int mGridFirstVisibleTopOffset;
        bool mIsShowRotateImage;

        // Landscape state
        int mLandscapeCount;
        /// <summary>
        /// -1 means no page has been selected.
        /// </summary>
        int mLandscapeSelectedPage = -1;
        /// <summary>
        /// Set when the activity object is created and not saved, so a recreated activity passes a
        /// new start date.
        /// </summary>
        DateTime mIsLandscapeStartDate = DateTime.UtcNow;
        /// <summary>
        /// Handed to the landscape fragment and not written to the saved state.
        /// </summary>
        Dictionary<int, GridDataSet> mLandscapeDatas = new Dictionary<int, GridDataSet>();

        // Portrait state
        HousesObjectData mPortraitDatas;
        bool mPortraitIsFirstLoad;
        int mPortraitScrollX;
        int mPortraitScrollY;
        bool[] mPortraitIsSelected;

        // Orientation state
        global::Android.Content.Res.Orientation mPreviousOrientation;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Grid
            outState.PutInt("mGridScrollX", mGridScrollX);
            outState.PutInt("mGridScrollY", mGridScrollY);
            outState.PutInt("mGridFirstVisibleRowPosition", mGridFirstVisibleRowPosition);
            outState.PutInt("mGridFirstVisibleTopOffset", mGridFirstVisibleTopOffset);
            outState.PutBoolean("mIsShowRotateImage", mIsShowRotateImage);

            // Portrait
            HousesFragment portraitFragment = SupportFragmentManager.FindFragmentByTag("PortraitFragment") as HousesFragment;
            if (portraitFragment != null)
            {
                mPortraitIsFirstLoad = portraitFragment.IsFirstLoad;
                mPortraitScrollX = portraitFragment.ScrollX;
                mPortraitScrollY = portraitFragment.ScrollY;
                mPortraitIsSelected = portraitFragment.IsSelected;
            }
            outState.PutInt("mPortraitScrollX", mPortraitScrollX);
            outState.PutInt("mPortraitScrollY", mPortraitScrollY);
            // mPortraitIsSelected can still be null here if no portrait fragment has been found
            // yet.
            outState.PutBooleanArray("mPortraitIsSelected", mPortraitIsSelected); 

            // Landscape
            outState.PutInt("mLandscapeSelectedPage", mLandscapeSelectedPage);

            // Orientation
            outState.PutInt("mPreviousOrientation", (int)mPreviousOrientation);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Landscape and portrait use different layouts; both must contain the fragment
            // container checked below.
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                SetContentView(Resource.Layout.activity_empty);
            }
            else
            {
                SetContentView(Resource.Layout.activity_actionbar_view);
            }

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // Grid
                    mGridScrollX = savedInstanceState.GetInt("mGridScrollX");
                    mGridScrollY = savedInstanceState.GetInt("mGridScrollY");
                    mGridFirstVisibleRowPosition = savedInstanceState.GetInt("mGridFirstVisibleRowPosition");
                    mGridFirstVisibleTopOffset = savedInstanceState.GetInt("mGridFirstVisibleTopOffset");
                    mIsShowRotateImage = savedInstanceState.GetBoolean("mIsShowRotateImage");

                    // Landscape
                    mLandscapeSelectedPage = savedInstanceState.GetInt("mLandscapeSelectedPage");

                    // Portrait
                    mPortraitIsFirstLoad = savedInstanceState.GetBoolean("mPortraitIsFirstLoad");
                    mPortraitScrollX = savedInstanceState.GetInt("mPortraitScrollX");
                    mPortraitScrollY = savedInstanceState.GetInt("mPortraitScrollY");
                    mPortraitIsSelected = savedInstanceState.GetBooleanArray("mPortraitIsSelected");

                    // Orientation
                    mPreviousOrientation = (global::Android.Content.Res.Orientation)savedInstanceState.GetInt("mPreviousOrientation");
                    // In the same orientation as before, the fragment restored with the activity
                    // is kept and nothing is created. In a different orientation, execution falls
                    // through and a fragment for the new orientation is built from the restored
                    // fields.
                    if (mPreviousOrientation == Resources.Configuration.Orientation)
                    {
                        return;
                    }
                }
                else
                {
                    // Portrait
                    mPortraitDatas = new HousesObjectData();
                    mPortraitIsFirstLoad = true;

                    mIsShowRotateImage = true;
                }
                // Recorded so the next save stores the orientation this fragment was made for.
                mPreviousOrientation = Resources.Configuration.Orientation;

                BaseFragment fragment = null;
                // Leaves the orientation for the system to choose.
                RequestedOrientation = ScreenOrientation.Unspecified;
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    // The landscape fragment receives the selected page, grid scroll, first
                    // visible row, start date, cached data sets, count and rotate-image flag.
                    fragment = HousesLandscapeFragment.NewInstance(mLandscapeSelectedPage, mGridScrollX, mGridScrollY, mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset, mIsLandscapeStartDate, mLandscapeDatas, mLandscapeCount, mIsShowRotateImage);
                    InitializeFragment(fragment, "LandscapeFragment", true);
                }
                else
                {
                    fragment = HousesFragment.NewInstance(mPortraitDatas, mPortraitIsFirstLoad, mPortraitIsSelected, mPortraitScrollX, mPortraitScrollY, mIsShowRotateImage);
                    // The "PortraitFragment" tag is what OnSaveInstanceState looks up to read the
                    // portrait scroll and selection.
                    InitializeFragment(fragment, "PortraitFragment", true);
                }
            }
        }

        /// <summary>
        /// Listener callbacks from the hosted fragments only store values; these are saved with the
        /// activity and passed to the next fragment after a rotation.
        /// </summary>
        public void PageSelected(int pageNumber)
        {
            mLandscapeSelectedPage = pageNumber;
        }

        public void GridScrollTo(int x, int y)
        {
            mGridScrollX = x;
            mGridScrollY = y;
        }

        public void FirstVisibleRowChanged(int firstVisibleRowPosition, int firstVisibleRowTopOffset)
        {
            mGridFirstVisibleRowPosition = firstVisibleRowPosition;
            mGridFirstVisibleTopOffset = firstVisibleRowTopOffset;
        }

        /// <summary>
        /// The rotate-image flag is passed to both the landscape and the portrait fragment, so a
        /// change made in one orientation carries over to the other.
        /// </summary>
        public void ShowRotateImageChanged(bool isShowRotateImage)
        {
            mIsShowRotateImage = isShowRotateImage;
        }
    }
}
