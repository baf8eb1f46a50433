/*
 * Shows the grade results of one assessment as swipeable tabs, with one page per result and a
 * progress bar while grade data or a PDF is loading. The assessment id comes from the arguments
 * built by NewInstance or from saved state. Each OnResume fetches grade data from the controller
 * and hands it to the pager adapter, which builds the tab pages. The right-side menu calls back
 * into this fragment to open the info or bird list screens, to cycle and persist the result view
 * type, or to export a PDF. Export first goes through a storage permission request and ends in a
 * share intent. mDatas and mIsLoading are shared by the UI update, load and export paths.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using MILEZO.MOB.Data;
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.UI.BirdList;
using MILEZO.MOB.Plugins.Assessments.UI.Infos;
using MILEZO.MOB.UI;
using MOB.Common;
using OxyPlot.Xamarin.Android;
using PlotView = OxyPlot.Xamarin.Android.PlotView;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
    /// <summary>
    /// Besides hosting the pager, the fragment is its own tab listener and right-menu listener; the
    /// tab listener is attached only between OnResume and OnPause.
    /// </summary>
    public class AssessmentGradeFragment : ActionBarFragment, ISlidableFragment, TabLayout.IOnTabSelectedListener, AssessmentGradeRightMenu.IAssessmentRightMenuListener
    {
        // Private variable
        private int mTabPosition;

        // View
        private ViewPager mViewPager;
        private TabLayout mTabLayout;
        private ProgressBar mProgressBar;

        // Data
        private TabFragmentPagerAdapter mAdapter;
        private GradeOverviewController mController;
        private ApplicationSettings mAppSettings;
        private IInputOutputHelper mIoHelper;

        private string mAssessmentId;
        private GradeData mDatas;

        /// <summary>
        /// True while a storage permission request is outstanding, so that OnResume can repeat the
        /// check; either callback in CheckExportPermission clears it.
        /// </summary>
        private bool mOnResumedPermissionCheck;
        private bool mIsLoading;

        // Right menu
        private AssessmentGradeRightMenu mRightMenu;

        /// <summary>
        /// The setter refreshes the progress bar only on a real change, so setting true twice in a
        /// row redraws once.
        /// </summary>
        public bool IsLoading
        {
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
            get
            {
                return mIsLoading;
            }
        }

        /// <summary>
        /// The setter pushes to the UI only when the new value differs from the stored one;
        /// HandleOnData writes the field directly instead, so a load always refreshes the UI.
        /// </summary>
        public GradeData Datas
        {
            set
            {
                if (mDatas != value)
                {
                    mDatas = value;
                    UpdateUiDatas();
                }
            }
            get
            {
                return mDatas;
            }
        }

        /// <summary>
        /// Does nothing while the fragment is not resumed, so the progress bar only follows a later
        /// change of IsLoading.
        /// </summary>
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
        /// Updates the title, tab layout and adapter only while resumed; with null data the title
        /// and tab settings are skipped but the adapter still gets null, and its Count drops to 0.
        /// </summary>
        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mDatas != null)
                    {
                        ActionBarTitle = mDatas.Title;

                        // Few tabs stretch across the width and many tabs scroll: 3 results give
                        // fill gravity, 6 results give scrollable mode.
                        if (mDatas.Results.Count < 4)
                        {
                            mTabLayout.TabGravity = TabLayout.GravityFill;
                        }
                        else
                        {
                            mTabLayout.TabMode = TabLayout.ModeScrollable;
                        }
                    }
                    // The adapter reports every page as changed, so this notify rebuilds all tab
                    // pages from the new data.
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mDatas;
                        mAdapter.NotifyDataSetChanged();
                    }
                }
            });
        }

        /// <summary>
        /// The id travels in the arguments bundle so it is still there when Android recreates the
        /// fragment; OnCreate reads it back under the same key.
        /// </summary>
        internal static AssessmentGradeFragment NewInstance(string id)
        {
            var fragment = new AssessmentGradeFragment();

            var bundle = new Bundle();
            bundle.PutString("assessment_id", id);
            fragment.Arguments = bundle;

            return fragment;
        }

        // Lifecycle
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Same key as the arguments, so OnCreate reads the id the same way from either source.
            outState.PutString("assessment_id", mAssessmentId);
            outState.PutInt("mTabPosition", mTabPosition);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<GradeOverviewController>();
            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
            mAdapter = new TabFragmentPagerAdapter(ChildFragmentManager);
            mIoHelper = AppState.Instance.Container.GetInstance<IInputOutputHelper>();

            // After recreation the saved state wins over the original arguments.
            if (savedInstanceState != null)
            {
                mAssessmentId = savedInstanceState.GetString("assessment_id");
                mTabPosition = savedInstanceState.GetInt("mTabPosition");
                mOnResumedPermissionCheck = savedInstanceState.GetBoolean("mOnResumedPermissionCheck");
            }
            else
            {
                mAssessmentId = Arguments.GetString("assessment_id");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_assessment_grade, container, false);


            mProgressBar = view.FindViewById<MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.assessmentgrade_progressbar);
            mViewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            mViewPager.Adapter = mAdapter;
            mTabLayout = view.FindViewById<TabLayout>(Resource.Id.tab_lyt);
            mTabLayout.SetupWithViewPager(mViewPager);
            // Opens the remembered tab without a scroll animation; on first creation mTabPosition
            // is 0.
            mViewPager.SetCurrentItem(mTabPosition, false);

            return view;
        }

        /// <summary>
        /// As an async void, the rest of the method runs after the controller's task completes.
        /// IsLoading stays true for the whole fetch, which shows the progress bar and makes
        /// ExportPdf return early until the data arrives.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            if (mTabLayout != null)
            {
                mTabLayout.AddOnTabSelectedListener(this);
            }

            IsLoading = true;
            var gradeData = await mController.GetData(mAssessmentId);
            HandleOnData(gradeData);
            IsLoading = false;

            // Repeats a permission check that was still pending when the fragment paused.
            if (mOnResumedPermissionCheck)
            {
                CheckExportPermission();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // Matches the add in OnResume, so the listener is never registered twice.
            if (mTabLayout != null)
            {
                mTabLayout.RemoveOnTabSelectedListener(this);
            }
        }

        /// <summary>
        /// Success stores the data and always refreshes the UI, Error shows an alert with the error
        /// message, and any other state is ignored.
        /// </summary>
        private void HandleOnData(MilezoEventArgs<GradeData> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case global::MOB.Common.Data.ResultState.Success:
                        mDatas = e.Data;
                        UpdateUiDatas();
                        break;
                    case global::MOB.Common.Data.ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                        break;
                }
            });
        }

        // TabLayout.IonTabSelectedListener
        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // Remembering the position here is what OnSaveInstanceState later stores.
            mViewPager.SetCurrentItem(tab.Position, false);
            mTabPosition = tab.Position;
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        // ISlidableFragment
        public View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            return null;
        }

        public void OnLeftMenuDestroyView()
        {
        }

        /// <summary>
        /// A new right menu is built each time its view is created, and OnRightMenuDestroyView
        /// uninitializes it.
        /// </summary>
        public View OnRightMenuCreateView(LayoutInflater inflater)
        {
            mRightMenu = new AssessmentGradeRightMenu(Context, inflater, this, mAppSettings);
            mRightMenu.Initialize();
            return mRightMenu.GetRightMenuView();
        }

        public void OnRightMenuDestroyView()
        {
            mRightMenu.Uninitialize();
        }

        // AssessmentGradeRightMenu.IAssessmentRightMenuListener
        public void OnEditCardClicked()
        {
            var intent = new Intent(Context, typeof(AssessmentInfoActivity));
            intent.PutExtra(AssessmentInfoActivity.BUNDLE_ID, mAssessmentId);
            StartActivity(intent);
        }
        
        public void OnBirdListingClicked()
        {
            var intent = new Intent(Context, typeof(BirdListActivity));
            intent.PutExtra(BirdListActivity.BUNDLE_ASSESSMENT_ID, mAssessmentId);
            StartActivity(intent);
        }

        public void OnViewTypeClicked()
        {
            // Cycles through the enum by integer index and wraps: with three values, 2 becomes (2
            // + 1) % 3 = 0.
            mAppSettings.AssessmentResultViewType = (mAppSettings.AssessmentResultViewType + 1) % Enum.GetValues(typeof(AssessmentResultViewType)).Length;
            var databaseService = AppState.Instance.Container.GetInstance<global::MOB.Common.DB.IDatabaseService>();
            // The new setting is only persisted once Commit runs on this writable unit of work.
            using (var unitOfWork = databaseService.CreateWritable(true))
            {
                mAppSettings.Update(unitOfWork.Db);

                unitOfWork.Commit();
            }

            // Updates only the menu; the pages read the type from the controller on resume or
            // through its ViewTypeChanged event.
            mRightMenu.UpdateViewType((AssessmentResultViewType)mAppSettings.AssessmentResultViewType);
        }

        public void OnExportPdfClicked()
        {
            CheckExportPermission();
        }

        /// <summary>
        /// Asks for read and write external storage and exports only if they are granted.
        /// </summary>
        private void CheckExportPermission()
        {
            var permissions = new string[]
            {
                Android.Manifest.Permission.ReadExternalStorage,
                Android.Manifest.Permission.WriteExternalStorage
            };

            Action onGranted = () =>
            {
                ExportPdf();
                mOnResumedPermissionCheck = false;
            };
            Action onDenied = () =>
            {
                mOnResumedPermissionCheck = false;
            };

            // Set before the request, so a resume that happens before either callback runs asks
            // again.
            mOnResumedPermissionCheck = true;

            RequestPermissionAndExecute(permissions, Strings.Assessment_Permission_Storage_ContinueDescription,
                Strings.Assessment_Permission_Storage_SettingDescription, onGranted, onDenied);
        }

        /// <summary>
        /// Skips the export while a load or another export is running, or before grade data exists,
        /// since the report needs the title.
        /// </summary>
        private async void ExportPdf()
        {
            // Check loading status and that grade data is available
            if (IsLoading || mDatas == null)
            {
                return;
            }

            IsLoading = true;
            // On success the result carries the path of the generated PDF in e.Data.
            var pdfFile = await mController.GetReportPdf(mAssessmentId, mDatas.Title);
            HandlePdfData(pdfFile);
            IsLoading = false;
        }

        /// <summary>
        /// On success the file is shared through a content URI; failures and error results both end
        /// in an alert.
        /// </summary>
        private void HandlePdfData(MilezoEventArgs<string> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    try
                    {
                        var file = new Java.IO.File(e.Data);

                        // The authority must match a FileProvider declared for the app, otherwise
                        // GetUriForFile throws and the catch below shows the message.
                        var authority = Context.PackageName + ".provider";
                        var uri = Android.Support.V4.Content.FileProvider.GetUriForFile(Context, authority, file);

                        //this is simple share intent, not to a specific receiver
                        var intent = new Intent(Intent.ActionSend);
                        intent.PutExtra(Intent.ExtraSubject, AssessmentStrings.Assessment_ExportPdfEmailSubject);

                        intent.PutExtra(Intent.ExtraStream, uri);
                        // The rfc822 type steers the chooser toward mail apps, and the flag lets
                        // the receiving app read the content URI.
                        intent.SetType("message/rfc822");
                        intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                        StartActivity(intent);
                        break;
                    }
                    catch (Android.OS.FileUriExposedException ex)
                    {
                        CreateAndShowAlert(Strings.App_Error_Title, ex.Message, Strings.App_OK);
                    }
                    catch (Exception ex)
                    {
                        CreateAndShowAlert(Strings.App_Error_Title, ex.Message, Strings.App_OK);
                    }
                    // Reached only after a caught exception, because the success path breaks
                    // inside the try.
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    ShowErrorMessage(e.ErrData.Message);
                    break;
            }
        }

        /// <summary>
        /// The alert is shown only while the fragment is resumed.
        /// </summary>
        private void ShowErrorMessage(string errorMsg)
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, errorMsg, Strings.App_OK);
                }
            });
        }
    }
}
