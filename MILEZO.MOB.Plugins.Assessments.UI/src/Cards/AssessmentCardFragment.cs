/*
 * Shows the user's assessment cards and lets them open, add or swipe-delete one. Each OnResume
 * subscribes button and adapter events, redraws from the current Datas, opens onboarding on the
 * first run, then awaits the controller's GetData and, on success, assigns Datas, which pushes it
 * to the adapter; OnPause removes the subscriptions. The IsLoading and Datas setters post their UI
 * work through RunOnUiThread and skip it while the fragment is not visible. Deletion runs from the
 * adapter's swipe event to a confirmation dialog, then Datas.DeleteRow, whose RowDeleted event
 * removes the row from the list, then the controller's PostDelete.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using MOB.Common.Data;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Cards;
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using Android.App;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Widget;
using Android.Content;
using MILEZO.MOB.Plugins.Assessments.UI.Infos;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.UI.Grades;
using MILEZO.MOB.Plugins.Assessments.UI.Questions;
using MILEZO.MOB.Plugins.Assessments.UI.Onboarding;
using Android.Support.V7.Widget.Helper;

namespace MILEZO.MOB.Plugins.Assessments.UI.Cards
{
    public class AssessmentCardFragment : SlideOutFragment
    {
        /// <summary>
        /// True until onboarding has been shown once; saved in the instance state so a recreated
        /// fragment does not show it again.
        /// </summary>
        private bool mIsFirstTime = true;

        private IMenuItem mMenuHelp;
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private ViewGroup mEmptyAssessmentLayout;
        private ImageView mEmptyAssessmentImage;
        private MILEZO.MOB.UI.Widget.TextView mEmptyAssessmentMessage;
        private MilezoButton mBtnAdd;
        private AssessmentCardController mController;
        private AssessmentCardAdapter mAdapter;
        /// <summary>
        /// Changed only through IsLoading, whose setter refreshes the progress bar, add button and
        /// empty layout.
        /// </summary>
        private bool mIsLoading;
        /// <summary>
        /// Assigned only through Datas, which moves the RowDeleted subscription from the old
        /// instance to the new one.
        /// </summary>
        private AssessmentCardData mDatas;

        #region properties

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }

            set
            {
                // Only a real change triggers a UI update, so setting the same value twice redraws
                // nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public AssessmentCardData Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                if (mDatas != value)
                {
                    // Unhooking the old set stops its deletions from driving the adapter after it
                    // is replaced; a null value is allowed and reaches the adapter as an empty
                    // set.
                    if (mDatas != null)
                    {
                        mDatas.RowDeleted -= Data_RowDeleted;
                    }

                    mDatas = value;

                    if (mDatas != null)
                    {
                        mDatas.RowDeleted += Data_RowDeleted;
                    }

                    UpdateUiDatas();
                }
            }
        }

        #endregion

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (this.IsVisible)
                {
                    // The progress bar and the add button are never visible together: one shows
                    // while loading, the other when idle.
                    this.mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                    this.mBtnAdd.Visibility = IsLoading ? ViewStates.Gone : ViewStates.Visible;
                    UpdateEmptyAssessmentLabel();
                }
            });
        }

        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (this.IsVisible)
                {
                    // The adapter and this fragment share the same instance, so RowDeleted
                    // positions match adapter positions.
                    mAdapter.Datas = this.Datas;
                    UpdateEmptyAssessmentLabel();
                }
            });
        }

        public static AssessmentCardFragment NewInstance()
        {
            // Starts with an empty arguments bundle; nothing is read from it in this class.
            var fragment = new AssessmentCardFragment { Arguments = new Bundle() };
            return fragment;
        }

        #region Android life Cycle

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Read back in OnCreate so onboarding is not reshown after recreation.
            outState.PutBoolean("mIsFirstTime", this.mIsFirstTime);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Variables.
            mController = AppState.Instance.Container.GetInstance<AssessmentCardController>();

            if (savedInstanceState != null)
            {
                mIsFirstTime = savedInstanceState.GetBoolean("mIsFirstTime");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_assessment_card, container, false);

            // Views.
            this.mRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.assessmentcard_recyclerview);
            this.mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.assessmentcard_progressbar);
            this.mEmptyAssessmentLayout = rootView.FindViewById<ViewGroup>(Resource.Id.assessmentcard_lyt_no_data);
            this.mEmptyAssessmentImage = rootView.FindViewById<ImageView>(Resource.Id.assessmentcard_image);
            this.mEmptyAssessmentMessage = rootView.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.assessmentcard_text);
            this.mBtnAdd = rootView.FindViewById<MilezoButton>(Resource.Id.assessmentcard_btn_add);

            // Adapter.
            mAdapter = new AssessmentCardAdapter();
            // A new adapter is made each time the view is created, and the swipe helper below is
            // bound to this instance.
            this.mRecyclerView.SetAdapter(mAdapter);

            // Layout manager.
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Swipe support.
            var cb = new AssessmentCardAdapter.AssessmentItemTouchHelperCallback(mAdapter);
            var mItemTouchHelper = new ItemTouchHelper(cb);
            mItemTouchHelper.AttachToRecyclerView(this.mRecyclerView);

            this.mEmptyAssessmentMessage.Text = AssessmentStrings.CardTable_NoAssessment;
            this.mBtnAdd.Text = AssessmentStrings.CardTable_AddButton;

            // Needed for OnCreateOptionsMenu to be called, which sets mMenuHelp.
            this.HasOptionsMenu = true;

            return rootView;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are added here and removed in OnPause so they do not stack up across
            // repeated resumes.
            this.mBtnAdd.Click += BtnAdd_Click;

            this.mAdapter.ItemRowClicked += Adapter_ItemRowClicked;
            this.mAdapter.ItemRowRemoved += Adapter_ItemRowRemoved;

            // Redraws from whatever is already loaded before the new request starts.
            UpdateUiLoading();
            UpdateUiDatas();

            if (mIsFirstTime)
            {
                mIsFirstTime = false;
                ShowOnboarding(true);
            }

            // Read from API.
            this.IsLoading = true;
            // Setting IsLoading around the await shows the progress bar and hides the add button
            // and the empty layout until the result is handled.
            var eventData = await mController.GetData();
            HandleOnData(eventData);
            this.IsLoading = false;
        }

        public override void OnPause()
        {
            base.OnPause();

            this.mBtnAdd.Click -= BtnAdd_Click;

            this.mAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
            this.mAdapter.ItemRowRemoved -= Adapter_ItemRowRemoved;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_assessment_cards, menu);

            mMenuHelp = menu.FindItem(Resource.Id.assessment_card_menu_help);
            // The title is set from the shared strings and the icon is tinted in code.
            mMenuHelp.SetTitle(Strings.App_Help);
            mMenuHelp.TintMenuIcon(Activity, Resource.Color.color001);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // mMenuHelp is assigned in OnCreateOptionsMenu, which must run before an item can be
            // selected.
            if (item.ItemId == mMenuHelp.ItemId)
            {
                // The help item reopens onboarding with showCredit false; only the first-run call
                // passes true.
                ShowOnboarding(false);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void ShowOnboarding(bool showCredit)
        {
            Intent intent = new Intent(this.Context, typeof(OnboardingActivity));
            intent.PutExtra(OnboardingActivity.BUNDLE_SHOW_CREDIT, showCredit);
            // NoHistory keeps the onboarding activity out of the back stack once the user leaves
            // it.
            intent.AddFlags(ActivityFlags.NoHistory);
            this.StartActivity(intent);
        }

        #endregion

        #region Private methods

        private void UpdateEmptyAssessmentLabel()
        {
            // The empty layout shows only when not loading and there are no rows, a null Datas
            // counting as zero: not loading with 0 rows shows it; with 3 rows, or while loading,
            // it is hidden.
            this.mEmptyAssessmentLayout.Visibility = (IsLoading || (this.Datas?.TotalRowCount ?? 0) != 0) ? ViewStates.Gone : ViewStates.Visible;
        }

        #endregion

        #region Data event handler

        private void Data_RowDeleted(RowDeletedEventArgs e)
        {
            // Animates the removal of the single flat position instead of rebinding the whole
            // list.
            mAdapter.NotifyItemRemoved(e.FlatRowPosition);
            UpdateEmptyAssessmentLabel();
        }

        #endregion

        #region view event handler

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this.Context, typeof(AssessmentInfoActivity));
            this.StartActivity(intent);
        }

        private void Adapter_ItemRowClicked(AssessmentCard assessment)
        {
            // An incomplete card asks first: Continue resumes the questions where they stopped,
            // and the other button opens the grade summary; completed cards go straight to the
            // summary.
            if (!assessment.IsCompleted)
            {
                EventHandler<DialogClickEventArgs> okHandler = (o, e) =>
                {
                    ShowAssessmentQuestion(assessment);
                };

                EventHandler<DialogClickEventArgs> cancelHandler = (o, e) =>
                {
                    ShowGradeSummary(assessment);
                };

                // Ask whether to continue the incomplete assessment.
                CreateAndShowAlert(AssessmentStrings.IncompleteAssessment_Title, AssessmentStrings.IncompleteAssessment_Message, AssessmentStrings.IncompleteAssessment_Continue, okHandler, AssessmentStrings.IncompleteAssessment_Analysis, cancelHandler);
            }
            else
            {
                ShowGradeSummary(assessment);
            }
        }

        private void Adapter_ItemRowRemoved(int position, AssessmentCard assessment)
        {
            // The row is removed from Datas first, so the list updates at once through RowDeleted,
            // and then PostDelete is awaited before the empty layout is rechecked.
            EventHandler<DialogClickEventArgs> okHandler = async (obj, e) =>
            {
                if (IsVisible)
                {
                    // Remove from UI.
                    this.Datas.DeleteRow(position);

                    // Call API for delete.
                    await mController.PostDelete(assessment);
                    UpdateEmptyAssessmentLabel();
                }
            };

            EventHandler<DialogClickEventArgs> cancelHandler = (obj, e) =>
            {
                if (IsVisible)
                {
                    // Rollback for swipe UI.
                    mAdapter.NotifyItemChanged(position);
                }
            };

            // Confirm for assessment deletion.
            CreateAndShowAlert(Strings.App_Confirmation, string.Format(AssessmentStrings.Card_DeleteMessage, assessment.Name), Strings.App_Delete, okHandler, Strings.App_Cancel, cancelHandler);
        }

        private void ShowAssessmentQuestion(AssessmentCard assessment)
        {
            Intent intent = new Intent(this.Context, typeof(AssessmentQuestionActivity));
            // Passes the answer group, index and page so the question screen can resume where the
            // assessment stopped.
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ASSESSMENT_ID, assessment.Id);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ANSWER_GROUP_ID, assessment.AnswerGroupId);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ANSWER_INDEX, assessment.AnswerGroupIndex);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_CURRENT_PAGE, assessment.CurrentPage);
            this.StartActivity(intent);
        }

        private void ShowGradeSummary(AssessmentCard assessment)
        {
            Intent intent = new Intent(this.Context, typeof(AssessmentGradeActivity));
            intent.PutExtra("assessment_id", assessment.Id);
            this.StartActivity(intent);
        }

        #endregion

        #region Event handler

        private void HandleOnData(MilezoEventArgs<AssessmentCardData> e)
        {
            // The result is applied on the UI thread; success replaces Datas, an error shows its
            // message in an alert and keeps the old data, and any other state does nothing.
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Success:
                        Datas = e.Data;
                        break;

                    case ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                        break;
                }
            });
        }

        #endregion

        public override string ActionBarTitle
        {
            get
            {
                return AssessmentStrings.LeftMenu_Assessment;
            }
        }

        #region LeftMenu

        /// <summary>
        /// Built in OnLeftMenuCreateView, then uninitialized and cleared in OnLeftMenuDestroyView.
        /// </summary>
        private LeftNavigationMenu mLeftMenuView;

        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            mLeftMenuView = new LeftNavigationMenu(Context, inflater, PluginEntryType.Assessment);
            mLeftMenuView.Initialize();
            return mLeftMenuView.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }

        #endregion

        #region RightMenu

        public override View OnRightMenuCreateView(LayoutInflater inflater)
        {
            // This screen has no right menu.
            return null;
        }

        public override void OnRightMenuDestroyView()
        {
        }

        #endregion
    }
}
