/*
 * Shows a production's daily-input graph in an abstract fragment whose subclass supplies the
 * controller through GetController. OnCreate gets the controller, restores the ProductionData from
 * saved state or from the bundle built by CreateArgument, and initializes the controller;
 * OnDestroy uninitializes it. OnResume subscribes to plot, button and controller events, applies
 * the current connection state and awaits the controller's data load, and OnPause removes the same
 * handlers. Assigning Data, IsLoading or ConnectionState redraws the matching part of the screen
 * on the UI thread, whether the value comes from that load or from later controller events.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using MILEZO.MOB.UI.Widget;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Xamarin.Android;
using OxyPlot.Axes;
using Android.Graphics.Drawables;
using Android.Graphics;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Productions;
using MILEZO.Shared.Core;
using MOB.Common.Data;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    abstract public class DailyInputLandscapeFragment : MILEZO.MOB.UI.BaseFragment
    {
        /// <summary>
        /// Set in OnCreate, which runs before OnCreateView reads the title from it.
        /// </summary>
        protected BaseDailyInputLandscapeController mController;

        private PlotView mPlotView;
        private PlotModel mPlotModel;

        /// <summary>
        /// Overlay that marks the point hit on the plot; the tracker handlers set and clear its hit
        /// result.
        /// </summary>
        private PlotTracker mPlotTracker;

        /// <summary>
        /// Info layout whose background colour reflects the connection state.
        /// </summary>
        private LinearLayout mLinearLayout;

        private ImageButton mResetZoomBtn;

        private ImageView mCloseImgBtn;
        private MILEZOProgressBar mProgressBar;
        private MILEZO.MOB.UI.Widget.TextView mTitleTextView;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;

                    UpdateUiIsLoading();
                }
            }
        }

        private GraphData mData;
        public GraphData Data
        {
            get { return mData; }
            set
            {
                // Any different reference rebuilds the whole plot rather than updating series in
                // place.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiGraph();
                }
            }
        }

        private ConnectionStateType mConnectionState;
        protected ConnectionStateType ConnectionState
        {
            get { return mConnectionState; }
            set
            {
                if (mConnectionState != value)
                {
                    mConnectionState = value;
                    UpdateUiConnectionState(mConnectionState);
                }
            }
        }

        private ProductionData mProdData;
        protected ProductionData ProdData
        {
            get { return mProdData; }
            set
            {
                // Unlike the other setters this one touches no view. The value is only passed to
                // GetData and written in OnSaveInstanceState.
                if (mProdData != value)
                {
                    mProdData = value;
                }
            }
        }
        #region Abstract functions
        public abstract BaseDailyInputLandscapeController GetController();
        #endregion

        #region UI functions
        /// <summary>
        /// Shows or hides the loading progress bar according to IsLoading value
        /// </summary>
        private void UpdateUiIsLoading()
        {
            // RunOnUiThread lets the setter run on any thread. The IsResumed check skips the view
            // change while the fragment is not resumed.
            this.RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Updates the graph according to Data.
        /// </summary>
        private void UpdateUiGraph()
        {
            // A new empty model is built and attached before series are added, so the previous
            // series are discarded. InvalidatePlot(true) makes the view redraw from the updated
            // data.
            RunOnUiThread(() =>
            {
                mPlotModel = PlotModelHelper.GetEmptyModel(this.Context);

                mPlotView.Model = mPlotModel;


                PlotModelHelper.AddSeriesToPlot(mPlotModel, Data, this.Context);

                mPlotView.InvalidatePlot(true);
            });
        }
        /// <summary>
        /// Updates the background color according to the connection state of the data provider.
        /// </summary>
        /// <param name="state">the connection state of the data provider.</param>
        protected void UpdateUiConnectionState(ConnectionStateType state)
        {
            this.RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // The offline, connecting, pre-loading and disconnecting states share one
                    // colour resource; every other state uses the second one.
                    switch (state)
                    {
                        case ConnectionStateType.ConnectedOffline:
                        case ConnectionStateType.Connecting:
                        case ConnectionStateType.PreDataLoadingIdle:
                        case ConnectionStateType.Disconnecting:
                            mLinearLayout.SetBackgroundColor(new Color(ContextCompat.GetColor(this.Context, Resource.Color.color007)));
                            break;
                        default:
                            mLinearLayout.SetBackgroundColor(new Color(ContextCompat.GetColor(this.Context, Resource.Color.color6)));
                            break;
                    }
                }
            });
        }

        #endregion
        #region Fragment lifecycle and navigation


        public static Bundle CreateArgument(ProductionData prodData)
        {
            var extra = new Bundle();
            // nameof(mProdData) yields the key "mProdData". OnSaveInstanceState writes under the
            // same key, so OnCreate reads either bundle the same way.
            extra.PutString(nameof(mProdData), prodData.Serialize());
            return extra;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString(nameof(mProdData), ProdData.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = GetController();

            // Saved state takes precedence, so after recreation the fragment uses the data it last
            // saved instead of its creation arguments.
            if (savedInstanceState != null)
            {
                mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
            }
            else
            {
                mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();
            }

            // Initialize runs only after ProdData is restored; OnDestroy pairs it with
            // Uninitialize.
            mController.Initialize();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            mController.Uninitialize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(MILEZO.MOB.Plugins.Productions.UI.Resource.Layout.fragment_production_dailyinput_graph, null);

            mLinearLayout = view.FindViewById<LinearLayout>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_infolyt);

            mTitleTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_title);
            mTitleTextView.Text = mController.GetTitle();

            mProgressBar = view.FindViewById<MILEZOProgressBar>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_progressbar);

            mResetZoomBtn = view.FindViewById<ImageButton>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_resetzoombutton);

            mPlotTracker = view.FindViewById<PlotTracker>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_plottracker);

            mCloseImgBtn = view.FindViewById<ImageView>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_crossbutton);

            mPlotView = view.FindViewById<PlotView>(MILEZO.MOB.Plugins.Productions.UI.Resource.Id.production_dailyinput_plotview);
            mPlotView.Controller = new MILEZOPlotController();
            return view;
        }
        /// <summary>
        /// Because this is async void, the code after the await runs whenever the controller's task
        /// completes, which may be after OnPause. Exceptions from GetData are not returned to any
        /// caller.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mPlotView.OnShowTracker += HandleOnShowTracker;
            mPlotView.OnHideTracker += HandleOnHideTracker;
            mPlotView.OnZoomed += HandleOnZoom;

            mResetZoomBtn.Click += HandleOnZoomButtonClicked;
            mCloseImgBtn.Click += HandleOnCloseButtonClicked;

            mController.DataUpdated += HandleOnDataUpdated;
            mController.ConnectionStateChanged += Controller_ConnectionStateChanged;

            // The explicit update is needed because the setter does nothing when the state equals
            // the stored one, as on a resume with no change since the last one.
            ConnectionState = mController.ConnectionState;
            UpdateUiConnectionState(ConnectionState);

            // The progress bar stays up during the awaited load. HandleGetData turns the result
            // into Data or an error alert before the bar is hidden.
            IsLoading = true;
            var res = await mController.GetData(ProdData);
            HandleGetData(res);
            IsLoading = false;
        }

        public override void OnPause()
        {
            base.OnPause();

            // Removes exactly the handlers OnResume added. Each resume therefore leaves one
            // subscription per event, and a paused fragment receives no controller updates.
            mPlotView.OnShowTracker -= HandleOnShowTracker;
            mPlotView.OnHideTracker -= HandleOnHideTracker;
            mPlotView.OnZoomed -= HandleOnZoom;

            mResetZoomBtn.Click -= HandleOnZoomButtonClicked;
            mCloseImgBtn.Click -= HandleOnCloseButtonClicked;

            mController.DataUpdated -= HandleOnDataUpdated;
            mController.ConnectionStateChanged -= Controller_ConnectionStateChanged;
        }
        #endregion
        #region PlotView Delegate functions
        private void HandleOnShowTracker(object sender, TrackerHitResult tracker)
        {
            // Hands over the plot area of the sender's model so the overlay can place the hit
            // result inside the plot.
            mPlotTracker.PlotArea = ((PlotView)sender).Model.PlotArea;
            mPlotTracker.TrackerHitResult = tracker;
        }
        private void HandleOnHideTracker()
        {
            HideTracker();
        }

        private void HideTracker()
        {
            mPlotTracker.TrackerHitResult = null;
        }

        private void HandleOnZoom(bool isZoomed)
        {
            ShowResetZoomButton(isZoomed);
        }

        #endregion
        #region Click listeners
        private void HandleOnZoomButtonClicked(object sender, EventArgs e)
        {
            // Resets the axes and redraws, and hides the button in the same step.
            mPlotView.ResetZoom();
            mPlotView.InvalidatePlot(true);
            ShowResetZoomButton(false);
        }
        private void HandleOnCloseButtonClicked(object sender, EventArgs e)
        {
            // A nested fragment closes its parent's activity; a top-level one closes its own.
            if (ParentFragment != null)
            {
                ParentFragment.Activity.Finish();
            }
            else
            {
                Activity.Finish();
            }
        }

        #endregion
        #region Data provider listeners
        private void HandleOnDataUpdated(MilezoEventArgs<GraphData> args)
        {
            // Controller pushes after the first load go through the Data setter and rebuild the
            // graph.
            Data = args.Data;
        }

        private void Controller_ConnectionStateChanged(object sender, MILEZO.MOB.Core.Connection.StateChangedEventArgs e)
        {
            // Keeps only the new state's Name, the ConnectionStateType value that the setter
            // compares.
            ConnectionState = e.NewState.Name;
        }

        #endregion

        protected void HandleGetData(MilezoEventArgs<GraphData> e)
        {
            // Success replaces the graph, Error shows an alert with the error's message, and any
            // other state leaves the screen as it is.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default: break;
            }
        }

        private void ShowResetZoomButton(bool showButton)
        {
            // Gone rather than invisible, so the hidden button takes no layout space.
            mResetZoomBtn.Visibility = showButton ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
