/*
 * Shows one grade result as a vertical list with dividers and serves as a single tab page of the
 * grade screen. The result arrives as a serialized string in the arguments or saved state and is
 * deserialized in OnCreate. The list's display mode follows the controller's view type, which is
 * read on resume and updated through the ViewTypeChanged event while the fragment is resumed.
 */
using System;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MOB.Common;
using MILEZO.MOB.Common;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
    class AssessmentGradePageFragment : BaseFragment
    {
        /// <summary>
        /// One key serves both the arguments and the saved state, so OnCreate reads either source
        /// the same way.
        /// </summary>
        private static readonly string BUNDLE_GRADE_RESULT = "grade_result";

        private RecyclerView mRecyclerView;
        private AssessmentGradePageAdapter mAdapter;

        private GradeResult mData;
       
        private GradeOverviewController mController;

        /// <summary>
        /// Binds only while resumed and after OnCreateView has made the adapter; OnResume calls
        /// this, so the first bind happens there.
        /// </summary>
        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                        mAdapter.NotifyDataSetChanged();
                    }
                }
            });
        }

        internal static AssessmentGradePageFragment NewInstance(GradeResult gradeResult)
        {
            var fragment = new AssessmentGradePageFragment();

            var bundle = new Bundle();
            // The result is stored as a string because the bundle carries strings here, and
            // OnCreate turns it back into a GradeResult.
            bundle.PutString(BUNDLE_GRADE_RESULT, gradeResult.Serialize());
            fragment.Arguments = bundle;

            return fragment;
        }

        // Lifecycle
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString(BUNDLE_GRADE_RESULT, mData.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<GradeOverviewController>();

            // After recreation the saved copy is used instead of the original arguments.
            if (savedInstanceState != null)
            {
                mData = savedInstanceState.GetString(BUNDLE_GRADE_RESULT).Deserialize<GradeResult>();
            }
            else
            {
                mData = Arguments.GetString(BUNDLE_GRADE_RESULT).Deserialize<GradeResult>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_assessment_grade_page, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.assessmentgradepage_recyclerview);
            mAdapter = new AssessmentGradePageAdapter();
            // Initial mode only; OnResume reads the type again in case it changed while the page
            // was away.
            mAdapter.ResultViewType = mController.ViewType;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                    MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribing in OnResume and unsubscribing in OnPause keeps events away from a paused
            // page and stops the handler being added twice.
            mController.ViewTypeChanged += Controller_ViewTypeChanged;
            if (mAdapter != null)
            {
                mAdapter.ResultViewType = mController.ViewType;
            }
            UpdateUiDatas();
        }

        public override void OnPause()
        {
            base.OnPause();

            mController.ViewTypeChanged -= Controller_ViewTypeChanged;
        }

        /// <summary>
        /// The notify makes every row rebind in the new mode.
        /// </summary>
        private void Controller_ViewTypeChanged(GradeResultViewType viewType)
        {
            if (mAdapter != null)
            {
                mAdapter.ResultViewType = viewType;
                mAdapter.NotifyDataSetChanged();
            }
        }
    }
}
