/*
 * Loads the onboarding page infos through an OnboardingController every time the fragment resumes,
 * then feeds them to the pager adapter and the page indicator. The first load and every later page
 * swipe both go through UpdatePageSelected. That method keeps the indicator, title, description
 * and button visibility in line with the selected info. Button and pager handlers are attached in
 * OnResume and removed in OnPause, so these events reach the fragment only while it is resumed.
 * View updates are posted to the UI thread and need the views found in OnCreateView.
 */
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using System.Linq;
using System.Collections.Generic;
using MOB.Common.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Onboarding;

namespace MILEZO.MOB.Plugins.Assessments.UI.Onboarding
{
    /// <summary>
    /// Pager of onboarding pages with a page indicator, title, description and a Skip or Start
    /// button; both buttons close the activity.
    /// </summary>
    public class OnboardingFragment: BaseFragment
    {
        /// <summary>
        /// These view fields are null until OnCreateView runs, which is why the data refresh checks
        /// IsResumed before touching them.
        /// </summary>
        ViewPager mViewPager;
        PageIndicator mPageIndicator;
        TextView mTxtTitle;
        TextView mTxtDesctiption;
        TextView mBtnSkip;
        MilezoButton mBtnStart;

        OnboardingController mController;
        OnboardingAdapter mAdapter;
        /// <summary>
        /// Stays null until the first successful load, so Datas returns null before then.
        /// </summary>
        List<MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo> mDatas;
        public List<MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo> Datas
        {
            get { return mDatas; }
            set
            {
                mDatas = value;
                UpdateUiDatas();
            }
        }

        /// <summary>
        /// Only works while resumed; data that arrives earlier is not applied until the next call.
        /// mDatas must not be null here.
        /// </summary>
        void UpdateUiDatas()
        {
            RunOnUiThread(delegate
                {
                    if (IsResumed)
                    {
                        // With an empty list no page is selected, since UpdatePageSelected would
                        // index past the end.
                        if(mDatas.Count > 0)
                        {
                            // Keeps the current page when it still exists and otherwise moves to
                            // the last one. For example, with the pager on item 3 and a new list
                            // of 2 infos, Min(3, 1) selects page 1.
                            UpdatePageSelected(System.Math.Min(mViewPager.CurrentItem, mDatas.Count - 1));
                        }
                        // The indicator's total follows the list size, so a reload with fewer
                        // infos shrinks the dots as well as the pages.
                        mPageIndicator.SetTotalPageCount(mDatas.Count);

                        mAdapter.Datas = mDatas;
                        // Without this notification the pager keeps showing the pages built for
                        // the previous list.
                        mAdapter.NotifyDataSetChanged();
                    }
                });
        }

        #region Static
        public static OnboardingFragment NewInstance()
        {
            OnboardingFragment fragment = new OnboardingFragment();
            return fragment;
        }

        #endregion Static

        #region BaseFragment Event

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved once per creation from the shared container and reused by every later
            // resume.
            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<OnboardingController>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passing false for attachToRoot leaves attaching the returned view to the framework,
            // while the container still supplies layout parameters.
            View view = inflater.Inflate(MILEZO.MOB.Plugins.Assessments.UI.Resource.Layout.fragment_assessment_onboarding, container, false);
            mViewPager = view.FindViewById<ViewPager>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.assessment_onboarding_viewpager);
            mPageIndicator = view.FindViewById<PageIndicator>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.assessment_onboarding_page_indicator);
            mTxtTitle = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.assessment_onboarding_title_txt);
            mTxtDesctiption = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.assessment_onboarding_description_txt);
            mBtnSkip = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.assessment_onboarding_btnskip);
            mBtnStart = view.FindViewById<MilezoButton>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.assessment_onboarding_btnadd);

            mBtnSkip.Text = AssessmentStrings.Onboarding_Skip;
            mBtnStart.Text = AssessmentStrings.Onboarding_Start;

            // The activity's fragment manager is used, so the page fragments belong to the
            // activity, not to this fragment.
            mAdapter = new OnboardingAdapter(Activity.SupportFragmentManager);
            mViewPager.Adapter = mAdapter;

            return view;
        }

        /// <summary>
        /// Handlers are attached before the await, so swipes and button taps work while the data is
        /// still loading.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mBtnSkip.Click += BtnSkip_Click;
            mBtnStart.Click += BtnStart_Click;
            mViewPager.PageSelected += ViewPager_PageSelected;

            // Data is loaded again on every resume.
            var data = await mController.GetData();

            // The controller's result goes to HandleOnData, which decides between showing the data
            // and showing an alert.
            HandleOnData(data);
        }
        
        public override void OnPause()
        {
            base.OnPause();

            // Each removal matches an addition in OnResume, so repeated pause and resume cycles
            // never attach a handler twice.
            mBtnSkip.Click -= BtnSkip_Click;
            mBtnStart.Click -= BtnStart_Click;
            mViewPager.PageSelected -= ViewPager_PageSelected;
        }

        /// <summary>
        /// Start and Skip both finish the hosting activity, so the way the user leaves makes no
        /// difference here.
        /// </summary>
        private void BtnStart_Click(object sender, System.EventArgs e)
        {
        	Activity.Finish();
        }
        
        private void BtnSkip_Click(object sender, System.EventArgs e)
        {
        	Activity.Finish();
        }
        
        void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            // The position comes from the pager, whose adapter holds the same list, so it is a
            // valid index into mDatas.
            UpdatePageSelected(e.Position);
        }
        
        /// <summary>
        /// position must be a valid index into mDatas; title, description and button state follow
        /// the selected page.
        /// </summary>
        void UpdatePageSelected(int position)
        {
        	mPageIndicator.SetCurrentPage(position);
            mTxtTitle.Text = mDatas.ElementAt(position).Title;
			mTxtDesctiption.Text = mDatas.ElementAt(position).Description;
			// The last page swaps Skip for Start.
			if(mDatas.ElementAt(position).IsLastPage)
			{
				mBtnSkip.Visibility = ViewStates.Gone;
				mBtnStart.Visibility = ViewStates.Visible;
			}
			else
			{
				mBtnSkip.Visibility = ViewStates.Visible;
				mBtnStart.Visibility = ViewStates.Gone;
			}
			
        }

        /// <summary>
        /// InProgress is ignored, Success stores the list, and Error and Cancelled both show an
        /// alert with ErrData's message.
        /// </summary>
        void HandleOnData(MilezoEventArgs<List<MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo>> e)
        {
            RunOnUiThread(delegate
                {
                    switch (e.State)
                    {
                        case ResultState.InProgress:
                            break;

                        case ResultState.Success:
                            Datas = e.Data;
                            // The Datas setter already refreshes the views, so the views are
                            // refreshed twice here.
                            UpdateUiDatas();
                            break;
                            
                        case ResultState.Error:
                        case ResultState.Cancelled:
                            {
                                CreateAndShowAlert(
                            	    Strings.App_Error_Title,
                            	    e.ErrData.Message,
                            	    Strings.App_OK);
                            }
                            break;
                    }
                });
        }

        #endregion BaseFragment Event
    }
}
