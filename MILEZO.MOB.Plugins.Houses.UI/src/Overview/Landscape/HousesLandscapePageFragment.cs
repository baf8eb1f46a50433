/*
 * Shows one day's grid in landscape as a single pager page, fetching the data itself when the
 * pager adapter has none cached. NewInstance seeds the date, cached dataset and shared scroll
 * position; OnResume repaints the connection colour, pushes data and scroll position into the
 * grid, hooks grid events, and awaits the controller's GetGridData when still unloaded.
 * HandleResult stores a successful result and raises OnDataUpdated so the adapter can cache it by
 * position. Grid scroll and first-row changes are recorded for reapplying and re-raised; OnPause
 * unhooks everything and cancels pending requests.
 */
using System;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.GridView;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Landscape
{
    public class HousesLandscapePageFragment : BaseFragment
    {
        /// <summary>
        /// View references are assigned only in OnCreateView when the device is in landscape;
        /// otherwise they stay null, which the mGrid null checks guard against.
        /// </summary>
        private Grid mGrid = null;
        private LinearLayout mHousesLayoutTitle = null;
        private MILEZO.MOB.UI.Widget.TextView mPageTitle = null;
        private MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar = null;

        /// <summary>
        /// Last known grid scroll offsets and first visible row, seeded by NewInstance, updated by
        /// grid events, kept across recreation through the instance state, and reapplied each time
        /// UpdateUiGridData binds data.
        /// </summary>
        private int mGridScrollX = 0;
        private int mGridScrollY = 0;
        private int mGridFirstVisibleRowPosition = 0;
        private int mGridFirstVisibleTopOffset = 0;

        private HousesController mController = null;

        /// <summary>
        /// The day this page asks the controller for; kept across recreation as ticks.
        /// </summary>
        private DateTime mDate;
        /// <summary>
        /// Null means not loaded yet: IsLoaded reads this, and OnResume then starts a fetch.
        /// </summary>
        private GridDataSet mDataSet = null;
        /// <summary>
        /// Both flags are set by the pager adapter and only stored here.
        /// </summary>
        private bool     mIsDisplayPageRange = false;
        private bool     mCanUpdate = false;

        private ConnectionStateType mConnectionState = ConnectionStateType.Idle;

        /// <summary>
        /// Page index in the pager, -1 until NewInstance sets it; sent with OnDataUpdated so the
        /// adapter caches data under the right page.
        /// </summary>
        private int mPosition = -1;

        public event GridHorizontalScrollView.OnHitScrollEdgeHandler OnHitScrollEdge;
        public event GridHorizontalScrollView.OnScrollToHandler OnGridScrollTo;
        public event EventHandler<FirstVisibleRowEventArgs> OnFirstVisibleRowChanged;

        /// <summary>
        /// Raised after a successful load with this fragment, its page position and the new
        /// dataset.
        /// </summary>
        public event Action<object, Int32, GridDataSet> OnDataUpdated;

        #region Properties
        public Boolean IsLoaded 
        { 
            get { return mDataSet != null; } 
        }

        public Boolean IsDisplayPageRange 
        { 
            set { if (mIsDisplayPageRange != value) 
                {
                    mIsDisplayPageRange = value;
                }
            }
            get { return mIsDisplayPageRange; }
        }

        public Boolean CanUpdate 
        { 
            set { if (mCanUpdate != value) 
                {
                    mCanUpdate = value;
                }
            }
            get { return mCanUpdate; }
        }

        /// <summary>
        /// The setter repaints the title colour only when the state actually changes.
        /// </summary>
        protected ConnectionStateType ConnectionState
        {
            set 
            { 
                if (mConnectionState != value) 
                {
                    mConnectionState = value;

                    UpdateUiConnectionState(mConnectionState);
                }
            }
            get { return mConnectionState; }
        }
        #endregion Properties

        #region UI
        /// <summary>
        /// Shows "MainLabel - SubLabel"; skipped when the fragment is not resumed or has no data,
        /// which is why OnResume and HandleResult both call it.
        /// </summary>
        private void UpdateUiTitle()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed) 
                {
                    if (mDataSet != null)
                    {
                        mPageTitle.Text = mDataSet.MainLabel + " - " + mDataSet.SubLabel;
                    }
                }
            });
        }

        /// <summary>
        /// Scroll offsets and first visible row are reapplied after SetData so the stored position
        /// is put back onto the newly bound rows.
        /// </summary>
        public void UpdateUiGridData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mGrid != null && mDataSet != null)
                    {
                        mGrid.SetData(mDataSet, true);
                        SetPageScrollPosition(mGridScrollX, mGridScrollY);
                        SetFirstVisibleRowPosition(mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset);
                    }
                }
            });
        }

        /// <summary>
        /// Toggles between spinner and grid: spinner while mDataSet is null, grid once it is set.
        /// </summary>
        private void UpdateUiIsLoaded()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed) 
                { 
                    if (IsLoaded)
                    {
                        mProgressBar.Visibility = ViewStates.Gone;
                        mGrid.Visibility        = ViewStates.Visible;
                    }
                    else
                    {
                        mProgressBar.Visibility = ViewStates.Visible;
                        mGrid.Visibility        = ViewStates.Gone;
                    }
                }
            });
        }

        /// <summary>
        /// Posted to the UI thread and ignored while not resumed; the existing resume path repaints
        /// it.
        /// </summary>
        protected void UpdateUiConnectionState(ConnectionStateType state)
        {
            RunOnUiThread(() =>
            {
                if(IsResumed) 
                {
                    switch (state)
                    {
                        // Every state short of a live connection, including Idle, shares one
                        // title colour. Any other state, including states added later, falls to
                        // the default colour.
                        case ConnectionStateType.Idle:
                        case ConnectionStateType.Disconnecting:
                        case ConnectionStateType.PreDataLoadingIdle:
                        case ConnectionStateType.Connecting:
                        case ConnectionStateType.Initialize:
                            {
                                mHousesLayoutTitle.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.color007)));
                                break;
                            }
                        default:
                            {
                                mHousesLayoutTitle.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.color6)));
                                break;
                            }
                    }
                }
            });
        }
        #endregion UI

        #region static Methods
        /// <summary>
        /// State goes into fields, not an arguments bundle, so only what OnSaveInstanceState writes
        /// survives recreation; the dataset is not saved, so a recreated page starts unloaded and
        /// fetches again on resume.
        /// </summary>
        public static HousesLandscapePageFragment NewInstance(Int32 position, 
                                                              DateTime date,
                                                              GridDataSet dataset, 
                                                              Boolean isDisplayPageRange, 
                                                              Boolean canUpdate,
                                                              Int32 gridPosX, 
                                                              Int32 gridPosY, 
                                                              Int32 gridFirstVisiblePos,
                                                              Int32 gridFirstVisibleTopOffset)
        {
            HousesLandscapePageFragment frag = new HousesLandscapePageFragment();
            frag.mPosition             = position;
            frag.mDate                 = date;
            frag.mDataSet              = dataset;
            frag.IsDisplayPageRange    = isDisplayPageRange;
            frag.CanUpdate             = canUpdate;
            frag.mGridScrollX          = gridPosX;
            frag.mGridScrollY          = gridPosY;
            frag.mGridFirstVisibleRowPosition = gridFirstVisiblePos;
            frag.mGridFirstVisibleTopOffset   = gridFirstVisibleTopOffset;
            return frag;
        }
        #endregion Static Methods

        #region FragmentStatePagerAdapter Methods
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("mGridScrollX", mGridScrollX);
            outState.PutInt("mGridScrollY", mGridScrollY);
            outState.PutInt("mGridFirstVisibleRowPosition", mGridFirstVisibleRowPosition);
            outState.PutInt("mGridFirstVisibleTopOffset", mGridFirstVisibleTopOffset);

            outState.PutInt ("mPosition", mPosition);
            // The date is stored as ticks and rebuilt with new DateTime(ticks) in OnCreate.
            outState.PutLong("mDate",     mDate.Ticks);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                mGridScrollX = savedInstanceState.GetInt("mGridScrollX");
                mGridScrollY = savedInstanceState.GetInt("mGridScrollY");
                mGridFirstVisibleRowPosition = savedInstanceState.GetInt("mGridFirstVisibleRowPosition");
                mGridFirstVisibleTopOffset   = savedInstanceState.GetInt("mGridFirstVisibleTopOffset");

                mDate = new DateTime(savedInstanceState.GetLong("mDate"));
            }

            // Each page takes a controller from the container; Initialize here pairs with
            // Uninitialize in OnDestroy.
            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<HousesController>();
            mController.Initialize();
        }

        public override void OnDestroy() 
        {
            base.OnDestroy();

            mController.Uninitialize();
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) 
        {
            // Only landscape inflates the page layout and finds its views; any other orientation
            // falls back to the base view and leaves the view fields null.
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                var view = inflater.Inflate (Resource.Layout.fragment_houses_page, null);

                mHousesLayoutTitle = view.FindViewById <LinearLayout>(Resource.Id.houses_lyt_title);
                mPageTitle         = view.FindViewById <MILEZO.MOB.UI.Widget.TextView>(Resource.Id.houses_lbl_title);
                mGrid              = view.FindViewById <Grid>(Resource.Id.houses_grid);
                mProgressBar       = view.FindViewById <MILEZO.MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.houses_progressbar);

                return view;
            }
            else
            {
                return base.OnCreateView(inflater, container, savedInstanceState);
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Async void, so the fetch finishes after OnResume returns; OnPause cancels pending
        /// requests through the controller.
        /// </summary>
        public async override void OnResume() 
        {
            base.OnResume();

            mController.ConnectionStateChanged += Controller_ConnectionStateChanged;

            // Assigning the property repaints only on change, so the explicit call below also
            // repaints when the state is unchanged but the view is new.
            ConnectionState = mController.ConnectionState;
            UpdateUiConnectionState(ConnectionState);

            UpdateUiGridData();
            UpdateUiTitle();

            UpdateUiIsLoaded();

            // Handlers are attached here and detached in OnPause so each resume adds exactly one
            // subscription.
            if (mGrid != null)
            {
                mGrid.OnHitScrollEdge                  += HandleOnHitScrollEdge;
                mGrid.ItemClick                        += HandleOnItemClicked;
                mGrid.Adapter.OnScrollTo               += HandleOnGridScrollTo;
                mGrid.OnFirstVisibleRowChanged         += HandleOnFirstVisibleRowChanged;
            }

            // Fetches only when no cached dataset came from the adapter; e.g. a page built with
            // data null awaits GetGridData(mDate) and then HandleResult.
            if(!IsLoaded)
            {
                var result = await mController.GetGridData(mDate);

                HandleResult(result);
            }
        }

        public override void OnPause() 
        {
            base.OnPause();

            if (mGrid != null)
            {
                mGrid.OnHitScrollEdge          -= HandleOnHitScrollEdge;
                mGrid.ItemClick                -= HandleOnItemClicked;
                mGrid.Adapter.OnScrollTo       -= HandleOnGridScrollTo;
                mGrid.OnFirstVisibleRowChanged -= HandleOnFirstVisibleRowChanged;
            }

            mController.ConnectionStateChanged -= Controller_ConnectionStateChanged;
            // Stops any GetGridData still running for this paused page.
            mController.CancelAllRequests();
        }
        #endregion FragmentStatePagerAdapter Methods

        #region Houses Methods
        private void Controller_ConnectionStateChanged (object sender, StateChangedEventArgs e)
        {
            // The setter compares with the current state and repaints the title on change.
            ConnectionState = e.NewState.Name;
        }

        /// <summary>
        /// Does nothing before the view exists or outside landscape, when mGrid is null.
        /// </summary>
        public void SetPageScrollPosition(Int32 x, Int32 y)
        {
            if (mGrid != null)
            {
                mGrid.ScrollMainScrollViewTo(x, y);
            }
        }

        public void SetFirstVisibleRowPosition(Int32 position, Int32 topOffset)
        {
            if (mGrid != null)
            {
                mGrid.SetFirstVisiblePosition(position, topOffset);
            }
        }
        #endregion Houses Methods

        #region View Page Touch Events
        /// <summary>
        /// Stored so the next UpdateUiGridData restores this position, then passed on to the
        /// adapter.
        /// </summary>
        private void HandleOnGridScrollTo (GridHorizontalScrollView source, int x, int y)
        {
            mGridScrollX = x;
            mGridScrollY = y;

            OnGridScrollTo?.Invoke(source, x, y);
        }
        #endregion View Page Touch Events

        #region Handle Result
        /// <summary>
        /// Ok stores the data, shows the grid, refreshes title and rows, then notifies the adapter;
        /// Error shows an alert with the error message; other states are ignored.
        /// </summary>
        void HandleResult (MilezoEventArgs<GridDataSet> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    {
                        mDataSet = e.Data;
                        UpdateUiIsLoaded();

                        UpdateUiTitle();
                        UpdateUiGridData();

                        OnDataUpdated?.Invoke(this, mPosition, mDataSet);
                        break;
                    }
                case global::MOB.Common.Data.ResultState.Error:
                    {
                        CreateAndShowAlert (MILEZO.MOB.Core.Resources.Strings.App_Error_Title, 
                                            e.ErrData.Message,
                                            MILEZO.MOB.Core.Resources.Strings.App_OK,        null, 
                                            null,                                 null,
                                            null,                                 null,
                                            null);

                        break;
                    }
            }
        }

        /// <summary>
        /// Recorded for reapplying on the next data bind, then forwarded.
        /// </summary>
        private void HandleOnFirstVisibleRowChanged (object sender, FirstVisibleRowEventArgs e)
        {
            mGridFirstVisibleRowPosition = e.FirstVisibleRowPosition;
            mGridFirstVisibleTopOffset   = e.FirstVisibleRowTopOffset;

            OnFirstVisibleRowChanged?.Invoke(sender, e);
        }
        #endregion Handle Result

        #region Event Handlers
        void HandleOnHitScrollEdge(Boolean isHitScrollLeftEdge, Boolean isHitScrollRightEdge)
        {
            OnHitScrollEdge?.Invoke(isHitScrollLeftEdge, isHitScrollRightEdge);
        }

        /// <summary>
        /// Opens the first Activity entry offered by any UI plugin, passing the row's Tag as
        /// "locationId"; rows without a Tag or cells, or whose first cell's Label2 is "-", do
        /// nothing.
        /// </summary>
        void HandleOnItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            var result   = mGrid.Adapter.GetItem(e.Position);
            var obj      = MILEZO.MOB.UI.Helper.JavaTypeConverter.ToNetObject<GridRowData>(result);

            if (obj.Tag != null && obj.Cells.Count > 0)
            {
                var cell = obj.Cells.ElementAt(0);

                if (cell.Value.Label2 != "-")
                {
                    var locationId = obj.Tag.ToString();

                    var host = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<PluginHost>();
                    // Entry choice depends on plugin enumeration order: FirstOrDefault takes the
                    // first Activity entry found across all UI plugins.
                    var uiPlugins = host.Plugins.Where(p => p.Value is MILEZO.MOB.UI.Plugins.IUIPlugin)
                                                .Select(p => (IUIPlugin)p.Value);

                    var entries = uiPlugins.SelectMany(p => p.GetEntries()).Where(tEntry => tEntry.Type == PluginEntryType.Activity);

                    var entry = entries.FirstOrDefault();
                    if (entry != null)
                    {
                        var bundle = new global::Android.OS.Bundle();
                        bundle.PutString("locationId", locationId);
                        // InvokeAsync's task is handed to Forget rather than awaited.
                        entry.InvokeAsync(Context, bundle).Forget();
                    }
                }
            }
        }
        #endregion Event Handlers
    }
}
