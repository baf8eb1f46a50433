/*
 * Shows one answer group's properties for editing in a RecyclerView through AnimalDetailAdapter,
 * and returns the edited group to the host activity as its result. Each resume fetches the model
 * through AnimalDetailController until one fetch completes without being cancelled. On save,
 * validation errors in the shared editing states block the save; otherwise the save-weight flag
 * decides whether the controller stores the model before the result is sent. Fields come from the
 * launch arguments or, after recreation, from saved state, including the controller-serialized
 * model and the editing states. OnCreate must set the states that the adapter built in
 * OnCreateView uses, and OnResume and OnPause need that adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Assessments.Core.AnimalDetail;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Assessments.UI.AnimalDetail
{
    public class AnimalDetailFragment : PropertyEditingFragment
    {
        /// <summary>
        /// Scroll offsets are captured when state is saved and applied to the list children in
        /// OnCreateView; -1 means none has been captured yet.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;

        private bool mSaveWeight = false;
        
        /// <summary>
        /// Stays true until a fetch finishes without being cancelled, and OnResume fetches only
        /// while it is set.
        /// </summary>
        private bool mIsFirstLoad;
        private string mId;
        private string mAssessmentId;
        private int mAnimalIndex;

        private AnimalDetailController mController;

        private AnimalDetailAdapter mAdapter;
        private ModelData<AnswerGroup> mData;
        private AnswerGroup mAnswerGroup;

        /// <summary>
        /// Holds per-property editing states shared by reference with the adapter; HandleSave reads
        /// their errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // The progress bar updates only when the value actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public ModelData<AnswerGroup> Data
        {
            get => mData;
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // Posts to the UI thread and touches the progress bar only while resumed. OnResume
            // calls this again, so a change made while paused shows on return.
            RunOnUiThread(
                () =>
                {
                    if (IsResumed)
                    {
                        mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                    }
                });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(
                () =>
                {
                    // The adapter is updated only once the view exists and the fragment is
                    // resumed; OnResume repeats this call.
                    if (IsResumed && mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                });
        }

        /// <summary>
        /// The argument keys match those OnCreate reads. isFirstLoad starts true so the first
        /// resume fetches the data.
        /// </summary>
        internal static AnimalDetailFragment NewInstance(string id = null, string assessmentId = null, int animalIndex = 0, bool saveWeight = false, AnswerGroup answerGroup = null)
        {
            AnimalDetailFragment f = new AnimalDetailFragment();
            Bundle args = new Bundle();
            args.PutBoolean("save_weight", saveWeight);
            args.PutBoolean("isFirstLoad", true);
            args.PutInt("animal_index", animalIndex);
            args.PutString("answer_group_id", id);
            args.PutString("assessment_id", assessmentId);
            args.PutString("answer_group", answerGroup.Serialize());
            f.Arguments = args;
            return f;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while a view exists; otherwise the last captured or restored
            // values are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);

            outState.PutBoolean("save_weight", mSaveWeight);

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutInt("animal_index", mAnimalIndex);
            outState.PutString("answer_group_id", mId);
            outState.PutString("assessment_id", mAssessmentId);
            outState.PutString("answer_group", mAnswerGroup.Serialize());

            // The model is stored through the controller's own serialization, and the editing
            // states are refreshed from the adapter before being stored.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // The controller comes from the app's container and must exist before the title is set
            // or any state is restored.
            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<AnimalDetailController>();
            
            ActionBarTitle = mController.Title;
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mSaveWeight = savedInstanceState.GetBoolean("save_weight");

                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The loading flag is reset instead of read back. A fetch cut off by OnPause left
                // mIsFirstLoad true, so OnResume starts it again.
                IsLoading = false;

                mAnimalIndex = savedInstanceState.GetInt("animal_index");
                mId = savedInstanceState.GetString("answer_group_id");
                mAssessmentId = savedInstanceState.GetString("assessment_id");
                mAnswerGroup = savedInstanceState.GetString("answer_group").Deserialize<AnswerGroup>();

                // The second argument is true when no answer group id was given; the same flag
                // goes to the controller in SetData.
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"), string.IsNullOrEmpty(mId), mAnimalIndex);

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mSaveWeight = Arguments.GetBoolean("save_weight");

                mIsFirstLoad = Arguments.GetBoolean("isFirstLoad");
                mAnimalIndex = Arguments.GetInt("animal_index");
                mId = Arguments.GetString("answer_group_id");

                mAssessmentId = Arguments.GetString("assessment_id");
                mAnswerGroup = Arguments.GetString("answer_group").Deserialize<AnswerGroup>();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_animal_detail, container, false);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.assessmentinfo_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.assessmentinfo_progressbar);
            
            // The adapter is built once per fragment instance and reused when the view is
            // recreated, so it keeps its editing states. It reads mViewStates, so OnCreate must
            // run first.
            if (mAdapter == null)
            {
                Adapter = mAdapter = new AnimalDetailAdapter(Data);
                mAdapter.ViewStates = mViewStates;
            }
            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // The handler is subscribed here and removed in OnPause, so only one handler stays
            // attached across resume cycles.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                var result = await mController.GetData(mAnimalIndex, mId, mAssessmentId, mAnswerGroup);
                HandleGetData(result);

                // A fetch cancelled by OnPause leaves the flag set so the next resume retries;
                // success or error clears it.
                mIsFirstLoad = result.IsCancelled;

                IsLoading = false;
            }
            // Pushes data and loading state that arrived before the fragment was resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.RowClicked -= HandleRowClick;
            // Stops controller work while the fragment is not in the foreground; the retry rule in
            // OnResume covers a fetch cut off here.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_assessment_info, menu);
            // The save item is cached so OnOptionsItemSelected can match it by id.
            mMenuSave = menu.FindItem(Resource.Id.silo_activity_add_menu_save);
            
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                HandleSave();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            HandleSave();
        }

        private void HandleGetData(MilezoEventArgs<ModelData<AnswerGroup>> e)
        {
            switch (e.State)
            {
                // Assigning Data pushes the model into the adapter. Any state other than success
                // or error leaves Data unchanged.
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                // A successful save returns the result to the caller and closes the screen.
                case ResultState.Success:
                    PostResultBack();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void PostResultBack()
        {
            // Activity is null once the fragment is detached, and in that case nothing is
            // returned.
            if (Activity != null)
            {
                var intent = new Android.Content.Intent();
                // The result extras use the activity's keys for the model id, the save-weight flag
                // and the serialized model.
                intent.PutExtra(AnimalDetailActivity.BUNDLE_ANSWER_GROUP_ID, Data.Model.Id);
                intent.PutExtra(AnimalDetailActivity.BUNDLE_SAVE_WEIGHT, mSaveWeight);
                intent.PutExtra(AnimalDetailActivity.BUNDLE_ANSWER_GROUP, Data.Model.Serialize());
                Activity.SetResult(Android.App.Result.Ok, intent);
                Activity.Finish();
            }
        }

        private async void SetData()
        {
            // Blocks a second save, or a save during the initial fetch, while a request is
            // running.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var result = await mController.SetData(Data, string.IsNullOrEmpty(mId));
            HandleSetData(result);
            IsLoading = false;
        }

        private void HandleSave()
        {
            // There is nothing to save before the data has loaded.
            if (Data == null)
            {
                return;
            }

            // The first property with a validation error blocks the save, and its message is
            // shown.
            var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                return;
            }

            // With the save-weight flag set, the model is stored through the controller and
            // returned only on success. Otherwise the edited model is returned directly without
            // being saved.
            if (this.mSaveWeight)
            {
                SetData();
            }
            else
            {
                PostResultBack();
            }
        }
    }
}
