/*
 * Shows production data for one location in a landscape grid. The activity hosts a single fragment
 * and passes the location id to it. The fragment keeps the selected location id and the grid
 * scroll positions across state saves. In OnResume it shows a progress bar, loads grid data from
 * the controller for the selected location when that location is among the known locations, and
 * then binds the data to the grid. Every UI update goes through RunOnUiThread and is skipped
 * unless the fragment is resumed.
 */
using System.Collections.Generic;
 using Android.App;
 using Android.Content.PM;
 using Android.Graphics;
 using Android.OS;
 using Android.Util;
 using Android.Views;
 using MILEZO.MOB.UI;
 using MILEZO.MOB.UI.Widget;
 using MILEZO.MOB.UI.Common.Controls.GridView;
 using MILEZO.MOB.Core.Resources;
 using System.Linq;
 using MILEZO.MOB.Plugins.Productions.Core.Overview;
 using MILEZO.MOB.Plugins.Productions.Core.GridView;

 namespace MILEZO.MOB.Plugins.Productions.UI.GridView
{
    /// <summary>
    /// The screen is fixed to landscape orientation.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Landscape)]
    public class ProductionsGridViewActivity : BaseFragmentActivity
    {
        public static readonly string BUNDLE_LOCATION_ID = "locationid";

