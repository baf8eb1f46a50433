/*
 * Shows and edits one assessment's properties in a recycler list, creating a new assessment when
 * no id is given and updating an existing one otherwise. An AssessmentInfoController taken from
 * the app container does the loading, saving, property-change rules and state serialization, while
 * the fragment keeps the data, the loading flag and the per-field editing states and pushes them
 * into the adapter. Data is fetched on resume while mIsFirstLoad is set, handlers are attached in
 * OnResume and removed in OnPause, and OnPause also cancels pending requests. Saving checks field
 * errors first; for a new assessment it shows a credit dialog, and closing that dialog triggers
 * the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Assessments.Core.Infos;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Assessments.UI.Infos
{
    public class AssessmentInfoFragment : PropertyEditingFragment
    {
        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        MilezoButton mBtnAdd;
        IMenuItem mMenuSave;

        AssessmentInfoController mController;
        AssessmentInfoDetailAdapter mAdapter;
        /// <summary>
        /// Scroll offsets in pixels, kept across recreation and applied to the list in
        /// OnCreateView; both stay -1 until a saved value is read.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;
        string mId;
        /// <summary>
        /// Set while the initial fetch is still owed; it starts true from the NewInstance arguments
        /// and is cleared only by a fetch that was not cancelled.
        /// </summary>
        bool mIsFirstLoad;

        /// <summary>
        /// Editing state per property key, handed to the adapter when the adapter is created and
        /// read back from it when state is saved; HandleSave looks here for field errors.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar, so assigning the same value twice
                // does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        ModelData<Assessment> mData;
        public ModelData<Assessment> Data
        {
            get
            {
                return mData;
            }
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        void UpdateUiLoading()
        {
            // Posted to the UI thread because the setter also runs after an await. The IsResumed
            // check matters in OnCreate, where the views do not exist yet; OnResume calls this
            // again to catch up.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // The adapter receives data only while resumed and once it exists; changes made
                // before that are pushed by the call at the end of OnResume.
                if (IsResumed && mAdapter != null)
                    mAdapter.Datas = mData;
            });
        }

        /// <summary>
        /// A null or empty id means a new assessment; isFirstLoad starts true so that the first
        /// resume fetches data.
        /// </summary>
        internal static AssessmentInfoFragment NewInstance(string id = null)
        {
            AssessmentInfoFragment fragment = new AssessmentInfoFragment();
            Bundle bundle = new Bundle();
            bundle.PutString("id", id);
            bundle.PutBoolean("isFirstLoad", true);
            fragment.Arguments = bundle;
            return fragment;
        }

        #region Init
        /// <summary>
        /// Live scroll offsets are read from the list when it exists, otherwise the last known
        /// values are kept. Data goes through the controller and view states through Serialize,
        /// matching the restore in OnCreate.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Scroll position
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("id", mId);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", mController.SaveInstanceState(Data));
            // View states
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is fetched before any state is restored because restoring Data goes
            // through it.
            mController = AppState.Instance.Container.GetInstance<AssessmentInfoController>();
            ActionBarTitle = mController.Title;
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("id");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // Reset to false on both paths, since OnPause cancels any request that was
                // running.
                IsLoading = false;
                // The second argument tells the controller whether this is a new assessment, that
                // is, whether the id is empty.
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"),
                    string.IsNullOrEmpty(mId));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString("id");
                mIsFirstLoad = Arguments.GetBoolean("isFirstLoad");
                IsLoading = false;
                Data = new ModelData<Assessment>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_assessment_info, container, false);
            mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.assessmentinfo_recyclerview);
            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.assessmentinfo_progressbar);
            mBtnAdd = v.FindViewById<MilezoButton>(Resource.Id.assessmentinfo_btn_add);
            // The adapter is created once per fragment instance and reused when the view is
            // rebuilt, so its data and view states survive view recreation.
            if (mAdapter == null)
            {
                Adapter = mAdapter = new AssessmentInfoDetailAdapter(Data);
                mAdapter.ViewStates = mViewStates;
            }
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Shifts the list's children by the saved offsets; without a saved state both values
            // are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Without an id the screen creates an assessment and saves through the add button;
            // with an id it saves through the options menu save item instead.
            if (string.IsNullOrEmpty(mId))
            {
                mBtnAdd.Visibility = ViewStates.Visible;
                HasOptionsMenu = false;
            }
            else
            {
                mBtnAdd.Visibility = ViewStates.Gone;
                HasOptionsMenu = true;
            }
            return v;
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }
        public override async void OnResume()
        {
            base.OnResume();
            // Handlers are attached here and detached in OnPause, so they fire only while the
            // fragment is in the foreground.
            mBtnAdd.Click += BtnAdd_Click;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            mAdapter.RowClicked += HandleRowClick;
            if (mIsFirstLoad)
            {
                IsLoading = true;
                // mIsFirstLoad stays set only if the fetch was cancelled: if the screen pauses
                // first, CancelAllRequests runs, and the next resume fetches again.
                var result = await mController.GetData(mId);
                HandleGetData(result);
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }
            // Pushes data and loading state that may have been skipped while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }
        public override void OnPause()
        {
            base.OnPause();
            mBtnAdd.Click -= BtnAdd_Click;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
            mAdapter.RowClicked -= HandleRowClick;
            // Cancels pending controller requests when the screen leaves the foreground.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_assessment_info, menu);
            mMenuSave = menu.FindItem(Resource.Id.silo_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the save item is handled here; any other item falls through to the base class.
            if (mMenuSave.ItemId == item.ItemId)
            {
                HandleSave();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region Methods
        void HandleAfterPropertyChanged(IObjProperty obj)
        {
            // The controller returns the ids of the properties affected by this change, and only
            // those rows are refreshed.
            var updateIds = mController.HandleOnPropertyChanged(obj.Metadata.Id, Data);
            mAdapter.NotifyPropertyChanged(updateIds);
        }

        void BtnAdd_Click(object sender, EventArgs e)
        {
            HandleSave();
        }

        void HandleGetData(MilezoEventArgs<ModelData<Assessment>> e)
        {
            // Only Success and Error are handled; any other state leaves the current data as it
            // is.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // On success the activity is closed with an Ok result. For a new assessment,
                    // the question screen is then started with the id taken from the saved model.
                    if (Activity != null)
                    {
                        Activity.SetResult(Android.App.Result.Ok, new Android.Content.Intent());
                        Activity.Finish();
                    }
                    if (string.IsNullOrEmpty(mId))
                    {
                        // Next step is creation assessment questions
                        Android.Content.Intent assessmentQuestionIntent = new Android.Content.Intent(Context,
                        typeof(MILEZO.MOB.Plugins.Assessments.UI.Questions.AssessmentQuestionActivity));
                        assessmentQuestionIntent.PutExtra(MILEZO.MOB.Plugins.Assessments.UI.Questions.AssessmentQuestionActivity.BUNDLE_ASSESSMENT_ID, mData.Model.Id);
                        StartActivity(assessmentQuestionIntent);
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        /// <summary>
        /// async void so that click and dialog handlers can call it. The IsLoading check drops
        /// repeated taps while a save is in flight, and the second argument marks a new assessment.
        /// </summary>
        async void SetData()
        {
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            HandleSetData(await mController.SetData(Data, string.IsNullOrEmpty(mId)));
            IsLoading = false;
        }

        void HandleSave()
        {
            // Takes the first field that has a validation error; any such error blocks the save
            // and its message is shown instead.
            var error = mViewStates.Where(vs => vs.Value.HasError)
                 .Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
            }
            else
            {
                if (string.IsNullOrEmpty(mId))
                {
                    // For a new assessment the save waits for the credit dialog to close; the
                    // handler ignores the dismissal details and always calls SetData.
                    EventHandler<DialogDismissEventArgs> eventHandler = (s, evt) =>
                    {
                        SetData();
                    };
                    var newDrawThisYearDialog = Questions.AssessmentCreditDialog.NewInstance();
                    newDrawThisYearDialog.DismissedEventHandler = eventHandler;
                    ShowDialog(newDrawThisYearDialog, string.Empty);
                }
                else
                {
                    SetData();
                }
            }
        }
        #endregion
    }
}
