/*
 * Drives the productions overview screen: a sliding panel with a list of locations on top of a
 * horizontal row of day cards for the selected location's batch. OnResume loads the location list
 * through the controller, then the selected location's overview data, then any day card still
 * missing, and only then pushes the results to the views. Each result passes through a HandleGet*
 * method that stores it in the shared fields (mLocations, mSelectedLocationId, mData) or shows an
 * error alert. The Update* methods then copy those fields into the views on the UI thread.
 * Scrolling the cards, the batch-day buttons, the card taps and the two side menus all read the
 * same mData and mProductionCardIndex.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs;
using MILEZO.MOB.Plugins.Productions.UI.Logs;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Widget;
using Com.Sothree.Slidinguppanel;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    /// <summary>
    /// Keeps the selected location, the card index and the one-shot check flags across recreation
    /// through OnSaveInstanceState and OnCreate.
    /// </summary>
    public class ProductionsOverviewFragment : SlideOutFragment
    {
        /// <summary>
        /// Holds the same key string as BUNDLE_PANEL_SELECTED_LOCATION_ID. The id that NewInstance
        /// writes into Arguments is therefore found when OnCreate reads Arguments with the other
        /// constant.
        /// </summary>
        const string BUNDLE_LOCATION_ID = "mSelectedLocationId";
        const string BUNDLE_PANEL_SCREEN_WIDTH = "mScreenWidth";
        const string BUNDLE_PANEL_CARD_WIDTH = "mCardWidth";
        const string BUNDLE_PANEL_SPACING = "mSpacing";
        const string BUNDLE_PANEL_PRODUCTION_CARD_INDEX = "mProductionCardIndex";
        const string BUNDLE_PANEL_IS_FIRST_LOAD = "mIsFirstLoad";
        const string BUNDLE_PANEL_IS_NEED_CHECK_MOVE_IN = "mIsNeedCheckMoveIn";
        const string BUNDLE_PANEL_IS_NEED_CHECK_MOVE_OUT = "mIsNeedCheckMoveOut";
        const string BUNDLE_PANEL_SELECTED_LOCATION_ID = "mSelectedLocationId";
        /// <summary>
        /// Card spacing in dp. OnCreate converts it to pixels for the current display.
        /// </summary>
        const float RECYCLERVIEW_SPACING_SIZE = 16f;

        LeftNavigationMenu mLeftMenuView;
        ProductionsOverviewRightMenu mRightMenuView;
        RelativeLayout mLytEmptyLocation;
        MilezoButton mBtnEmptyLocation;
        SlidingUpPanelLayout mSlidingPanel;
        RecyclerView mRvLocation;
        MILEZO.MOB.UI.Widget.TextView mlblLocationInfo;
        MILEZO.MOB.UI.Widget.TextView mlblLightInfo;
        ImageView mImageDragUp;
        ImageView mImageDragDown;
        MILEZOProgressBar mProgressBar;
        MILEZO.MOB.UI.Widget.RecyclerViewEx mRvCard;
        RecyclerViewScrollListener mRvCardScrollListener;
        FloatingActionButton mFabPrevBatchDay;
        FloatingActionButton mFabNextBatchDay;

        PluginHost mPluginHost;
        ProductionsOverviewController mController;
        ProductionsOverviewLocationAdapter mLocationAdapter;
        ProductionsOverviewCardAdapter mCardAdapter;
        ProductionsOverviewData mData;
        List<ProductionsOverviewLocationModel> mLocations;
        /// <summary>
        /// Set by HandleGetLocations and HandleOnItemRowClicked. It is empty when there are no
        /// locations, or when a restored id is no longer in the list.
        /// </summary>
        String mSelectedLocationId;
        /// <summary>
        /// True until the first successful resume with locations, so the card row opens on today
        /// only once. Later resumes keep the card index the user left.
        /// </summary>
        bool mIsFirstLoad = true;
        /// <summary>
        /// Cleared by VerifyBatch once the move-in screen has been shown, and set again whenever
        /// another location is picked.
        /// </summary>
        bool mIsNeedCheckMoveIn = true;
        bool mIsNeedCheckMoveOut = true;

        /// <summary>
        /// Zero-based index of the shown card. The batch day for a card is
        /// mData.ProdData.RootBatchDay plus this index.
        /// </summary>
        int mProductionCardIndex;
        int mScreenWidth;
        int mCardWidth;
        int mSpacing;

        bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change touches the views, so setting the same value again does
                // nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        void UpdateUiLoading()
        {
            // Callers run after awaits, when the fragment may already be paused. Posting to the UI
            // thread and checking IsResumed keeps the views from being touched out of sequence.
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    if (mRvLocation != null)
                        mRvLocation.Enabled = !IsLoading;
                    if (mProgressBar != null)
                        mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateLocationAdaptor()
        {
            RunOnUiThread(() => {
                if (IsResumed && mLocations != null)
                {
                    // Assigns the list only when it is a different reference, so the adapter is
                    // not reset when nothing was reloaded.
                    if (mLocationAdapter.Datas != mLocations)
                        mLocationAdapter.Datas = mLocations;

                    if (!string.IsNullOrEmpty(mSelectedLocationId))
                    {
                        // FindIndex gives -1 when the id is not in the list, and that value goes
                        // straight to SetSelectedLocation.
                        int index = mLocations.FindIndex(p => p.ProdData.LocationId == mSelectedLocationId);
                        mLocationAdapter.SetSelectedLocation(index);
                    }
                }
            });
        }
        void UpdateLocationName()
        {
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    // An empty label is shown when there is no list, no selection, or no matching
                    // location.
                    var locationInfo = string.Empty;
                    if (mLocations != null && !string.IsNullOrEmpty(mSelectedLocationId))
                    {
                        var location = mLocations.Find(p => p.ProdData.LocationId == mSelectedLocationId);
                        if (location != null)
                            locationInfo = location.Info;
                    }
                    mlblLocationInfo.Text = locationInfo;
                }
            });
        }
        void UpdateLightInformation()
        {
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    // With no data, the light label keeps whatever visibility and text it last
                    // had.
                    if (mData != null)
                    {
                        if (mData.SupportedLightProgram)
                        {
                            mlblLightInfo.Visibility = ViewStates.Visible;
                            mlblLightInfo.Text = mData.LightInfo;
                        }
                        else
                        {
                            mlblLightInfo.Visibility = ViewStates.Gone;
                        }
                    }
                }
            });
        }
        void UpdateCardAdapter()
        {
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    if (mData != null)
                    {
                        // Re-scrolls after the data refresh so the row returns to
                        // mProductionCardIndex. That also updates the buttons and loads the
                        // neighbouring days, through ScrollToCardView.
                        mCardAdapter.Data = mData;
                        mCardAdapter.NotifyDataSetChanged();
                        ScrollToCardView(mProductionCardIndex);
                    }
                }
            });
        }
        void UpdateUiRightMenu()
        {
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    if (mRightMenuView != null && mData != null)
                    {
                        // Rebuilds the right menu from the current production, because the groups
                        // depend on which location is selected.
                        mRightMenuView.MenuGroups = mController.GetMenuGroupDatas(mData.ProdData);
                        mRightMenuView.ResetRightMenu();
                    }
                }
            });
        }
        void UpdateUiDragImage()
        {
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    if (mSlidingPanel != null && mImageDragUp != null && mImageDragDown != null)
                    {
                        var state = mSlidingPanel.GetPanelState();
                        // Only the fully collapsed and fully expanded states switch the arrows.
                        // Any other panel state leaves them as they were.
                        if (state == SlidingUpPanelLayout.PanelState.Collapsed)
                        {
                            mImageDragUp.Visibility = ViewStates.Gone;
                            mImageDragDown.Visibility = ViewStates.Visible;
                        }
                        else if (state == SlidingUpPanelLayout.PanelState.Expanded)
                        {
                            mImageDragUp.Visibility = ViewStates.Visible;
                            mImageDragDown.Visibility = ViewStates.Gone;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Passes the starting location id in Arguments. OnCreate reads it only when there is no
        /// saved state.
        /// </summary>
        public static ProductionsOverviewFragment NewInstance(string locationId)
        {
            var fragment = new ProductionsOverviewFragment();
            var bundle = new Bundle();
            bundle.PutString(BUNDLE_LOCATION_ID, locationId);
            fragment.Arguments = bundle;
            return fragment;
        }

        #region Override Functions
        public override void OnSaveInstanceState(Bundle outState)
        {
            // Saves the pixel sizes as well, so a restore reuses them instead of measuring the
            // display again.
            base.OnSaveInstanceState(outState);
            outState.PutInt(BUNDLE_PANEL_SCREEN_WIDTH, mScreenWidth);
            outState.PutInt(BUNDLE_PANEL_CARD_WIDTH, mCardWidth);
            outState.PutInt(BUNDLE_PANEL_SPACING, mSpacing);
            outState.PutInt(BUNDLE_PANEL_PRODUCTION_CARD_INDEX, mProductionCardIndex);
            outState.PutBoolean(BUNDLE_PANEL_IS_FIRST_LOAD, mIsFirstLoad);
            outState.PutBoolean(BUNDLE_PANEL_IS_NEED_CHECK_MOVE_IN, mIsNeedCheckMoveIn);
            outState.PutBoolean(BUNDLE_PANEL_IS_NEED_CHECK_MOVE_OUT, mIsNeedCheckMoveOut);
            outState.PutString(BUNDLE_PANEL_SELECTED_LOCATION_ID, mSelectedLocationId);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<ProductionsOverviewController>();
            mPluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
            ActionBarTitle = mController.Title;

            // On recreation every value comes from the saved bundle. On a first creation the sizes
            // are measured and the location comes from Arguments.
            if (savedInstanceState != null)
            {
                mScreenWidth = savedInstanceState.GetInt(BUNDLE_PANEL_SCREEN_WIDTH);
                mCardWidth = savedInstanceState.GetInt(BUNDLE_PANEL_CARD_WIDTH);
                mSpacing = savedInstanceState.GetInt(BUNDLE_PANEL_SPACING);
                mProductionCardIndex = savedInstanceState.GetInt(BUNDLE_PANEL_PRODUCTION_CARD_INDEX);

                mIsFirstLoad = savedInstanceState.GetBoolean(BUNDLE_PANEL_IS_FIRST_LOAD);
                mIsNeedCheckMoveIn = savedInstanceState.GetBoolean(BUNDLE_PANEL_IS_NEED_CHECK_MOVE_IN);
                mIsNeedCheckMoveOut = savedInstanceState.GetBoolean(BUNDLE_PANEL_IS_NEED_CHECK_MOVE_OUT);
                mSelectedLocationId = savedInstanceState.GetString(BUNDLE_PANEL_SELECTED_LOCATION_ID);
            }
            else
            {
                var displayMetrics = new DisplayMetrics();
                Activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
                mScreenWidth = displayMetrics.WidthPixels;
                // Converts 16 dp to pixels. For example, at a density of 3 this gives mSpacing =
                // 48, and on a 1080 px wide screen mCardWidth = 1080 - 4 * 48 = 888.
                mSpacing = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, RECYCLERVIEW_SPACING_SIZE, displayMetrics);
                mCardWidth = mScreenWidth - 4 * mSpacing;

                mSelectedLocationId = Arguments.GetString(BUNDLE_PANEL_SELECTED_LOCATION_ID);
            }
        }

        /// <summary>
        /// Binds the views and builds both recycler views. Handlers are attached in OnResume rather
        /// than here.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_productionoverview, null);

            // No Location
            mLytEmptyLocation = view.FindViewById<RelativeLayout>(Resource.Id.productionoverview_layout_empty);
            var lblEmptyLocation = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.productionoverview_lbl_empty);
            if (lblEmptyLocation != null)
                lblEmptyLocation.Text = ProductionsStrings.ProductionOverview_NoLocationMessage;
            mBtnEmptyLocation = view.FindViewById<MilezoButton>(Resource.Id.productionoverview_btn_empty);
            if (mBtnEmptyLocation != null)
                mBtnEmptyLocation.Text = ProductionsStrings.ProductionOverview_AddLocationButton;

            // SlidingPanel
            mSlidingPanel = view.FindViewById<SlidingUpPanelLayout>(Resource.Id.productionoverview_slidingpanel_layout);
            
            // Location List
            mLocationAdapter = new ProductionsOverviewLocationAdapter();
            mRvLocation = view.FindViewById<RecyclerView>(Resource.Id.productionoverview_recyclerview_location);
            mRvLocation.SetAdapter(mLocationAdapter);
            mRvLocation.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRvLocation.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            mlblLocationInfo = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.productionoverview_lbl_locationinfo);
            mlblLightInfo = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.productionoverview_lbl_lightinfo);

            // Drag Switcher
            mImageDragUp = view.FindViewById<ImageView>(Resource.Id.productionoverview_dragupindicator);
            mImageDragDown = view.FindViewById<ImageView>(Resource.Id.productionoverview_dragdownindicator);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.productionoverview_progressbar);

            // Previous & Next Batch Day Floating Action Button
            mFabPrevBatchDay = view.FindViewById<FloatingActionButton>(Resource.Id.productionoverview_fab_prev);
            mFabNextBatchDay = view.FindViewById<FloatingActionButton>(Resource.Id.productionoverview_fab_next);

            // Card List
            mCardAdapter = new ProductionsOverviewCardAdapter(Activity, mCardWidth);
            mRvCard = view.FindViewById<RecyclerViewEx>(Resource.Id.productionoverview_recyclerview_card);
            mRvCard.SetAdapter(mCardAdapter);
            // A grid with one span laid out horizontally puts the cards in a single side-scrolling
            // row.
            mRvCard.SetLayoutManager(new GridLayoutManager(Activity, 1, GridLayoutManager.Horizontal, false));
            mRvCard.AddItemDecoration(new SpacingItemDecoration(mSpacing, mSpacing * 2, mSpacing, mSpacing * 2, 0));
            // The listener gets the pixel spacing and raises TileCardScrollToPosition, which
            // HandleOnTileCardScrollToPosition handles.
            mRvCardScrollListener = new RecyclerViewScrollListener(mSpacing);
            mRvCard.AddOnScrollListener(mRvCardScrollListener);

            return view;
        }

        /// <summary>
        /// Runs as async void, so later steps happen after each await returns. Every handler
        /// attached here is detached in OnPause.
        /// </summary>
        public async override void OnResume()
        {
            base.OnResume();

            if (Activity != null)
            {
                mLocationAdapter.ItemRowClicked += HandleOnItemRowClicked;
                mSlidingPanel.PanelCollapsed += HandleOnPanelCollapsed;
                mSlidingPanel.PanelExpanded += HandleOnPanelExpanded;
                mBtnEmptyLocation.Click += HandleOnBtnEmptyLocationClick;
                mRvCardScrollListener.TileCardScrollToPosition += HandleOnTileCardScrollToPosition;

                mFabPrevBatchDay.Click += HandleOnFabPrevBatchDayClick;
                mFabNextBatchDay.Click += HandleOnFabNextBatchDayClick;

                mCardAdapter.MoveInClicked += HandleOnMoveInClicked;
                mCardAdapter.NoteViewClicked += HandleOnNoteClicked;
                mCardAdapter.ReminderViewClicked += HandleOnReminderClicked;
                mCardAdapter.DailyInputClicked += HandleOnDailyInputClicked;

                // Applies the current loading and panel state at once, before the first await.
                UpdateUiLoading();
                UpdateUiDragImage();

                IsLoading = true;
                // HandleGetLocations also picks or clears mSelectedLocationId, so the location
                // lookups below depend on it running first.
                var currentLocationResult = await mController.GetLocationsData();
				HandleGetLocations(currentLocationResult);
                
                UpdateLocationAdaptor();
				UpdateLocationName();

                if (mLocations != null && mLocations.Count > 0)
                {
					mLytEmptyLocation.Visibility = ViewStates.Gone;
					mSlidingPanel.Visibility = ViewStates.Visible;

					// Uses the selection fixed by HandleGetLocations. When that selection is
					// empty, no overview data is requested.
					var selectedLocation = mLocations.FirstOrDefault(l => l.ProdData.LocationId == mSelectedLocationId);
					if (selectedLocation != null)
					{
						var currentDataResult = await mController.GetOverviewData(selectedLocation.ProdData);
						HandleGetData(currentDataResult);
					}

					// The first load always jumps to today's card. Later resumes keep the stored
					// index unless it falls outside the batch.
					if (mIsFirstLoad)
					{
						mIsFirstLoad = false;
						UpdateTodayProductionCardIndex();
					}
					else
					{
						if (mData != null)
						{
							// Example: with BatchDayCount 42, a stored index of 42 or -1 is reset
							// to today. An index of 41 is kept.
							if ((mProductionCardIndex + 1 > mData.BatchDayCount) || (mProductionCardIndex < 0))
							{
								UpdateTodayProductionCardIndex();
							}

							// Fetches the shown day if the cache lacks it, so the card the user
							// returns to is filled before the adapter is refreshed below.
							var batchDay = mData.ProdData.RootBatchDay + mProductionCardIndex;
							if ((batchDay <= mData.BatchDayCount) && (batchDay >= 0))
							{
								if (!mData.DayCards.ContainsKey(batchDay))
								{
									var currentDayDataResult = await mController.GetOverviewDayData(mData.ProdData, batchDay);
									HandleGetDayData(currentDayDataResult);
								}
							}
						}
					}

					// Runs after mData is loaded, because the move-in and move-out checks read it.
					VerifyBatch();
				}
				else
				{
					// No location, show empty screen
					mLytEmptyLocation.Visibility = ViewStates.Visible;
					mSlidingPanel.Visibility = ViewStates.Gone;
					// Hides the right menu when there is no location, since its groups come from a
					// production.
					HideRightMenu();
				}

                // Clears loading first, then pushes the loaded fields into the views.
                IsLoading = false;
                UpdateLightInformation();
                UpdateCardAdapter();
                UpdateUiRightMenu();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            mLocationAdapter.ItemRowClicked -= HandleOnItemRowClicked;
            mSlidingPanel.PanelCollapsed -= HandleOnPanelCollapsed;
            mSlidingPanel.PanelExpanded -= HandleOnPanelExpanded;
            mBtnEmptyLocation.Click -= HandleOnBtnEmptyLocationClick;
            mRvCardScrollListener.TileCardScrollToPosition -= HandleOnTileCardScrollToPosition;
            mFabPrevBatchDay.Click -= HandleOnFabPrevBatchDayClick;
            mFabNextBatchDay.Click -= HandleOnFabNextBatchDayClick;

            mCardAdapter.MoveInClicked -= HandleOnMoveInClicked;
            mCardAdapter.NoteViewClicked -= HandleOnNoteClicked;
            mCardAdapter.ReminderViewClicked -= HandleOnReminderClicked;
            mCardAdapter.DailyInputClicked -= HandleOnDailyInputClicked;

            // Cancels controller requests started while resumed.
            mController.CancelAllRequests();
        }

        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            // Builds the left navigation menu for the productions entry. OnLeftMenuDestroyView
            // releases it.
            var view = new LeftNavigationMenu(Context, inflater, PluginEntryType.Productions); 
            view.Initialize();
            mLeftMenuView = view;

            return view.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }

        public override View OnRightMenuCreateView(LayoutInflater inflater)
        {
            // The menu is given this fragment. Until data is loaded it starts with an empty group
            // list, and UpdateUiRightMenu fills it in later.
            var view = new ProductionsOverviewRightMenu(this, inflater);
            List<ProductionMenuGroupData> list = null;
            if (mData != null)
                list = mController.GetMenuGroupDatas(mData.ProdData);
            else
                list = new List<ProductionMenuGroupData>();

            view.MenuGroups = list;
            view.Initialize();
            mRightMenuView = view;

            return view.GetRightMenuView();
        }

        public override void OnRightMenuDestroyView()
        {
            if (mRightMenuView != null)
            {
                mRightMenuView.Uninitialize();
                mRightMenuView = null;
            }
        }

        #endregion

        #region Event Handling  
        /// <summary>
        /// The collapse and expand handlers only refresh the drag arrows.
        /// </summary>
        void HandleOnPanelCollapsed(object sender, SlidingUpPanelLayout.PanelCollapsedEventArgs e)
        {
            UpdateUiDragImage();
        }

        void HandleOnPanelExpanded(object sender, SlidingUpPanelLayout.PanelExpandedEventArgs e)
        {
            UpdateUiDragImage();
        }

        /// <summary>
        /// Collapses the panel first. Picking the location that is already selected does nothing
        /// else.
        /// </summary>
        async void HandleOnItemRowClicked(int position)
        {
            mSlidingPanel.SetPanelState(SlidingUpPanelLayout.PanelState.Collapsed);
            var locationId = mLocations[position].ProdData.LocationId;
            if (mSelectedLocationId != locationId)
            {
                IsLoading = true;
                // A newly picked location gets the move-in and move-out checks again in
                // VerifyBatch.
                mIsNeedCheckMoveIn = true;
                mIsNeedCheckMoveOut = true;
                mSelectedLocationId = locationId;
                // Cancels requests still running for the old location before loading the new one.
                mController.CancelAllRequests();

                var result = await mController.GetLocationData(mSelectedLocationId);
                // Replaces the tapped row with the fresh model, and then the overview data is
                // fetched for it.
                HandleGetLocation(position, result);
                var location = mLocations.FirstOrDefault(l => l.ProdData.LocationId == mSelectedLocationId);

                if (location != null)
                {
                    var currentDataResult = await mController.GetOverviewData(location.ProdData);
                    HandleGetData(currentDataResult);
                }

                // Always jumps to today's card for the new location, then refreshes every view and
                // runs the batch checks.
                UpdateTodayProductionCardIndex();
                UpdateLocationAdaptor();
                UpdateLocationName();
                UpdateLightInformation();
                UpdateCardAdapter();
                UpdateUiRightMenu();
                VerifyBatch();

                IsLoading = false;
            }
        }

        /// <summary>
        /// Handles the btn empty location click.
        /// Launch Farm Assignment Info Screen
        /// </summary>
        void HandleOnBtnEmptyLocationClick(object sender, EventArgs e)
        {
            // Nothing happens if no FarmAssignmentInfo entry is registered with the plugin host.
            var itemEntry = PluginEntryHelper.FindEntry(mPluginHost, PluginEntryType.FarmAssignmentInfo);
            if (itemEntry != null)
            {
                itemEntry.InvokeAsync(Context, null).Forget();
            }
        }

        /// <summary>
        /// Called by the scroll listener and by ScrollToCardView. It records the shown index,
        /// updates the two day buttons and loads the surrounding days.
        /// </summary>
        void HandleOnTileCardScrollToPosition(object sender, int position)
        {
            mProductionCardIndex = position;

            if (mData != null)
            {
                // Hides both buttons when today is not a card in this batch, for example when
                // CurrentDayIndex is -1 or 42 with BatchDayCount 42.
                if (mData.CurrentDayIndex < 0 || (mData.CurrentDayIndex + 1 > mData.BatchDayCount))
                {
                    mFabPrevBatchDay.Visibility = ViewStates.Gone;
                    mFabNextBatchDay.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Shows only the button that points toward today. With today at 5, showing
                    // card 3 gives Next, showing card 8 gives Prev, and card 5 hides both.
                    if (mData.CurrentDayIndex > position)
                    {
                        mFabPrevBatchDay.Visibility = ViewStates.Gone;
                        mFabNextBatchDay.Visibility = ViewStates.Visible;
                    }
                    else if (mData.CurrentDayIndex < position)
                    {
                        mFabPrevBatchDay.Visibility = ViewStates.Visible;
                        mFabNextBatchDay.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        mFabPrevBatchDay.Visibility = ViewStates.Gone;
                        mFabNextBatchDay.Visibility = ViewStates.Gone;
                    }
                }

                var batchDay = mData.ProdData.RootBatchDay + position;

                LoadDayData(position, batchDay);
            }
        }

        /// <summary>
        /// Both buttons do the same thing: they scroll back to today's card. The visibility rules
        /// above decide which one is offered.
        /// </summary>
        void HandleOnFabPrevBatchDayClick(object sender, EventArgs e)
        {
            HandleOnFabNextBatchDayClick(sender, e);
        }
        void HandleOnFabNextBatchDayClick(object sender, EventArgs e)
        {
            mProductionCardIndex = mData.CurrentDayIndex;
            ScrollToCardView(mProductionCardIndex);
        }

        public void HandleOnRightMenuClicked(ProductionMenuType type)
        {
            // Dispatches to the helper for this production type. When the factory returns null,
            // nothing happens.
            var helper = ProductionsOverviewUIFactory.Get(mData.ProdData.ProductionType);
            if (helper != null)
                helper.HandleMenuClicked(Context, type, mSelectedLocationId);
        }

        /// <summary>
        /// The card position is not used, because move-in applies to the whole selected location.
        /// </summary>
        void HandleOnMoveInClicked(object sender, int position)
        {
            var helper = ProductionsOverviewUIFactory.Get(mData.ProdData.ProductionType);
            if (helper != null)
                helper.HandleMenuClicked(Context, ProductionMenuType.MoveIn, mSelectedLocationId);
        }

        void HandleOnNoteClicked(object sender, int position)
        {
            // The note is opened for the batch day of the tapped card: RootBatchDay plus the card
            // position.
            var rootIndex = mData.ProdData.RootBatchDay;

			Intent intent = null;
			switch (mData.ProdData.ProductionType)
			{ 
				case ProductionType.ChickenBroiler:
					intent = new Intent(Context, typeof(DailyInputs.Notes.ChickenBroilerNoteActivity));
					break;

					case ProductionType.Turkey:
					intent = new Intent(Context, typeof(DailyInputs.Notes.TurkeyBroilerNoteActivity));
					break;

					case ProductionType.Ducks:
					intent = new Intent(Context, typeof(DailyInputs.Notes.DuckBroilerNoteActivity));
					break;

					case ProductionType.LayerCommercial:
					intent = new Intent(Context, typeof(DailyInputs.Notes.LayerCommercialNoteActivity));
					break;
			}

			intent.PutExtra(DailyInputs.Notes.BaseNoteActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
			intent.PutExtra(DailyInputs.Notes.BaseNoteActivity.BUNDLE_BATCH_DAY, rootIndex + position);
			Context.StartActivity(intent);

        }

        /// <summary>
        /// Opens reminders for the tapped card's batch day, with the location id sent separately.
        /// </summary>
        void HandleOnReminderClicked(object sender, int position)
        {
            var rootIndex = mData.ProdData.RootBatchDay;

			Intent intent = new Intent(Context, typeof(Reminder.ReminderActivity));
			intent.PutExtra(Reminder.ReminderActivity.BUNDLE_BATCH_DAY, rootIndex + position);
			intent.PutExtra(Reminder.ReminderActivity.BUNDLE_LOCATION_ID, mSelectedLocationId);
			Context.StartActivity(intent);

        }

        /// <summary>
        /// Uses mProductionCardIndex, not a position from the event, to pick the batch day. Every
        /// case sends the same three extras to a different activity.
        /// </summary>
        void HandleOnDailyInputClicked(object sender, RowClickedEvent e)
        {
            var rootIndex = mData.ProdData.RootBatchDay;
            var batchDay = rootIndex + mProductionCardIndex;

            switch (e.InputType)
            {
                case DailyInputType.DeadBird:
					Intent intent = new Intent(Context, typeof(DailyInputs.DeadBirds.DeadBirdActivity));
					intent.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intent.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intent.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intent);

                    break;
                case DailyInputType.Temperature:
					Intent intentTemperature = new Intent(Context, typeof(DailyInputs.Temperatures.TemperatureActivity));
					intentTemperature.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentTemperature.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentTemperature.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentTemperature);

                    break;
                case DailyInputType.Humidity:
					Intent intentHumidity = new Intent(Context, typeof(DailyInputs.Humidities.HumidityActivity));
					intentHumidity.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentHumidity.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentHumidity.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentHumidity);

                    break;
                case DailyInputType.Weight:
					Intent intentWeight = new Intent(Context, typeof(DailyInputs.Weights.WeightActivity));
					intentWeight.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentWeight.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentWeight.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentWeight);

                    break;
                case DailyInputType.WaterConsumption:
					Intent intentWater = new Intent(Context, typeof(DailyInputs.WaterConsumptions.WaterConsumptionActivity));
					intentWater.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentWater.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentWater.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentWater);

                    break;
                case DailyInputType.FeedConsumption:
					Intent intentFeed = new Intent(Context, typeof(DailyInputs.FeedConsumptions.FeedConsumptionActivity));
					intentFeed.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentFeed.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentFeed.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentFeed);

                    break;
                case DailyInputType.EggWeight:
					Intent intentEggWeight = new Intent(Context, typeof(DailyInputs.EggWeights.EggWeightActivity));
					intentEggWeight.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentEggWeight.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentEggWeight.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentEggWeight);

                    break;
                case DailyInputType.EggCount:
					Intent intentEggCount = new Intent(Context, typeof(DailyInputs.EggCounts.EggCountActivity));
					intentEggCount.PutExtra(DailyInputActivity.BUNDLE_DAILY_INPUT_TYPE, (int)e.InputType);
					intentEggCount.PutExtra(DailyInputActivity.BUNDLE_PRODUCTION_DATA, mData.ProdData.Serialize());
					intentEggCount.PutExtra(DailyInputActivity.BUNDLE_BATCH_DAY, batchDay);
					Context.StartActivity(intentEggCount);

                    break;
            }
        }
        #endregion

        /// <summary>
        /// Fetches the shown day and the days on each side of it that are not cached, and refreshes
        /// each card as its data arrives. Example with RootBatchDay 0 and BatchDayCount 10: batch
        /// day 9 gives indexMin 8 and indexMax 9, and batch day 0 gives indexMin 0 and indexMax 1.
        /// </summary>
        async void LoadDayData(int position, int batchDay)
        {
            var indexMax = Math.Min(batchDay + 1, mData.BatchDayCount + mData.ProdData.RootBatchDay - 1);
            // The outer Max keeps the lower bound from going below 0 at the start of the batch.
            var indexMin = Math.Max(Math.Min(batchDay - 1, mData.BatchDayCount + mData.ProdData.RootBatchDay - 1), 0);

            IsLoading = true;
            for (int i = indexMin; i <= indexMax; i++)
            {
                // Days already in DayCards are skipped, so scrolling back over loaded cards makes
                // no requests.
                if (!mData.DayCards.ContainsKey(i))
                {
                    var currentDayDataResult = await mController.GetOverviewDayData(mData.ProdData, i);
                    HandleGetDayData(currentDayDataResult);

                    // Maps the batch day back to its card by the same offset. Example: position 4
                    // and batch day 4 give i = 3 → item 3 and i = 5 → item 5.
                    mCardAdapter.NotifyItemChanged((position + (i - batchDay)));
                }
            }

            IsLoading = false;
        }

        /// <summary>
        /// Scrolls to the stored mProductionCardIndex, then runs the scroll handler with the given
        /// position so the buttons and day loading follow.
        /// </summary>
        void ScrollToCardView(int position)
        {
            // Centers the card. Since mCardWidth is mScreenWidth - 4 * mSpacing, x is 2 *
            // mSpacing; with a spacing of 48 the offset passed is 96 - 24 = 72.
            var x = (mScreenWidth - mCardWidth) / 2;
            var lm = mRvCard.GetLayoutManager() as GridLayoutManager;
            lm.ScrollToPositionWithOffset(mProductionCardIndex, x - mSpacing / 2);

            HandleOnTileCardScrollToPosition(null, position);
        }

        #region Error Handling
        void HandleGetLocation(int position, MilezoEventArgs<ProductionsOverviewLocationModel> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // The bound check keeps a reply from writing past a list that was replaced in
                    // the meantime.
                    if (position < mLocations.Count)
                        mLocations[position] = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleGetLocations(MilezoEventArgs<List<ProductionsOverviewLocationModel>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // A successful reply replaces the list and settles the selection. An error
                    // leaves both fields as they were.
                    mLocations = e.Data;
                    if (mLocations != null && mLocations.Count > 0)
                    {
                        if (string.IsNullOrEmpty(mSelectedLocationId))
                        {
                            // With no prior selection the first location is picked. A stored id
                            // missing from the new list is cleared, so no overview is loaded for
                            // it.
                            mSelectedLocationId = mLocations.FirstOrDefault().ProdData.LocationId;
                        }
                        else if (!mLocations.Any(l => l.ProdData.LocationId == mSelectedLocationId))
                        {
                            mSelectedLocationId = string.Empty;
                        }
                    }
                    else
                    {
                        mSelectedLocationId = string.Empty;
                    }

                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleGetData(MilezoEventArgs<ProductionsOverviewData> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // An error keeps the previous mData, so the views go on showing the last
                    // loaded production.
                    mData = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleGetDayData(MilezoEventArgs<ProductionsOverviewDayCardModel> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Keys by the day's BatchDay, the same key that the ContainsKey checks in
                    // OnResume and LoadDayData look up.
                    mData.DayCards[e.Data.BatchDay] = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Example: with CurrentDayIndex 45 and BatchDayCount 42 the index becomes 41, the last
        /// card. With no data the index is left unchanged.
        /// </summary>
        void UpdateTodayProductionCardIndex()
        {
            if (mData != null)
            {
                mProductionCardIndex = mData.CurrentDayIndex;
                
                // if today (current day index) is greater than the batch day count, set index to last card
                if (mProductionCardIndex + 1 > mData.BatchDayCount)
                    mProductionCardIndex = mData.BatchDayCount - 1;
            }
        }

        /// <summary>
        /// Each check runs at most once per location. A shown move-in returns early, so the
        /// move-out check waits for a later call.
        /// </summary>
        void VerifyBatch()
        {
            if (mData != null)
            {
                if (mIsNeedCheckMoveIn)
                {
                    // Compares the curve profile id with the string form of a default-constructed
                    // Guid, and opens the move-in screen on a match.
                    if (mData.ProdData.CurveProfileId == (new Guid().ToString()))
                    {
                        ShowMoveInScreen();
                        mIsNeedCheckMoveIn = false;
                        return;
                    }
                }

                if (mIsNeedCheckMoveOut)
                {
                    // Runs once today is past the last batch day. The flag is cleared even when
                    // the dialog is skipped for a production the controller reports as integrated.
                    if (mData.CurrentDayIndex + 1 > mData.BatchDayCount)
                    {
                        if ((!mController.IsBFNIntegrated(mData.ProdData)))
                        {
                            ShowMoveOutConfirmationDialog();
                        }
                        mIsNeedCheckMoveOut = false;
                    }
                }
            }
        }


        void ShowMoveOutConfirmationDialog()
        {
            // Only OK starts the move-out action, for the location that was selected when the
            // dialog was built. Cancel has no handler.
            EventHandler<DialogClickEventArgs> okOnClickHandler = (ss, ee) =>
            {
                var helper = ProductionsOverviewUIFactory.Get(mData.ProdData.ProductionType);
                if (helper != null)
                    helper.HandleMenuClicked(Context, ProductionMenuType.MoveOut, mSelectedLocationId);
            };

            CreateAndShowAlert(ProductionsStrings.ProductionExpired_Title,
                          ProductionsStrings.ProductionExpired_Message,
                          Strings.App_OK, okOnClickHandler,
                          Strings.App_Cancel, null);
        }


        void ShowMoveInScreen()
        {
            // Opens the log entry for the production's move-in, through the log helper for its
            // production type.
            var helper = ProductionsLogUIFactory.Get(mData.ProdData.ProductionType);
            if (helper != null)
                helper.HandleItemClicked(Context, mData.ProdData.RootActivityType, mData.ProdData.MoveInId);
        }
    }
}