        private string mLocationId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Only the activity's copy of the location id is saved here. The fragment saves its
            // own state separately.
            outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up when the layout has no fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                //Create the fragment
                if (savedInstanceState != null)
                {
                    // On recreation only the id is restored. A new fragment is not added, because
                    // the fragment manager restores the fragment that was already there.
                    mLocationId = savedInstanceState.GetString("mLocationId");
                }
                else
                {
                    //Set fragment
                    mLocationId = Intent.GetStringExtra(BUNDLE_LOCATION_ID);

                    // The fragment receives the id through its arguments, so the id survives when
                    // the fragment is recreated.
                    var fragment = ProductionsGridViewFragment.NewInstance(mLocationId);
                    InitializeFragment(fragment, null, true);
                }
            }
        }
    }

    /// <summary>
    /// Loads and displays the grid data, keeping the selected location and scroll state across
    /// recreation.
    /// </summary>
    internal class ProductionsGridViewFragment : ActionBarFragment
    {
        private Grid mGrid;
        private MILEZOProgressBar mProgressBar;

        private ProductionsGridViewController mController;
        private ProductionsGridViewData mData;

        private List<ProductionsOverviewLocationModel> mLocations;
        private string mSelectedLocationId;

        /// <summary>
        /// This flag is read by both UI update methods. The grid is bound only when the flag is
        /// false.
        /// </summary>
        private bool mIsLoading;
        /// <summary>
        /// The scroll offsets and the first visible row are saved with the instance state and
        /// reapplied each time the grid data is rebound.
        /// </summary>
        private int mGridScrollX, mGridScrollY;
        private int mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset;

        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // The progress bar is updated only when the flag actually changes, so repeated
                // assignments of the same value post no UI work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Posted work can run after the fragment has paused, so the resume check keeps the
                // progress bar from being touched while the fragment is not resumed.
                if (IsResumed && mProgressBar != null)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        public void UpdateUiGridData()
        {
            RunOnUiThread(() =>
            {
                // Binding waits until the view exists, grid data is present and loading has
                // finished. In any other state this call does nothing.
                if (IsResumed && mGrid != null && mData != null && mData.GridViewData != null && !IsLoading)
                {
                    mGrid.SetData(mData.GridViewData, true);
                    // Scroll positions are reapplied after SetData, so the grid comes back to
                    // where it was before recreation.
                    SetPageScrollPosition(mGridScrollX, mGridScrollY);
                    SetFirstVisibleRowPosition(mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset);
                }
            });
        }

        public static ProductionsGridViewFragment NewInstance(string selectedLocationId)
        {
            var fragment = new ProductionsGridViewFragment();
            var bundle = new Bundle();

            // The key matches the one OnCreate reads from Arguments.
            bundle.PutString("mSelectedLocationId", selectedLocationId);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // These keys must match the ones read back in OnCreate. A renamed key would silently
            // restore null or 0.
            outState.PutString("mSelectedLocationId", mSelectedLocationId);
            outState.PutInt("mGridScrollX", mGridScrollX);
            outState.PutInt("mGridScrollY", mGridScrollY);
            outState.PutInt("mGridFirstVisibleRowPosition", mGridFirstVisibleRowPosition);
            outState.PutInt("mGridFirstVisibleTopOffset", mGridFirstVisibleTopOffset);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The title comes from the controller obtained from the app container.
            mController = AppState.Instance.Container.GetInstance<ProductionsGridViewController>();
            ActionBarTitle = mController.Title;

            // Saved state takes priority over the arguments, because the selection may have
            // changed after the fragment was first created.
            if (savedInstanceState != null)
            {
                mSelectedLocationId = savedInstanceState.GetString("mSelectedLocationId");
                mGridScrollX = savedInstanceState.GetInt("mGridScrollX");
                mGridScrollY = savedInstanceState.GetInt("mGridScrollY");
                mGridFirstVisibleRowPosition = savedInstanceState.GetInt("mGridFirstVisibleRowPosition");
                mGridFirstVisibleTopOffset = savedInstanceState.GetInt("mGridFirstVisibleTopOffset");
            }
            else
            {
                mSelectedLocationId = Arguments.GetString("mSelectedLocationId");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is inflated with no parent, so layout parameters from the container are not
            // applied.
            var view = inflater.Inflate(Resource.Layout.fragment_production_gridview, null);

            mGrid = view.FindViewById<Grid>(Resource.Id.production_gridview_grid);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_gridview_progressbar);

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // The handler is subscribed here and unsubscribed in OnPause, so each resume adds
            // exactly one subscription.
            mGrid.ColumnHeaderClick += HandleOnColumnHeaderClicked;

            // Setting the flag to true shows the progress bar and blocks grid binding until
            // loading ends.
            IsLoading = true;

            // Without any known locations, no data is requested and the grid keeps whatever mData
            // already holds.
            if (mLocations != null && mLocations.Count > 0)
            {
                // FirstOrDefault returns null when no location matches mSelectedLocationId, for
                // example when the id is empty, so data is loaded only when a location is found.
                var loc = mLocations.FirstOrDefault(l => l.ProdData.LocationId == mSelectedLocationId);

                if (loc != null)
                {
                    // Only the matched location's ProdData is sent to the controller, and the
                    // result goes through HandleGetData.
                    var e = await mController.GetGridViewData(loc.ProdData);
                    HandleGetData(e);
                }
            }

            // The flag is cleared before binding, because UpdateUiGridData skips the bind while
            // loading.
            IsLoading = false;

            UpdateUiGridData();
        }

        public override void OnPause()
        {
            base.OnPause();

            mGrid.ColumnHeaderClick -= HandleOnColumnHeaderClicked;
        }

        public void SetPageScrollPosition(int x, int y)
        {
            if (mGrid != null)
            {
                mGrid.ScrollMainScrollViewTo(x, y);
            }
        }

        public void SetFirstVisibleRowPosition(int position, int topOffset)
        {
            if (mGrid != null)
            {
                mGrid.SetFirstVisiblePosition(position, topOffset);
            }
        }

        /// <summary>
        /// Sets the selected location from the loaded list. With locations A and B, an empty
        /// selection becomes A, a selection of B is kept, and a selection of C is cleared to an
        /// empty string. An empty or null list also clears the selection.
        /// </summary>
        private void HandleGetLocations(MilezoEventArgs<List<ProductionsOverviewLocationModel>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    mLocations = e.Data;
                    if (mLocations != null && mLocations.Count > 0)
                    {
                        if (string.IsNullOrEmpty(mSelectedLocationId))
                        {
                            // FirstOrDefault cannot return null here, because the list was just
                            // checked to be non-empty.
                            mSelectedLocationId = mLocations.FirstOrDefault().ProdData.LocationId;
                        }
                        else
                        {
                            var isValid = mLocations.Any(l => l.ProdData.LocationId == mSelectedLocationId);

                            if (!isValid)
                            {
                                mSelectedLocationId = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        mSelectedLocationId = string.Empty;
                    }
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    // On Error, the locations and the selection are left unchanged and the error
                    // message is shown.
                    CreateAndShowAlert(Strings.App_Error_Title,
                                         e.ErrData.Message,
                                       Strings.App_OK);
                    break;

                case global::MOB.Common.Data.ResultState.Request:
                    break;
            }
        }

        /// <summary>
        /// Only a Success result replaces mData. Error shows an alert and keeps the previous data,
        /// and Request is ignored.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<ProductionsGridViewData> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    mData = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                                         e.ErrData.Message,
                                       Strings.App_OK);
                    break;

                case global::MOB.Common.Data.ResultState.Request:
                    break;
            }
        }

        private void HandleOnColumnHeaderClicked(object sender, ColumnHeaderClickEventArgs e)
        {
            
        }
    }
}
