/*
 * Edits one treatment record, identified by the id passed in the fragment's arguments, through a
 * controller that loads, updates and deletes it and an adapter that shows its properties in a
 * RecyclerView. OnCreate obtains the controller and restores or sets up state, OnCreateView builds
 * the adapter and hands it the per-property view states, OnResume subscribes to adapter events and
 * loads the record, and OnPause unsubscribes and cancels pending requests. Data, dirty flag,
 * scroll offsets and view states survive recreation through the saved-instance bundle. A
 * successful save or delete sets an OK result and closes the hosting activity, and failures show
 * an alert.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Support.V7.Widget;
    using Android.Views;
    using MILEZO.MOB.Core.Resources;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Permissions;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
    using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
    using MILEZO.MOB.UI;
    using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
    using MILEZO.MOB.UI.Widget;
    using MILEZO.MOB.UI.Property;
    using MILEZO.MOB.UI.Property.UI;
    using global::MOB.Common.Data;
    using Resource = MILEZO.MOB.Plugins.Productions.UI.Resource;

    internal abstract class BaseTreatmentEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, ITreatment, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        #region UI

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        #endregion

        #region Data

        /// <summary>
        /// -1 means no offset has been recorded yet; OnSaveInstanceState overwrites these from the
        /// RecyclerView when it exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Stays true until a load finishes without being cancelled, so a load cut off by OnPause
        /// is retried on the next OnResume.
        /// </summary>
        private bool mIsFirstLoad = true;

        protected BaseTreatmentController<TData, TDataManager> mController;

        protected BaseTreatmentEditAdapter<TData> mAdapter;

        private TreatmentData<TData> mData;
        private string mId;
        private bool mIsLoading;
        private bool mIsDirty;

        /// <summary>
        /// Editing state per property id, including validation errors; handed to the adapter in
        /// OnCreateView, read back from it when saving state, and checked by SetData before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        public abstract BaseTreatmentController<TData, TDataManager> GetController();

        public abstract BaseTreatmentEditAdapter<TData> GetAdapter();

        public bool IsLoading
        {
            get { return mIsLoading; }
            // The loading indicator is refreshed only when the value actually changes.
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public TreatmentData<TData> Data
        {
            get { return mData; }
            // Assigning new data pushes its model data into the adapter through UpdateUiData.
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike the other setters, this refreshes the Save item on every assignment, even
            // when the value is unchanged.
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        #endregion

        private void UpdateUiLoading()
        {
            // UI updates run on the UI thread and are dropped while the fragment is not resumed;
            // OnResume calls all three updaters at its end so dropped updates are reapplied.
            RunOnUiThread(() =>
            {
                if (!IsResumed) return;

                mProgressBar.Visibility = IsLoading ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (!IsResumed) return;

                if (mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (!IsResumed) return;

                if (mMenuSave != null)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        #region Lifecycle

        /// <summary>
        /// The id is stored under the "mId" key, which OnCreate reads from Arguments when there is
        /// no saved state.
        /// </summary>
        public static Bundle CreateArgument(string id)
        {
            Bundle bundle = new Bundle();
            bundle.PutString("mId", id);

            return bundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // Offsets are taken from the live list so the restored view reopens near the same
                // scroll position.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("IsLoading", IsLoading);

            // The controller turns the data into a string for the bundle, and RestoreInstance in
            // OnCreate reverses it.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", ObjectToJsonExtensions.Serialize(mViewStates));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller must exist before restoring, since RestoreInstance rebuilds Data from
            // the saved string.
            mController = this.GetController();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                // Any request that was running is not resumed after recreation; if it had not
                // completed, the restored mIsFirstLoad makes OnResume load again.
                IsLoading = false;

                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));

                mViewStates = ObjectToJsonExtensions.Deserialize<Dictionary<string, PropertyEditingState>>(savedInstanceState.GetString("ViewStates"));

            }
            else
            {
                mId = Arguments.GetString("mId");

                // An empty placeholder until the load in OnResume replaces it; the Data setter's
                // UI update is dropped here because the fragment is not yet resumed.
                Data = new TreatmentData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var v = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // The base class's Adapter and this class's mAdapter refer to the same adapter
            // instance.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // With no saved state these offsets are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            //Ref: https://stackoverflow.com/questions/40584424/simple-divider-line-in-recyclerview
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // The options menu appears only with write permission, the same check that gates
            // OnCreateOptionsMenu and the adapter's editable rows.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

            return v;
        }

        /// <summary>
        /// Handlers are attached before loading so edits made after the data arrives are tracked.
        /// If OnPause cancels the request, IsCancelled is true, mIsFirstLoad stays true and the
        /// next resume loads again.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var activityData = await mController.GetEditData(mId);
                HandleGetData(activityData);
                mIsFirstLoad = activityData.IsCancelled;
                IsLoading = false;
            }

            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Mirrors the subscriptions in OnResume so handlers are not attached twice after a
            // pause and resume.
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);

                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // mMenuSave and mMenuDelete are assigned only in OnCreateOptionsMenu, which inflates
            // the menu only with write permission.
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller returns the ids of properties affected by this change, and the
            // adapter redraws only those visible rows.
            var list = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
            mAdapter.NotifyPropertyChanged(list);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = isDirty;
        }

        #region Set data

        private async void SetData()
        {
            // The first error found in the dictionary's enumeration order blocks the save, and its
            // message is shown instead of sending the update.
            var errorInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (errorInfo != null)
            {
                CreateAndShowAlert(
                    Strings.App_Error_Title,
                    errorInfo.Message,
                    Strings.App_OK);

                return;
            }

            IsLoading = true;
            var eventArgs = await mController.UpdateData(Data.ModelData);
            HandleSetData(eventArgs);
            IsLoading = false;
        }

        /// <summary>
        /// Deletion by the model's Id runs only after the user confirms; cancelling does nothing.
        /// </summary>
        private void DeleteData()
        {
            CreateAndShowAlert(
                Strings.App_Confirmation,
                Strings.App_AreYouSure_Delete,
                Strings.App_OK,
                async (s, e) =>
                {
                    IsLoading = true;
                    var eventArgs = await mController.DeleteData(Data.ModelData.Model.Id);
                    HandleRemoveData(eventArgs);
                    IsLoading = false;
                },
                Strings.App_Cancel);
        }

        #endregion

        #region Handle callback

        private void HandleGetData(MilezoEventArgs<TreatmentData<TData>> e)
        {
            // A state other than Success or Error leaves Data unchanged and shows nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(
                            Strings.App_Error_Title,
                            e.ErrData.Message,
                            Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // When the fragment is detached, Activity is null and the result is not
                    // delivered.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            // On success, handled the same way as a save: OK result and the hosting activity
            // closes.
            switch (e.State)
            {
                case ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
            }
        }

        #endregion
    }
}
