/*
 * Shows one assessment's bird list in a RecyclerView and sends user actions either to the question
 * screen or to deletion. The assessment id comes from the arguments or from saved state. OnResume
 * uses it to load data through BirdListController, and HandleOnData places the result into Datas,
 * which passes it on to the adapter and the action bar. UI updates run on the UI thread and are
 * skipped while the fragment is not resumed, which is why OnResume applies them again. Event
 * handlers are attached in OnResume and detached in OnPause, and a swiped row needs confirmation
 * before it is deleted.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

using Android.Support.V7.Widget;


using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core;
using MILEZO.MOB.Plugins.Assessments.UI.Questions;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using Android.Content.PM;

namespace MILEZO.MOB.Plugins.Assessments.UI.BirdList
{
    public class BirdListFragment : ActionBarFragment
    {


        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private MilezoButton mBtnAdd;

        private BirdListController mController;
        private BirdListAdapter mAdapter;
        /// <summary>
        /// Read in OnCreate and written back in OnSaveInstanceState, so it survives the fragment
        /// being recreated.
        /// </summary>
        private string mAssessmentId;

        private bool mIsLoading;

        private BirdListData mDatas;

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }

            set
            {
                // Only an actual change refreshes the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public BirdListData Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                if (mDatas != value)
                {
                    // The old data is unhooked so that a replaced list can no longer remove items
                    // from the adapter.
                    if (mDatas != null)
                    {
                        mDatas.RowDeleted -= Data_RowDeleted;
                    }

                    mDatas = value;

                    if (mDatas != null)
                    {
                        // RowDeleted on the current data becomes NotifyItemRemoved on the adapter.
                        mDatas.RowDeleted += Data_RowDeleted;
                    }

                    UpdateUiDatas();
                }
            }
        }

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // 프로그래스바의 가시성을 변경.
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                // The update is skipped when there is no resumed view or no data yet; OnResume
                // calls it again later.
                if (IsResumed && mDatas != null)
                {
                    // The add button is hidden once the whole list is completed.
                    mBtnAdd.Visibility = mDatas.IsCompleted ? ViewStates.Gone : ViewStates.Visible;
                    this.ActionBarTitle = mDatas.Title;

                    // The adapter ignores the same instance, so an unchanged reference causes no
                    // full refresh.
                    mAdapter.Datas = mDatas;
                }
            });
        }

        public static BirdListFragment NewInstance(string assessmentId)
        {
            BirdListFragment fragment = new BirdListFragment();

            Bundle bundle = new Bundle();
            // This is the same "id" key that OnCreate reads back.
            bundle.PutString("id", assessmentId);
            fragment.Arguments = bundle;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("id", mAssessmentId);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<BirdListController>();

            // After recreation, the saved state takes priority over the original arguments.
            if (savedInstanceState != null)
            {
                mAssessmentId = savedInstanceState.GetString("id");
            }
            else
            {
                mAssessmentId = Arguments.GetString("id");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.fragment_assessment_birdlist, container, false);
            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.assessmentbirdlist_recyclerview);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.assessmentbirdlist_progressbar);
            mBtnAdd = root.FindViewById<MilezoButton>(Resource.Id.assessmentbirdlist_btn_add);

            mAdapter = new BirdListAdapter();
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // The adapter is the swipe target, so a finished swipe reaches OnItemDismiss and then
            // Adapter_ItemRowRemoved.
            BirdListAdapter.AssessmentBirdListTouchHelperCallback touchHelperCallback = new BirdListAdapter.AssessmentBirdListTouchHelperCallback(mAdapter);        
            Android.Support.V7.Widget.Helper.ItemTouchHelper itemTouchHelper = new Android.Support.V7.Widget.Helper.ItemTouchHelper(touchHelperCallback);
            itemTouchHelper.AttachToRecyclerView(mRecyclerView);

            mBtnAdd.Text = AssessmentStrings.BirdList_Add;
            return root;
        }

        public async override void OnResume()
        {
            base.OnResume();

            // Handlers are added on every resume and removed in OnPause, so there is one
            // subscription each while the fragment is visible.
            mBtnAdd.Click += BtnAdd_Click;
            mAdapter.ItemRowClicked += Adapter_ItemRowClicked;
            mAdapter.ItemRowRemoved += Adapter_ItemRowRemoved;

            // Reapplies state that may have been skipped while paused, before the reload finishes.
            UpdateUiLoading();
            UpdateUiDatas();

            // Data is reloaded on every resume, including on return from the question screen.
            MilezoEventArgs<BirdListData> e = await mController.GetData(mAssessmentId);
            HandleOnData(e);
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnAdd.Click -= BtnAdd_Click;
            mAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
            mAdapter.ItemRowRemoved -= Adapter_ItemRowRemoved;
        }

        private void Data_RowDeleted(RowDeletedEventArgs e)
        {
            this.mAdapter.NotifyItemRemoved(e.FlatRowPosition);
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Adding is refused until data has loaded, because the answer index comes from that
            // data.
            if (mDatas == null)
            {
                return;
            }

            Intent intent = new Intent(this.Context, typeof(MILEZO.MOB.Plugins.Assessments.UI.Questions.AssessmentQuestionActivity));
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ASSESSMENT_ID, mAssessmentId);
            // The new answer's index is the number of existing entries; for example, 4 entries
            // give index 4, which places it after them.
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ANSWER_INDEX, mDatas.Datas.Count());
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_IS_ONLY_ONE_SAMPLE, true);

            this.StartActivity(intent);
        }

        private void Adapter_ItemRowClicked(BirdListRowData data)
        {
            // An unfinished row opens at the page equal to its completed count, so 3 of 10 done
            // opens page 3; a finished row opens at page 0.
            int pageNumber = data.IsCompleted == false ? data.CompletedCount : 0;

            Intent intent = new Intent(this.Context, typeof(MILEZO.MOB.Plugins.Assessments.UI.Questions.AssessmentQuestionActivity));
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ASSESSMENT_ID, mAssessmentId);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ANSWER_GROUP_ID, data.AssessmentAnswerGroupId);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_ANSWER_INDEX, data.Index);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_CURRENT_PAGE, pageNumber);
            intent.PutExtra(AssessmentQuestionActivity.BUNDLE_IS_ONLY_ONE_SAMPLE, true);

            this.StartActivity(intent);
        }

        private void Adapter_ItemRowRemoved(int position, BirdListRowData rowData)
        {
            // The swipe must be confirmed first: delete updates the list and then sends the
            // deletion through the controller, while cancel rebinds the row so that the swiped
            // view returns.
            CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Confirmation, string.Format(AssessmentStrings.Card_DeleteMessage, rowData.Name), MILEZO.MOB.Core.Resources.Strings.App_Delete,
            async (obj, e) =>
            {
                if (IsResumed)
                {
                    // The row is removed from the local data before the controller replies.
                    Datas.DeleteRow(position);
                    MilezoEventArgs<BirdListData> eventArgs = await mController.PostDelete(mAssessmentId, mDatas, rowData);
                    HandleOnData(eventArgs);
                }
            }, MILEZO.MOB.Core.Resources.Strings.App_Cancel,
            (obj, e) =>
            {
                if (IsResumed)
                {
                    // Rebinding this position brings back the row that was swiped out of view.
                    mAdapter.NotifyItemChanged(position);
                }
            }, null, null, null);
        }
        
        private void HandleOnData(MilezoEventArgs<BirdListData> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case global::MOB.Common.Data.ResultState.Success:
                        Datas = e.Data;
                        // The Datas setter refreshes only for a new instance, so this call also
                        // covers the case where the same object comes back.
                        UpdateUiDatas();
                        break;
                    case global::MOB.Common.Data.ResultState.Error:
                        // An error shows an alert and keeps the current data; any other state is
                        // ignored.
                        CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                        break;
                }
            });
        }
    }
}
