/*
 * Drives an edit screen for one move-out record. On first resume it asks a subclass-supplied
 * controller to load the record by id, then hands the model to a subclass-supplied adapter that
 * shows editable property rows in a list. It tracks loading, dirty and per-row validation state.
 * Row edits come back as adapter events and go through the controller, which may name further
 * properties for the adapter to refresh. Save and delete pass through confirmation dialogs, call
 * the controller asynchronously, and on success close the hosting activity with an OK result. Id,
 * flags, data, row states and scroll offsets go into the saved-instance bundle.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Permissions;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    /// <summary>
    /// Subclasses pick the concrete move-out and house-empty model and manager types and supply the
    /// controller and adapter through the two abstract getters. GetController is called in OnCreate
    /// and GetAdapter in OnCreateView, so the controller exists before any view is built.
    /// </summary>
    internal abstract class BaseMoveOutEditFragment<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> : PropertyEditingFragment
        where TData : class, IMoveOut, new()
        where TDataManager : IFarmContextModelManager<TData>
        where THouseEmptyData : class, IHouseEmpty, new()
        where THouseEmptyDataManager : IFarmContextModelManager<THouseEmptyData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        /// <summary>
        /// Both menu items stay null until OnCreateOptionsMenu inflates the menu, which only
        /// happens with the write permission; the UpdateUiMenu methods skip them while null.
        /// </summary>
        protected IMenuItem mMenuSave;
        protected IMenuItem mMenuDelete;

        protected BaseMoveOutController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> mController;
        protected BaseMoveOutEditAdapter<TData> mAdapter;

        public abstract BaseMoveOutController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> GetController();
        public abstract BaseMoveOutEditAdapter<TData> GetAdapter();

        private MoveOutData<TData> mData;
        /// <summary>
        /// Record id, taken from the "mId" argument written by CreateArgument or from saved state,
        /// and passed to GetEditData.
        /// </summary>
        private string mId;
        /// <summary>
        /// Starts true so the first OnResume loads the record; it is saved and restored, so a
        /// recreated fragment whose data already loaded skips the reload.
        /// </summary>
        private bool mIsFirstLoad = true;
        private bool mIsLoading;
        private bool mIsDirty;
        /// <summary>
        /// Per-property editing state keyed by string. OnCreateView hands this same dictionary to
        /// the adapter, and the save paths scan it for the first entry with an error.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Both stay -1 until OnSaveInstanceState reads the list offsets; OnCreateView applies them
        /// as child offsets.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// The progress bar is refreshed only when the value actually changes.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        /// <summary>
        /// The adapter is refreshed only when the assigned value differs under the != operator.
        /// </summary>
        public MoveOutData<TData> Data
        {
            get { return mData; }
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Unlike IsLoading, every assignment refreshes the save item, even when the value is
        /// unchanged.
        /// </summary>
        private bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        private void UpdateUiLoading()
        {
            // Posting to the UI thread lets async continuations call this safely from anywhere.
            // The IsResumed check skips the views while the fragment is not resumed, and OnResume
            // calls it again to catch up.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // mAdapter is null before OnCreateView, so data set in OnCreate reaches the list
                // through the UpdateUiData call in OnResume.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null)
                {
                    // Save is enabled only while an edit is pending and the controller reports
                    // write permission.
                    mMenuSave.SetEnabled(IsDirty && mController.HasWritePermission);
                }
            });
        }

        private void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuDelete != null)
                {
                    // Before any data loads, the null-conditional chain passes a null model to
                    // HasDeletePermission.
                    mMenuDelete.SetEnabled(mController.HasDeletePermission(Data?.ModelData?.Model));
                }
            });
        }

        /// <summary>
        /// The "mId" key matches the one OnCreate reads from Arguments.
        /// </summary>
        public static Bundle CreateArgument(string id)
        {
            var args = new Bundle();
            args.PutString("mId", id);
            return args;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Offsets are read from the live list; without a view, the last stored values are
            // saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns Data into a string here, and RestoreInstance turns it back in
            // OnCreate.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            if (mAdapter != null)
            {
                // Taking the adapter's current states keeps row edits and errors across
                // recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = GetController();
            ActionBarTitle = mController.Title;
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                // No earlier load carries over. If mIsFirstLoad was restored as true, OnResume
                // starts the load again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // Fresh start: the id comes from the arguments, and Data holds an empty container
                // until the load finishes.
                mId = Arguments.GetString("mId");
                Data = new MoveOutData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // The adapter is assigned to both the base Adapter property and mAdapter.
            Adapter = mAdapter = GetAdapter();
            // Sharing the dictionary by reference means validation state set by rows is visible to
            // the save checks.
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // The options menu is requested only with the write-broiler-activity permission, the
            // same check OnCreateOptionsMenu makes.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);
            return v;
        }

        /// <summary>
        /// Adapter handlers are attached on every resume and detached in OnPause, so each
        /// subscription is balanced. The trailing UpdateUi calls repaint the list, progress bar and
        /// menu from current state, including data restored from the bundle.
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
                // The fragment can pause during this await; OnPause then cancels the request.
                var result = await mController.GetEditData(mId);
                HandleGetData(result);
                // The flag is cleared only after the load completes; a cancelled load leaves it set.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override void OnPause()
        {
            // Pending controller requests are cancelled so their results do not arrive while the
            // screen is paused.
            base.OnPause();
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without the permission, no menu items exist and both menu fields stay null.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);
                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);
                // The enabled states are applied now, because the items did not exist when earlier
                // updates ran.
                UpdateUiMenuSave();
                UpdateUiMenuDelete();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first row reporting an error blocks saving, and its message is shown.
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                    return true;
                }
                // If the entered number of animals exceeds TotalBird (for example 120 against
                // 100), a warning appears and SetData runs only when the user taps OK; otherwise
                // it runs directly.
                if (Data.ModelData.Model.NumberOfAnimals.Value > Data.ModelData.Model.TotalBird)
                {
                    EventHandler<Android.Content.DialogClickEventArgs> yes = (object obj, Android.Content.DialogClickEventArgs e) =>
                    {
                        SetData();
                    };

                    CreateAndShowAlert(Strings.App_Warning_Title, ProductionsStrings.MoveOut_ExceedBirdCountWarning, Strings.App_OK, yes, Strings.App_Cancel);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The controller updates the model for the changed property and returns the ids of
        /// properties the adapter must redraw.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            List<string> addProperties = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
            mAdapter.NotifyPropertyChanged(addProperties);
        }

        /// <summary>
        /// IsDirty follows the flag from the most recent event, whichever property sent it.
        /// </summary>
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = isDirty;
        }

        /// <summary>
        /// Validation runs again here, so the route through the bird-count warning dialog is
        /// covered too.
        /// </summary>
        protected async void SetData()
        {
            var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                return;
            }
            // Integrated records need an explicit Yes before the update runs. The message changes
            // when the record is synced from that integration.
            if (mController.IsBFNIntegrated(Data.ModelData.Model))
            {
                var yes = new EventHandler<Android.Content.DialogClickEventArgs>
                  (async (s, e) =>
                  {
                      // The same loading and result handling as the non-integrated branch, run
                      // inside the dialog's Yes handler.
                      IsLoading = true;
                      var resultArg = await mController.UpdateData(Data.ModelData);
                      HandleSetData(resultArg);
                      IsLoading = false;
                  });

                string message = ProductionsStrings.BFNConnect_SaveData_WarningMsg;

                if (mController.IsSyncFromBFN(Data.ModelData.Model))
                {
                    message = string.Format(ProductionsStrings.BFNConnect_SaveActivity_Msg, ProductionsStrings.MoveOut_Title);
                }

                CreateAndShowAlert(MILEZO.MOB.Plugins.Productions.Core.Resources.ProductionsStrings.BFNConnect_Integration_Title, message, Strings.App_Yes, yes, Strings.App_No);
            }
            else
            {
                // IsLoading brackets the update so the progress bar shows while the controller
                // works.
                IsLoading = true;
                MilezoEventArgs resultArg = await mController.UpdateData(Data.ModelData);
                HandleSetData(resultArg);
                IsLoading = false;
            }
        }

        protected void DeleteData()
        {
            EventHandler<Android.Content.DialogClickEventArgs> yes = (s, e) =>
            {
                HandleDelete();
            };

            // Integrated records get the integration dialog, and the others get the generic delete
            // confirmation; both call HandleDelete on the positive button.
            if (mController.IsBFNIntegrated(Data.ModelData.Model))
            {
                string message = ProductionsStrings.BFNConnect_SaveData_WarningMsg;

                if (mController.IsSyncFromBFN(Data.ModelData.Model))
                {
                    message = string.Format(ProductionsStrings.BFNConnect_DeleteActivity_Msg, ProductionsStrings.MoveOut_Title);
                }

                CreateAndShowAlert(MILEZO.MOB.Plugins.Productions.Core.Resources.ProductionsStrings.BFNConnect_Integration_Title, message, Strings.App_Yes, yes, Strings.App_No);
            }
            else
            {
                CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, yes, Strings.App_Cancel);
            }
        }

        private async void HandleDelete()
        {
            IsLoading = true;
            // Only the model's Id is sent to the controller for deletion.
            MilezoEventArgs resultArg = await mController.DeleteData(Data.ModelData.Model.Id);
            HandleRemoveData(resultArg);
            IsLoading = false;
        }

        private void HandleGetData(MilezoEventArgs<MoveOutData<TData>> e)
        {
            // Success replaces Data, which refreshes the list; error shows an alert; any other
            // state leaves Data untouched.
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


        private void HandleSetData(MilezoEventArgs e)
        {
            // Success reports Ok to the calling activity and closes it; error keeps the screen
            // open with the message.
            switch (e.State)
            {
                case ResultState.Success:
                    Activity?.SetResult(Android.App.Result.Ok, new Android.Content.Intent());
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            // Handled the same way as a save: Ok result and finish on success, an alert on error.
            switch (e.State)
            {
                case ResultState.Success:
                    Activity?.SetResult(Android.App.Result.Ok, new Android.Content.Intent());
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
    }
}
