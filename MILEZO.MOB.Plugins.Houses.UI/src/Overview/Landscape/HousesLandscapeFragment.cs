/*
 * Shows house grid data in landscape as pages of a view pager, and keeps the selected page, the
 * grid scroll offsets and the first visible row in fields so they survive recreation and carry
 * over from page to page. NewInstance packs the starting values into the arguments, OnCreate reads
 * them (or the saved state) and builds the adapter, and OnCreateView binds the adapter to the
 * pager. OnResume hooks the adapter and pager events, then awaits the controller's data and passes
 * it to HandleOnData, which reloads the adapter and chooses the page. Position events are recorded
 * and forwarded to the host through IHousesLandscapeListener. IsShowRotateImage drives a
 * rotate-hint snackbar, and OnPause dismisses it, unhooks the events and cancels pending requests.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.Design.Widget;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.GridView;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Graphics;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using System.ComponentModel;
using MILEZO.MOB.UI.Widget;
using Android.Content;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Landscape
{
	public class HousesLandscapeFragment : BaseFragment
	{
		MILEZOProgressBar mProgressBar;
        Snackbar mSnackbar;
		HousesLandscapeViewPager mViewPager;
        HousesLandscapePagerAdapter mAdaptor;
		HousesController mController;

        IHousesLandscapeListener mListener;
		/// <summary>
		/// A value of -1 makes HandleOnData open the page given by the loaded data's CurrentIndex
		/// instead of this one.
		/// </summary>
		int mSelectedPage;
		/// <summary>
		/// The last grid scroll and first visible row that the adapter reported; they are pushed to
		/// each newly selected page and saved with the instance state.
		/// </summary>
		int mGridScrollX;
		int mGridScrollY;
		int mGridFirstVisibleRowPosition;
		int mGridFirstVisibleTopOffset;

		public DateTime StartDate {
			get;
			set;
		}
		public Dictionary<int, GridDataSet> Datas {
			get;
			set;
		}
		public int Count {
			get;
			set;
		}

		bool mIsLoading;
		/// <summary>
		/// The setter refreshes the progress bar only when the value really changes, so repeated
		/// assignments cost nothing.
		/// </summary>
		public bool IsLoading {
			get {
				return mIsLoading;
			}
			set {
				if (mIsLoading != value) {
					mIsLoading = value;
					UpdateUiLoading ();
				}
			}
		}

		bool mIsShowRotateImage;
		/// <summary>
		/// A change both updates the snackbar and tells the host, so the host can pass the current
		/// flag to a new instance through NewInstance.
		/// </summary>
		public bool IsShowRotateImage {
			get {
				return mIsShowRotateImage;
			}
			set {
				if (mIsShowRotateImage != value) {
					mIsShowRotateImage = value;
					UpdateUiRotateImage ();
                    if (mListener != null)
                    {
                        mListener.ShowRotateImageChanged(mIsShowRotateImage);
                    }
				}
			}
		}

        #region Update UI
        void UpdateUiLoading()
		{
			// The update goes through RunOnUiThread and is skipped unless the fragment is resumed;
			// OnResume calls it again so a change made earlier still shows.
			RunOnUiThread (() => {
				if (IsResumed) {
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}
		void UpdateUiRotateImage()
		{
			RunOnUiThread (() => {
				if (IsResumed) {
					if (IsShowRotateImage) {
                        // If UIHelper.FindSuitableParent returns null for the view, the hint is
                        // not shown, but the flag stays true.
                        if (UIHelper.FindSuitableParent(View) != null)
                        {
                            // The snackbar is built once and reused; Show runs every time the flag
                            // turns true while resumed.
                            if (mSnackbar == null)
                            {
                                string rotateMsg = Core.Resources.HousesStrings.Houses_Rotate;
                                // 3000 is passed as the duration, so the hint hides itself after
                                // three seconds and the callback then clears the flag.
                                mSnackbar = Snackbar.Make(View, rotateMsg, 3000);
                                mSnackbar.View.SetBackgroundResource(Resource.Color.color15);
                                mSnackbar.AddCallback(new SnackbarCallback(this));
                                Android.Widget.TextView textView = (Android.Widget.TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
                                if (textView != null)
                                {
                                    // Converts 16 dp to pixels for the current screen density; it
                                    // is used as the gap between the rotate icon and the text.
                                    float padBottom = TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Resources.DisplayMetrics);
                                    Drawable drawable = ContextCompat.GetDrawable(Context, Resource.Drawable.ico_misc_screen_rotate);

                                    // Tapping the message clears the flag, which dismisses the
                                    // snackbar through the setter.
                                    textView.Click += TextView_Click;
                                    textView.Gravity = GravityFlags.CenterVertical;
                                    textView.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.color10)));
                                    textView.SetCompoundDrawablesWithIntrinsicBounds(drawable.GetTintDrawable(Context, Resource.Color.color022), null, null, null);
                                    textView.CompoundDrawablePadding = (int)padBottom;
                                }
                            }
                            mSnackbar.Show();
                        }
					} else {
						// Dropping the reference after Dismiss means the next true value builds a
						// new snackbar.
						if (mSnackbar != null) {
							mSnackbar.Dismiss();
							mSnackbar = null;
						}
					}
				}
			});
		}

		/// <summary>
		/// Keeps the flag in step with the screen when the snackbar disappears on its own or is
		/// swiped away. When the dismissal came from clearing the flag, the field is already false,
		/// so this assignment changes nothing.
		/// </summary>
		class SnackbarCallback : Snackbar.Callback
		{
			HousesLandscapeFragment mContext;
			public SnackbarCallback(HousesLandscapeFragment context)
			{
				mContext = context;
			}
			public override void OnDismissed (Snackbar snackbar, int evt)
			{
				base.OnDismissed (snackbar, evt);
				mContext.IsShowRotateImage = false;
			}

		}
        #endregion

        /// <summary>
        /// The start date is stored as ticks and the data dictionary as a serialized string,
        /// because the bundle holds only simple types. The keys match those read in OnCreate.
        /// </summary>
        public static HousesLandscapeFragment NewInstance(int selectedPage,
													 int gridPosX,
													 int gridPosY,
													 int gridFirstVisiblePos,
													 int gridFirstVisibleTopOffset,
													 DateTime startDate,
													 Dictionary<int, GridDataSet> datas,
													 int count,
													 bool isShowRotateImage)
		{
			HousesLandscapeFragment fragment = new HousesLandscapeFragment();
			Bundle args = new Bundle();
			args.PutInt("mSelectedPage", selectedPage);
			args.PutInt ("mGridScrollX", gridPosX);
			args.PutInt ("mGridScrollY", gridPosY);
			args.PutInt ("mGridFirstVisibleRowPosition", gridFirstVisiblePos);
			args.PutInt ("mGridFirstVisibleTopOffset", gridFirstVisibleTopOffset);

			args.PutLong ("mStartDate", startDate.Ticks);
			args.PutString ("mDatas", datas.Serialize());
			args.PutInt ("mCount", count);
			args.PutBoolean ("IsShowRotateImage", isShowRotateImage);
			fragment.Arguments = args;
			return fragment;
		}

        /// <summary>
        /// Uses the same keys as the arguments, so OnCreate reads either source the same way.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState (outState);

			outState.PutBoolean ("IsLoading", IsLoading);
			outState.PutBoolean ("IsShowRotateImage", IsShowRotateImage);
			outState.PutInt ("mSelectedPage", mSelectedPage);
			outState.PutInt ("mGridScrollX", mGridScrollX);
			outState.PutInt ("mGridScrollY", mGridScrollY);
			outState.PutInt ("mGridFirstVisibleRowPosition", mGridFirstVisibleRowPosition);
			outState.PutInt ("mGridFirstVisibleTopOffset", mGridFirstVisibleTopOffset);

			outState.PutLong ("mStartDate", StartDate.Ticks);
			outState.PutInt ("mCount", Count);
		}

		/// <summary>
		/// Saved state takes priority over the arguments. IsLoading is read only from saved state,
		/// so a new instance starts with it false. The adapter is created here rather than in
		/// OnCreateView, so it outlives the view and keeps its settings when the view is rebuilt.
		/// </summary>
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<HousesController>();

			if (savedInstanceState != null) 
			{
				IsLoading = savedInstanceState.GetBoolean ("IsLoading");
				IsShowRotateImage = savedInstanceState.GetBoolean ("IsShowRotateImage");
				mSelectedPage = savedInstanceState.GetInt ("mSelectedPage");
				mGridScrollX = savedInstanceState.GetInt ("mGridScrollX");
				mGridScrollY = savedInstanceState.GetInt ("mGridScrollY");
				mGridFirstVisibleRowPosition = savedInstanceState.GetInt ("mGridFirstVisibleRowPosition");
				mGridFirstVisibleTopOffset = savedInstanceState.GetInt ("mGridFirstVisibleTopOffset");

				// new DateTime(ticks) gives a DateTime whose Kind is Unspecified.
				StartDate = new DateTime (savedInstanceState.GetLong ("mStartDate"));
				Count = savedInstanceState.GetInt ("mCount");
			}
			else 
			{
				IsShowRotateImage = Arguments.GetBoolean ("IsShowRotateImage");
				mSelectedPage = Arguments.GetInt ("mSelectedPage");
				mGridScrollX = Arguments.GetInt ("mGridScrollX");
				mGridScrollY = Arguments.GetInt ("mGridScrollY");
				mGridFirstVisibleRowPosition = Arguments.GetInt ("mGridFirstVisibleRowPosition");
				mGridFirstVisibleTopOffset = Arguments.GetInt ("mGridFirstVisibleTopOffset");

				StartDate = new DateTime (Arguments.GetLong ("mStartDate"));
				Datas = Arguments.GetString ("mDatas").Deserialize<Dictionary<int, GridDataSet>>();
				Count = Arguments.GetInt ("mCount");
			}
									
			mAdaptor = new HousesLandscapePagerAdapter(this, mGridScrollX, mGridScrollY, mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset);
			mAdaptor.SetData (StartDate, Datas, Count);
		}

		public override void OnDestroy()
		{
			base.OnDestroy ();
		}

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // The listener is the host context only if it implements the interface; otherwise it
            // stays null and every call to it is null-checked.
            mListener = context as IHousesLandscapeListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Inflated with a null parent, so the root view is not attached to the container here.
			View view = inflater.Inflate(Resource.Layout.fragment_houses, null);
			mProgressBar = view.FindViewById<MILEZOProgressBar> (Resource.Id.houses_progressbar);
			mViewPager = view.FindViewById<HousesLandscapeViewPager> (Resource.Id.houses_viewpager);
			if (mViewPager != null) {
				mViewPager.Adapter = mAdaptor;
			}
			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView ();
		}

		/// <summary>
		/// Because this is async void, everything after the await runs after OnResume has returned.
		/// Each subscription here has a matching removal in OnPause, so a handler is attached once
		/// per resume.
		/// </summary>
		public async override void OnResume ()
		{
			base.OnResume ();

			mAdaptor.OnHitScrollEdge += mViewPager.HandleOnHitScrollEdge;
			mAdaptor.OnGridScrollTo += HandleOnGridScrollTo;
			mAdaptor.OnFirstVisibleRowChanged += HandleOnFirstVisibleRowChanged;
			mViewPager.AllowUpdate += mAdaptor.OnViewPagerAllowUpdate;
			mViewPager.ViewPageSelected += HandleOnViewPageSelected;

			// ui
			UpdateUiLoading ();
			UpdateUiRotateImage ();

            // data
			IsLoading = true;
            // OnPause cancels outstanding controller requests, so leaving the screen can end this
            // fetch early.
            var result = await mController.GetGridDataList();
            HandleOnData(result);
			IsLoading = false;
		}

		public override void OnPause ()
		{
			base.OnPause ();

			if (mSnackbar != null) {
				mSnackbar.Dismiss ();
				mSnackbar = null;
			}
			if (mAdaptor != null) {
				mAdaptor.OnHitScrollEdge -= mViewPager.HandleOnHitScrollEdge;
				mAdaptor.OnGridScrollTo -= HandleOnGridScrollTo;
				mAdaptor.OnFirstVisibleRowChanged -= HandleOnFirstVisibleRowChanged;
				mViewPager.AllowUpdate -= mAdaptor.OnViewPagerAllowUpdate;
				mViewPager.ViewPageSelected -= HandleOnViewPageSelected;
			}

			mController.CancelAllRequests ();
		}

		/// <summary>
		/// On success, Datas and the adapter get the new data, and the adapter is assigned to the
		/// pager again so its pages are rebuilt. A timeout is ignored, and an error shows an alert
		/// with the error message.
		/// </summary>
		void HandleOnData(MilezoEventArgs<HousesLandscapeDataList> e)
		{
			RunOnUiThread (() => {
				switch (e.State) {
					case global::MOB.Common.Data.ResultState.Success:
						Datas = e.Data.Datas;
						mAdaptor.SetData (e.Data.StartDate, e.Data.Datas, e.Data.Count);
						mViewPager.Adapter = mAdaptor;
						// For example, a fresh instance with selectedPage -1 and data with
						// CurrentIndex 3 opens page 3; if the user then swipes to page 5, the next
						// load opens page 5.
						if (mSelectedPage == -1) {
							mViewPager.SetCurrentItem (e.Data.CurrentIndex, false);
						}
						else {
							mViewPager.SetCurrentItem (mSelectedPage, false);
						}
						break;
					case global::MOB.Common.Data.ResultState.Timeout:
						break;
					case global::MOB.Common.Data.ResultState.Error:
						CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null);
						break;
				}
			});
		}
        
        /// <summary>
        /// The scroll offsets and first visible row recorded from the page the user left are
        /// applied to the newly selected page, so the grid stays at the same place. For example,
        /// leaving page 2 scrolled to (120, 40) opens page 3 at (120, 40).
        /// </summary>
        void HandleOnViewPageSelected(object sender, int position)
        {
            mSelectedPage = position;
            mListener?.PageSelected(position);
            if (mAdaptor != null)
            {
				mAdaptor.OnViewPagerSelected (sender, position);

				HousesLandscapePageFragment pageFragment = mAdaptor.GetItem (position) as HousesLandscapePageFragment;
				pageFragment.SetPageScrollPosition (mGridScrollX, mGridScrollY);
				pageFragment.SetFirstVisibleRowPosition (mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset);
            }
		}
		/// <summary>
		/// Only stores the offsets and reports them; a page uses them when it is next selected.
		/// </summary>
		void HandleOnGridScrollTo(GridHorizontalScrollView source, int x, int y)
		{
			mGridScrollX = x;
			mGridScrollY = y;
            mListener?.GridScrollTo(x, y);
		}
        /// <summary>
        /// Stores the row position and its top offset together, so a page can be restored exactly
        /// when it is next selected.
        /// </summary>
        void HandleOnFirstVisibleRowChanged(object sender, FirstVisibleRowEventArgs arg)
        {
			mGridFirstVisibleRowPosition = arg.FirstVisibleRowPosition;
			mGridFirstVisibleTopOffset = arg.FirstVisibleRowTopOffset;
            mListener?.FirstVisibleRowChanged(mGridFirstVisibleRowPosition, mGridFirstVisibleTopOffset);
        }

		void TextView_Click (object sender, EventArgs e)
		{
			IsShowRotateImage = false;
		}

        /// <summary>
        /// The host implements this interface to track the pager's state so it can create a new
        /// instance with the same values.
        /// </summary>
        internal interface IHousesLandscapeListener
        {
            void PageSelected(int pageNumber);
			void GridScrollTo(int x, int y);
            void FirstVisibleRowChanged(int firstVisibleRowPosition, int firstVisibleRowTopOffset);
            void ShowRotateImageChanged(bool isShowRotateImage);
        }
	}
}
