/*
 * Runs a three-step farm setup wizard (farm, house, silo) in a swipeable pager. It tracks which
 * steps are complete and lets the user move forward only as far as completion allows. The fields
 * hold the state; OnCreate restores them and OnSaveInstanceState writes them back. OnResume loads
 * the wizard data through the controller when none is present, builds the three pages and then
 * calls the UpdateUi methods in a fixed order, each of which runs its work on the UI thread and
 * does nothing unless the fragment is resumed. Edit, Done and home actions are forwarded to the
 * house or silo child page, found by its "WizardPage" tag, and Next on the last step submits the
 * data and closes the activity.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Linq;
using Android.Content;
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Graphics;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    internal class FarmWizardFragment : ActionBarFragment
	{
		private MILEZOProgressBar mProgressBar;
		private LinearLayout mLytIndicator;
		private ImageView mImgStatus1, mImgStatus2, mImgStatus3;
		private ImageView mImgStatusFarm, mImgStatusHouse, mImgStatusSilo;
		private SwipableViewPager mViewPager;
		private LinearLayout mLytButton;
		private MilezoButton mBtnBack, mBtnNext;
		private PageIndicator mPageIndicator;

		/// <summary>
		/// These menu items exist only after OnCreateOptionsMenu has run, so the UpdateUi methods
		/// check them for null before use.
		/// </summary>
		private IMenuItem mMenuEdit, mMenuDone;

		/// <summary>
		/// Set from the hosting context in OnAttach when that context implements the interface, and
		/// cleared in OnDetach; UpdateTitle reports nothing while it is null.
		/// </summary>
		private IFarmWizardPageChangeListener mListener;
		private FarmWizardController mController;

		private FarmWizardPagerAdapter mAdapter;

		/// <summary>
		/// The current step; its integer value is also the pager position and the number in the
		/// child page tag, e.g. House is position 1 and tag "WizardPage1".
		/// </summary>
		private FarmWizardStep mSetupStep;
	    /// <summary>
	    /// mIsDirty decides whether Done may be enabled, and mIsEditing is true while a child page
	    /// is in edit mode; both are kept across recreation through the saved bundle.
	    /// </summary>
	    private bool mIsLoading, mIsDirty, mIsEditing;
        /// <summary>
        /// Completion flag per step. It stays empty until UpdateUiAdapter first copies the pages'
        /// IsCompleted values into it, and after that it is the source the pages are reset from.
        /// </summary>
        private Dictionary<FarmWizardStep, bool> mCompleteSteps;
        /// <summary>
        /// One plus the index of the first incomplete step, or the step count plus one when every
        /// step is complete; the adapter gets the same value and Next depends on it (see
        /// RecalculateCutOffPage).
        /// </summary>
        private int mCutOffPage;

	    internal static BaseFragment NewInstance() { return new FarmWizardFragment(); }

	    public override int HomeIndicatorIcon
	    {
	        get { return Resource.Drawable.ico_barbutton_cross; }
	    }

        public override string ActionBarTitle
	    {
	        get { return mController.FarmPageTitle; }
	    }

		public bool IsLoading
		{
			get { return mIsLoading; }
			// The progress bar is refreshed only on an actual change, so assigning the same value
			// again posts no UI work.
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

        public bool IsEditing
        {
            get { return mIsEditing; }
        }

        public FarmWizardData Data { get; set; }

		// Updating UI Methods Section

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		/// <summary>
		/// On the first pass the dictionary is empty, so it is seeded from the pages; once it is
		/// seeded (or restored from saved state) the flags flow the other way and overwrite each
		/// page's IsCompleted. Pages 0 to 2 must already exist, which an earlier UpdateUiData call
		/// ensures.
		/// </summary>
		private void UpdateUiAdapter()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
				    if (mCompleteSteps.Count == 0)
				    {
				        mCompleteSteps.Add(FarmWizardStep.Farm, mAdapter.Pages[0].IsCompleted);
                        mCompleteSteps.Add(FarmWizardStep.House, mAdapter.Pages[1].IsCompleted);
                        mCompleteSteps.Add(FarmWizardStep.Silo, mAdapter.Pages[2].IsCompleted);
				    }
				    else
				    {
                        mAdapter.Pages[0].IsCompleted = mCompleteSteps[FarmWizardStep.Farm];
					    mAdapter.Pages[1].IsCompleted = mCompleteSteps[FarmWizardStep.House];
					    mAdapter.Pages[2].IsCompleted = mCompleteSteps[FarmWizardStep.Silo];
				    }
				}
			});
		}

		/// <summary>
		/// Gives the adapter the current Data and creates the farm, house and silo pages only once,
		/// in that order, so each page index matches its step value.
		/// </summary>
		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
				    mAdapter.Data = Data;

                    if (mAdapter.Pages.Count == 0)
				    {
				        var page1 = new FarmWizardFarmPage();
                        var page2 = new FarmWizardHousePage();
                        var page3 = new FarmWizardSiloPage();

				        mAdapter.Pages.Add(page1);
				        mAdapter.Pages.Add(page2);
				        mAdapter.Pages.Add(page3);
				    }
                    
				    mAdapter.NotifyDataSetChanged();
				}
			});
		}

		/// <summary>
		/// Edit is offered only on the house and silo steps and only outside edit mode, enabled
		/// when Data has at least one location or silo respectively. Done is shown only while
		/// editing and is enabled only after a change has been reported through mIsDirty.
		/// </summary>
		private void UpdateUiMenuState()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
				    if (mMenuEdit != null)
				    {
				        if (mSetupStep == FarmWizardStep.House)
				        {
				            mMenuEdit.SetVisible(!IsEditing);
				            mMenuEdit.SetEnabled(Data != null && Data.Locations != null && Data.Locations.Count > 0);
				        }
				        else if (mSetupStep == FarmWizardStep.Silo)
				        {
				            mMenuEdit.SetVisible(!IsEditing);
				            mMenuEdit.SetEnabled(Data != null && Data.Silos != null && Data.Silos.Count > 0);
				        }
				        else
				        {
				            mMenuEdit.SetVisible(false);
				            mMenuEdit.SetEnabled(false);
				        }
				    }

                    if (mMenuDone != null)
				    {
				        mMenuDone.SetVisible(IsEditing);
				        mMenuDone.SetEnabled(mIsDirty);
				    }
				}
			});
		}

	    /// <summary>
	    /// Redraws the three step indicators and the buttons for the current step. The current step
	    /// is tinted orange and earlier steps show the complete icon in black. A later step shows
	    /// the complete icon in black when flagged complete, otherwise its number icon in gray.
	    /// Every key of mCompleteSteps is read, so the dictionary must already be seeded.
	    /// </summary>
	    private void UpdateUiSetupStep()
	    {
	        RunOnUiThread(() =>
	        {
                if (IsResumed)
                {
                    if (mSetupStep == FarmWizardStep.Farm)
                    {
                        mImgStatus1.SetImageResource(mCompleteSteps[FarmWizardStep.Farm] ? Resource.Drawable.ico_setup_completeindicate : Resource.Drawable.ico_setup_step1indicate);
                        mImgStatus1.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.imageview_tint_orange)));

                        mImgStatus2.SetImageResource(mCompleteSteps[FarmWizardStep.House] ? Resource.Drawable.ico_setup_completeindicate : Resource.Drawable.ico_setup_step2indicate);
                        mImgStatus2.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, mCompleteSteps[FarmWizardStep.House] ? Resource.Color.imageview_tint_black : Resource.Color.imageview_tint_gray)));
                        
                        mImgStatus3.SetImageResource(mCompleteSteps[FarmWizardStep.Silo] ? Resource.Drawable.ico_setup_completeindicate : Resource.Drawable.ico_setup_step3indicate);
                        mImgStatus3.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, mCompleteSteps[FarmWizardStep.Silo] ? Resource.Color.imageview_tint_black : Resource.Color.imageview_tint_gray)));

                        // Back is hidden on the first step; on the silo step Next shows a tick
                        // instead of the arrow because pressing it there submits.
                        mBtnBack.Visibility = ViewStates.Gone;
                        mBtnNext.SetImageSrc(Resource.Drawable.ico_button_next);
                    }
                    else if (mSetupStep == FarmWizardStep.House)
                    {
                        mImgStatus1.SetImageResource(Resource.Drawable.ico_setup_completeindicate);
                        mImgStatus1.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.imageview_tint_black)));

                        mImgStatus2.SetImageResource(mCompleteSteps[FarmWizardStep.House] ? Resource.Drawable.ico_setup_completeindicate : Resource.Drawable.ico_setup_step2indicate);
                        mImgStatus2.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.imageview_tint_orange)));

                        // From the house step, the silo indicator counts as complete only if its
                        // flag is set and Data has at least one silo.
                        mImgStatus3.SetImageResource(mCompleteSteps[FarmWizardStep.Silo] && Data.Silos.Count != 0 ? Resource.Drawable.ico_setup_completeindicate : Resource.Drawable.ico_setup_step3indicate);
                        mImgStatus3.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, mCompleteSteps[FarmWizardStep.Silo] && Data.Silos.Count != 0 ? Resource.Color.imageview_tint_black : Resource.Color.imageview_tint_gray)));

                        mBtnBack.Visibility = ViewStates.Visible;
                        mBtnNext.SetImageSrc(Resource.Drawable.ico_button_next);
                    }
                    else if (mSetupStep == FarmWizardStep.Silo)
                    {
                        mImgStatus1.SetImageResource(Resource.Drawable.ico_setup_completeindicate);
                        mImgStatus1.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.imageview_tint_black)));

                        mImgStatus2.SetImageResource(Resource.Drawable.ico_setup_completeindicate);
                        mImgStatus2.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.imageview_tint_black)));
                        
                        // On the silo step its own indicator depends only on whether any silo
                        // exists, e.g. zero silos shows the step-3 icon.
                        mImgStatus3.SetImageResource(Data.Silos.Count == 0 ? Resource.Drawable.ico_setup_step3indicate : Resource.Drawable.ico_setup_completeindicate);
                        mImgStatus3.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.imageview_tint_orange)));

                        mBtnBack.Visibility = ViewStates.Visible;
                        mBtnNext.SetImageSrc(Resource.Drawable.ico_button_tick);
                    }

	                // The house icon is gray only on the farm step, and the silo icon is black
	                // only on the silo step.
	                mImgStatusHouse.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, mSetupStep == FarmWizardStep.Farm ? Resource.Color.imageview_tint_gray : Resource.Color.imageview_tint_black)));
                    mImgStatusSilo.SetColorFilter(new Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, mSetupStep == FarmWizardStep.Silo ? Resource.Color.imageview_tint_black : Resource.Color.imageview_tint_gray)));

                    mPageIndicator.SetCurrentPage((int) mSetupStep);
                }
	        });
	    }

	    /// <summary>
	    /// The Edit item is re-evaluated only while it is visible. Next is enabled when the step
	    /// index is below mCutOffPage - 1: with farm complete and house not, the cutoff is 2, so
	    /// Next works on farm (0 &lt; 1) but not on house (1 &lt; 1 fails); with all steps complete
	    /// the cutoff is 4 and Next works on silo (2 &lt; 3).
	    /// </summary>
	    private void UpdateUiNextPageState()
	    {
	        RunOnUiThread(() =>
	        {
                if (IsResumed)
                {
                    if (mMenuEdit != null && mMenuEdit.IsVisible)
                    {
                        bool enabled = false;
                        if (mSetupStep == FarmWizardStep.House)
                        {
                            enabled = (Data.Locations != null && Data.Locations.Count > 0);
                        }
                        else if (mSetupStep == FarmWizardStep.Silo)
                        {
                            enabled = (Data.Silos != null && Data.Silos.Count > 0);
                        }
                        
                        mMenuEdit.SetEnabled(enabled);
                    }

                    mBtnNext.Enabled = (int)mSetupStep < mCutOffPage - 1;
                }
            });
		}

        /// <summary>
        /// Recomputes the cutoff before telling the page indicator how many pages there are and
        /// which one is current.
        /// </summary>
        private void UpdateUiPageInfo()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    RecalculateCutOffPage();

                    mPageIndicator.SetPageInformation(mAdapter.Pages.Count, (int)mSetupStep);
                    mPageIndicator.SetCurrentPage((int)mSetupStep);
                }
            });
        }

		/// <summary>
		/// Only the house and silo steps have an edit mode. While editing, swiping is turned off
		/// and the indicator row, button row and page indicator are hidden, which keeps the pager
		/// on the page being edited.
		/// </summary>
		private void UpdateUiEditMode()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mSetupStep == FarmWizardStep.House || mSetupStep == FarmWizardStep.Silo)
					{
					    if (mMenuEdit != null && mMenuDone != null)
					    {
					        mMenuEdit.SetVisible(!mIsEditing);
					        mMenuDone.SetVisible(mIsEditing);
					    }

					    mViewPager.SwipeEnabled = !mIsEditing;
                        mLytIndicator.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;
                        mLytButton.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;
                        mPageIndicator.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;
					}
				}
			});
		}

	    /// <summary>
	    /// Lets a child page report unsaved changes. The flag is recorded only when the fragment is
	    /// resumed and has a Done item; otherwise the call has no effect.
	    /// </summary>
	    public void UpdateUiDoneMenuState(bool state)
	    {
	        RunOnUiThread(() =>
	        {
	            if (IsResumed && mMenuDone != null)
	            {
	                mIsDirty = state;
                    mMenuDone.SetEnabled(state);
	            }
	        });
	    }

        /// <summary>
        /// Values outside the FarmWizardStep enum are ignored. The flag update and the cutoff
        /// recalculation are queued first, so the two refreshes that follow see the new cutoff.
        /// </summary>
        public void UpdatePageIsComplete(FarmWizardStep setupStep, bool isComplete)
	    {
	        RunOnUiThread(() =>
	        {
	            if (IsResumed && Enum.IsDefined(typeof(FarmWizardStep), setupStep))
	            {
	                mCompleteSteps[setupStep] = isComplete;
	                RecalculateCutOffPage();
	            }
	        });
            
	        UpdateUiNextPageState();
            UpdateUiSetupStep();
	    }

        private void UpdateCurrentPageViewer()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mViewPager.SetCurrentItem((int)mSetupStep, false);
                }
            });
        }

        /// <summary>
        /// Reuses the home handling so the current child page can leave edit mode; the returned
        /// value is discarded.
        /// </summary>
        public void SetViewMode()
        {
            HandleHomeAction();
        }

        // Required Overriden Methods Section

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // These keys must match the ones OnCreate reads back. The step is stored as its
            // integer, the completion map as a serialized string, and Data in the controller's own
            // string form.
            outState.PutInt("mSetupStep", (int)mSetupStep);
            outState.PutBoolean("mIsDirty", mIsDirty);
            outState.PutBoolean("mIsEditing", mIsEditing);
            outState.PutString("mCompleteSteps", mCompleteSteps.Serialize());
            outState.PutInt("mCutOffPage", mCutOffPage);
            outState.PutString("Data", mController.SaveInstanceState(Data));
	    }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			mController = AppState.Instance.Container.GetInstance<FarmWizardController>();

		    // On recreation the fields come back from the bundle, and Data is restored only if
		    // nothing has set it already. On a fresh start the wizard begins on the farm step with
		    // no completion flags and a cutoff of 0.
		    if (savedInstanceState != null)
		    {
		        mSetupStep = (FarmWizardStep) savedInstanceState.GetInt("mSetupStep");
		        mIsDirty = savedInstanceState.GetBoolean("mIsDirty");
                mIsEditing = savedInstanceState.GetBoolean("mIsEditing");

                if (Data == null)
                {
                    Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                }

                mCompleteSteps = savedInstanceState.GetString("mCompleteSteps").Deserialize<Dictionary<FarmWizardStep, bool>>();
		        mCutOffPage = savedInstanceState.GetInt("mCutOffPage");
		    }
		    else
		    {
		        mCutOffPage = 0;
                mSetupStep = FarmWizardStep.Farm;
                mCompleteSteps = new Dictionary<FarmWizardStep, bool>();
		    }
            
            // The adapter is created here, before any view exists, and gets the cutoff, so the
            // pager built in OnCreateView uses it.
            mAdapter = new FarmWizardPagerAdapter(ChildFragmentManager);
            mAdapter.CutOffPage = mCutOffPage;
		}

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			// The "as" cast means a host that does not implement the listener leaves it null, and
			// no titles are reported.
			mListener = context as IFarmWizardPageChangeListener;
		}

	    public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_farm_wizard, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_wizard_progressbar);

		    mLytIndicator = view.FindViewById<LinearLayout>(Resource.Id.farm_wizard_indicator_layout);
            mImgStatus1 = view.FindViewById<ImageView>(Resource.Id.farm_wizard_status_no1);
			mImgStatus2 = view.FindViewById<ImageView>(Resource.Id.farm_wizard_status_no2);
			mImgStatus3 = view.FindViewById<ImageView>(Resource.Id.farm_wizard_status_no3);
			mImgStatusFarm = view.FindViewById<ImageView>(Resource.Id.farm_wizard_status_farm);
			mImgStatusHouse = view.FindViewById<ImageView>(Resource.Id.farm_wizard_status_house);
			mImgStatusSilo = view.FindViewById<ImageView>(Resource.Id.farm_wizard_status_silo);

			mViewPager = view.FindViewById<SwipableViewPager>(Resource.Id.farm_wizard_viewpager);
            mViewPager.Adapter = mAdapter;
		    mViewPager.SwipeEnabled = true;
            // Moves the pager to the saved step without animation.
            mViewPager.SetCurrentItem((int)mSetupStep, false);

            mLytButton = view.FindViewById<LinearLayout>(Resource.Id.farm_wizard_button_layout);
            mBtnBack = view.FindViewById<MilezoButton>(Resource.Id.farm_wizard_btn_back);
			mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.farm_wizard_btn_next);

            mPageIndicator = view.FindViewById<PageIndicator>(Resource.Id.farm_wizard_pageindicator);
			
			// Turns on the options menu so that OnCreateOptionsMenu creates Edit and Done.
			HasOptionsMenu = true;
			return view;
		}

		public override async void OnResume()
		{
			base.OnResume();

			// Handlers are attached here and detached in OnPause, so each resume cycle subscribes
			// exactly once.
			mViewPager.PageSelected += ViewPager_PageSelected;
			mBtnBack.Click += BtnBack_Click;
			mBtnNext.Click += BtnNext_Click;

			// Data is fetched only when absent. After the await, HandleGetData stores it on
			// success or shows an alert on error.
			if (Data == null)
			{
				IsLoading = true;
				var result = await mController.GetWizardData();
				HandleGetData(result);
				IsLoading = false;
			}

			// The order matters: the pages must exist before UpdateUiAdapter reads them, and the
			// completion map must be seeded before the cutoff and step indicators use it.
			UpdateUiData();
			UpdateUiAdapter();
		    UpdateUiPageInfo();
			UpdateUiMenuState();
			UpdateUiSetupStep();
		    UpdateTitle();
            UpdateUiNextPageState();
            UpdateCurrentPageViewer();

		    // A fragment recreated while editing puts its child page back into edit mode.
		    if (IsEditing)
		    {
		        HandleEditAction();
		    }
        }

		public override void OnPause()
		{
			base.OnPause();

			mViewPager.PageSelected -= ViewPager_PageSelected;
			mBtnBack.Click -= BtnBack_Click;
			mBtnNext.Click -= BtnNext_Click;

			// Cancels any pending controller requests when the fragment leaves the foreground.
			mController.CancelAllRequests();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.menu_house_list, menu);
			mMenuEdit = menu.FindItem(Resource.Id.house_list_menu_edit);
		    mMenuEdit.SetTitle(Strings.App_Edit);
            mMenuDone = menu.FindItem(Resource.Id.house_list_menu_save);
            mMenuDone.SetTitle(Strings.App_Done);
			UpdateUiMenuState();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// While loading, every item is consumed by returning true, so nothing reacts until the
			// load finishes.
			if (!IsLoading)
			{
				if (item.ItemId == Android.Resource.Id.Home)
				{
					// Home is consumed only when the child page handles it; otherwise it falls
					// through to the base handling.
					if (HandleHomeAction())
					{
						return true;
					}
				}
				else
				{
					if (mMenuEdit.ItemId == item.ItemId)
					{
						// The flag is set before HandleEditAction so that its UpdateUiEditMode
						// call hides the navigation.
						mIsEditing = true;
						HandleEditAction();
						return true;
					}
					else if (mMenuDone.ItemId == item.ItemId)
					{
                        // The flags are cleared before HandleDoneAction so that its
                        // UpdateUiEditMode call brings the navigation back.
                        mIsDirty = false;
                        mIsEditing = false;

						HandleDoneAction();
						return true;
					}
				}

				return base.OnOptionsItemSelected(item);
			}

			return true;
		}

		// Implemented Events Section

		private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
		{
			// The pager position maps directly to the step.
			mSetupStep = (FarmWizardStep) e.Position;

			// Hands the shared Data instance to the house or silo child page, looked up by tag, so
			// that page works on the same object.
			if (mSetupStep == FarmWizardStep.House)
			{
			    var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage1") as FarmWizardHouseFragment;
                if (fragment != null) fragment.Data = Data;
			}
			else if (mSetupStep == FarmWizardStep.Silo)
			{
			    var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;
                if (fragment != null) fragment.Data = Data;
			}
            
            // Hides the keyboard, then refreshes the menu, the indicators, the title and the Next
            // state for the new step.
            HideSoftKeyboard(View);
			UpdateUiMenuState();
			UpdateUiSetupStep();
			UpdateTitle();
		    UpdateUiNextPageState();
		}

		private void BtnBack_Click(object sender, EventArgs e)
		{
			// Back moves one page left with animation; ViewPager_PageSelected then updates
			// mSetupStep and the UI.
			if (mSetupStep == FarmWizardStep.Farm)
			{
				return;
			}
			else if (mSetupStep == FarmWizardStep.House)
			{
				mViewPager.SetCurrentItem((int) FarmWizardStep.Farm, true);
			}
			else if (mSetupStep == FarmWizardStep.Silo)
			{
				mViewPager.SetCurrentItem((int) FarmWizardStep.House, true);
			}

			HideSoftKeyboard(View);
		}

		private async void BtnNext_Click(object sender, EventArgs e)
		{
			// Presses are ignored while a request is running.
			if (IsLoading)
			{
				return;
			}
			if (mSetupStep == FarmWizardStep.Farm)
			{
				mViewPager.SetCurrentItem((int) FarmWizardStep.House, true);
			}
			else if (mSetupStep == FarmWizardStep.House)
			{
				mViewPager.SetCurrentItem((int) FarmWizardStep.Silo, true);
			}
			else if (mSetupStep == FarmWizardStep.Silo)
			{
                // On the last step, Next submits Data. Activity is checked after the await because
                // the fragment may have been detached in the meantime.
                IsLoading = true;
                var result = await mController.SetupFarm(Data);

                if (Activity != null)
                {
                    HandleSetData(result);
                }

				IsLoading = false;
			}

			HideSoftKeyboard(View);
		}

		// UI-Logic Methods Section

		private void HandleGetData(MilezoEventArgs<FarmWizardData> e)
		{
			// The loading state does nothing, and on error Data stays null.
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Loading:
					break;
				case global::MOB.Common.Data.ResultState.Success:
					Data = e.Data;
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
					break;
			}
		}

		private async void HandleSetData(MilezoEventArgs result)
		{
			// On success the activity is finished and the default left-menu item is shown using
			// that activity; on error an alert is shown.
			switch (result.State)
			{
				case global::MOB.Common.Data.ResultState.Loading:
					break;
				case global::MOB.Common.Data.ResultState.Success:
					Activity.Finish();

					var invoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();
					await invoker.ShowDefaultItem(Activity);
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, null);
					break;
			}
		}

		private void UpdateTitle()
		{
			// Reports the title of the current child page when one is found by tag, otherwise the
			// controller's farm title.
			if (mListener != null)
			{
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage" + (int)mSetupStep) as ActionBarFragment;

                if (fragment != null)
                {
                    mListener.OnPageTitleChanged(this, fragment.ActionBarTitle);
                }
                else
                {
                    mListener.OnPageTitleChanged(this, ActionBarTitle);
                }
			}
		}

		private bool HandleHomeAction()
		{
		    // Returns true only when the house or silo child page handles home itself; edit mode
		    // is then cleared and the navigation restored. On the farm step, or when the page
		    // declines, it returns false.
		    if (mSetupStep == FarmWizardStep.House)
		    {
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage1") as FarmWizardHouseFragment;

                if (fragment != null && fragment.HandleHomeAction())
                {
                    mIsDirty = false;
                    mIsEditing = false;
                    UpdateUiEditMode();
                    return true;
                }
		    }
            else if (mSetupStep == FarmWizardStep.Silo)
            {
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;

                if (fragment != null && fragment.HandleHomeAction())
                {
                    mIsDirty = false;
                    mIsEditing = false;
                    UpdateUiEditMode();
                    return true;
                }
            }

            return false;
		}

		private void HandleEditAction()
		{
            // Forwards edit to the current house or silo page and then refreshes edit-mode
            // visibility; on the farm step only the refresh runs.
            if (mSetupStep == FarmWizardStep.House)
            {
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage1") as FarmWizardHouseFragment;
                if (fragment != null) fragment.HandleEditAction();
            }
            else if (mSetupStep == FarmWizardStep.Silo)
            {
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;
                if (fragment != null) fragment.HandleEditAction();
            }

            UpdateUiEditMode();
		}

		private void HandleDoneAction()
		{
			// Finishing on the house step also calls HandleSiloLocationUpdate on the silo page
			// when that page exists, so the house edits reach it too. Afterwards the edit mode and
			// the Next state are refreshed.
			if (mSetupStep == FarmWizardStep.House)
			{
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage1") as FarmWizardHouseFragment;
                if (fragment != null) fragment.HandleDoneAction();

                var siloFragment = ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;
                if (siloFragment != null) siloFragment.HandleSiloLocationUpdate();
			}
            else if (mSetupStep == FarmWizardStep.Silo)
            {
                var fragment = ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;
                if (fragment != null) fragment.HandleDoneAction();
            }

            UpdateUiEditMode();
            UpdateUiNextPageState();
		}

	    private void RecalculateCutOffPage()
	    {
            // Walks the completion flags in the dictionary's enumeration order and stops at the
            // first false one. Example: Farm true, House false, Silo true gives 2; all three true
            // gives 4; an empty dictionary gives 1. The adapter is notified only when the value
            // changes.
            int calcCutoff = mCompleteSteps.Count + 1;

            for (int i = 0; i < mCompleteSteps.Count; i++)
            {
                if (!mCompleteSteps[mCompleteSteps.Keys.ElementAt(i)])
                {
                    calcCutoff = i + 1;
                    break;
                }
            }

            if (mCutOffPage != calcCutoff)
            {
                mCutOffPage = calcCutoff;
                mAdapter.CutOffPage = calcCutoff;
                mAdapter.NotifyDataSetChanged();
            }
	    }
	}
}
