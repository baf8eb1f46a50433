/*
 * Edit screen for a house-empty record, driven by a controller and an adapter that subclasses
 * supply. On the first resume it loads the record by the id passed in its arguments. It shows the
 * record's properties in the list and saves or deletes through the controller, finishing the
 * activity with an Ok result on success. Scroll offsets, the id, the flags, the data (serialized
 * by the controller) and the per-property view states go into the saved-instance bundle and are
 * restored in OnCreate. Adapter events are attached in OnResume and detached in OnPause, where
 * pending controller requests are also cancelled.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MOB.Common.Error;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit
{
    internal abstract class BaseHouseEmptyEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IHouseEmpty, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        #region Views
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;
        #endregion

        #region Vars
        protected
            BaseHouseEmptyController<TData, TDataManager>
            mController;

        protected
            BaseHouseEmptyEditAdapter<TData>
            mAdapter;

        /// <summary>
        /// Stays true until a load finishes without being cancelled, and decides whether OnResume
        /// fetches the record.
        /// </summary>
        bool
            mIsFirstLoad = true;


        /// <summary>
        /// These stay -1 until a save reads them from the list; OnCreateView applies them as child
        /// offsets.
        /// </summary>
        int
            mScrollX = -1,
            mScrollY = -1;


        HouseEmptyData<TData>
            mData;


        /// <summary>
        /// The record id, read from the arguments or the saved state and passed to GetEditData.
        /// </summary>
        string
            mId;


        bool
            mIsLoading,
            mIsDirty;


        /// <summary>
        /// Editing state per property key, shared with the adapter. SetData scans it for errors
        /// before saving, and it is serialized into the saved state.
        /// </summary>
        Dictionary<string, PropertyEditingState>
            mViewStates;
        #endregion

        /// <summary>
        /// Called once in OnCreate; title, restore, loading, permissions and saving all go through
        /// the returned controller.
        /// </summary>
        public abstract
            BaseHouseEmptyController<TData, TDataManager>
            GetController();

        /// <summary>
        /// Called in every OnCreateView, so a recreated view gets a fresh adapter.
        /// </summary>
        public abstract
            BaseHouseEmptyEditAdapter<TData>
            GetAdapter();

        /// <summary>
        /// The progress bar is refreshed only when the value actually changes.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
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
        /// A new reference is pushed into the adapter; assigning the same instance does nothing.
        /// </summary>
        public HouseEmptyData<TData> Data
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

        /// <summary>
        /// Unlike the other setters, this one refreshes the save item even when the value is
        /// unchanged.
        /// </summary>
        bool IsDirty
        {
            get
            {
                return mIsDirty;
            }
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        void UpdateUiLoading()
        {
            // UI updates are posted to the UI thread and skipped while the fragment is not
            // resumed; OnResume calls them all again, so state set earlier still appears.
            RunOnUiThread(
                () =>
                {
                    if (IsResumed)
                    {
                        mProgressBar.Visibility =
                        (
                            IsLoading
                        )
                        ?
                        ViewStates.Visible
                        :
                        ViewStates.Gone
                        ;
                    }
                }
            );
        }

        void UpdateUiData()
        {
            RunOnUiThread(
                () =>
                {
                    if (
                        IsResumed &&
                        mAdapter != null
                    )
                    {
                        mAdapter.Datas = Data.ModelData;
                    }
                }
            );
        }

        void UpdateUiMenuSave()
        {
            RunOnUiThread(
                () =>
                {
                    if (
                        IsResumed &&
                        mMenuSave != null
                    )
                    {
                        // Save is enabled only when something is dirty and the controller grants
                        // write permission.
                        mMenuSave.SetEnabled(
                            IsDirty &&
                            mController.HasWritePermission
                        );
                    }
                }
            );
        }
        
        void UpdateUiMenuDelete()
        {
            RunOnUiThread(
                () =>
                {
                    if (
                        IsResumed &&
                        mMenuDelete != null
                    )
                    {
                        // The controller decides delete permission from the loaded model; before a
                        // load, the null-conditional chain passes null.
                        mMenuDelete.SetEnabled(
                            mController.HasDeletePermission(
                                Data?.ModelData?.Model
                            )
                        );
                    }
                }
            );
        }

        public static Bundle CreateArgument(
            string id
        )
        {
            // The key "mId" must match the one OnCreate reads from Arguments.
            Bundle result = new Bundle();

            result.PutString("mId", id);

            return result;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets come from the live list. If the view is gone, the last stored values are
            // saved again.
            if (
                mRecyclerView != null
            )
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

            // The controller turns the data into a string; OnCreate hands that string back to
            // RestoreInstance.
            outState.PutString(
                "Data",
                mController.SaveInstanceState(Data)
            );

            // The adapter's view states hold the latest edits, so they replace the field before
            // serializing.
            if (mAdapter != null)
            {
                mViewStates =
                    mAdapter.ViewStates;
            }

            outState.PutString(
                "ViewStates",
                mViewStates.Serialize()
            );
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller must exist before the title is set or any state is restored, since
            // both use it.
            mController = GetController();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mId = savedInstanceState.GetString("mId");

                mIsFirstLoad =
                    savedInstanceState.GetBoolean("mIsFirstLoad");

                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                // A request in progress does not outlive the old instance, so loading starts
                // cleared and the user can run the action again.
                IsLoading = false;

                // Setting Data here posts a UI update that does nothing yet, because the fragment
                // is not resumed; OnResume pushes it to the adapter later.
                Data =
                    mController.RestoreInstance(
                        savedInstanceState.GetString("Data")
                    );

                mViewStates =
                    savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // On a fresh start the id comes from CreateArgument's bundle. Data is an empty
                // placeholder until OnResume loads the record.
                mId = Arguments.GetString("mId");

                Data =
                    new HouseEmptyData<TData>();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState
        )
        {
            var
                result =
                    inflater.Inflate(
                        Resource.Layout.fragment_production_activity,
                        null
                    );

            mRecyclerView =
                result.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            mProgressBar =
                result.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // The same adapter goes to the base class and to the field. Giving it the shared
            // view-state dictionary keeps edit and error states across view recreation.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(
                new LinearLayoutManager(
                    Activity,
                    LinearLayoutManager.Vertical,
                    false
                )
            );

            // Restored offsets are applied to the children right after the layout manager is
            // attached.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(
                new MILEZODividerItemDecoration(
                    Activity,
                    MILEZODividerItemDecoration.VERTICAL_LIST,
                    Resource.Drawable.app_vertical_divider
                )
            );

            // The options menu is requested only with write permission. Otherwise mMenuSave and
            // mMenuDelete stay null, and their updates are skipped.
            HasOptionsMenu =
                MilezoPermissionUtil.HasPermission(
                    MilezoPermissionUtil.WRITE_BROILER_ACTIVITY
                );

            return result;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached on every resume and removed in OnPause, so each subscription
            // is paired.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                // The fragment can pause while this awaits; OnPause cancels the request, and a
                // cancelled result keeps the first-load flag set.
                MilezoEventArgs<HouseEmptyData<TData>>
                    getData =
                        await mController.GetEditData(mId);

                HandleGetData(getData);

                // This flag is cleared even when the load returns an error, so a failed load is
                // not retried on the next resume; a cancelled load is.
                mIsFirstLoad = getData.IsCancelled;

                IsLoading = false;
            }

            // These run after any load, so state restored in OnCreate or just loaded reaches the
            // adapter, progress bar and menu items.
            UpdateUiData();

            UpdateUiLoading();

            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            // Cancels loads, saves and deletes still pending on the controller when the screen
            // leaves the foreground.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(
            IMenu menu,
            MenuInflater inflater
        )
        {
            if (
                MilezoPermissionUtil.HasPermission(
                    MilezoPermissionUtil.WRITE_BROILER_ACTIVITY
                )
            )
            {
                // Permission is checked again when the menu is built; without it no menu items are
                // created.
                inflater.Inflate(
                    Resource.Menu.menu_production_activity_edit,
                    menu
                );

                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                UpdateUiMenuSave();
                UpdateUiMenuDelete();
            }
        }

        public override bool OnOptionsItemSelected(
            IMenuItem item
        )
        {
            // The chosen item is matched by id against the two items found when the menu was
            // inflated.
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
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// The controller returns the ids of every property affected by this change, and only those
        /// rows are refreshed. Subclasses may override this.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(
            IObjProperty property
        )
        {
            List<string> propChangedList =
                mController.HandleOnPropertyChanged(
                    property.Metadata.Id,
                    Data.ModelData
                );

            mAdapter.NotifyPropertyChanged(
                propChangedList
            );
        }

        void HandlePropertyIsDirty(
            IObjProperty property,
            bool isDirty
        )
        {
            // The screen flag takes the value from the latest event only; if one property reports
            // true and another later reports false, the flag becomes false.
            IsDirty = isDirty;
        }

        async void SetData()
        {
            // The first property with a validation error blocks the save: its message is shown and
            // no request is sent.
            var
                error =
                mViewStates.Select(
                        vs => vs.Value
                    )
                    .Where(
                        vs => vs.HasError
                    )
                    .Select(
                        vs => vs.ErrorInfo
                    )
                    .FirstOrDefault();

            if (error != null)
            {
                CreateAndShowAlert(
                    Strings.App_Error_Title,
                    error.Message,
                    Strings.App_OK
                );

                return;
            }

            IsLoading = true;

            // The whole model data is sent, not only the dirty properties.
            var
                setData =
                    await mController.UpdateData(
                        Data.ModelData
                    );

            HandleSetData(setData);

            IsLoading = false;
        }

        void DeleteData()
        {
            // The delete request runs only from the dialog's OK button; Cancel just closes the
            // dialog.
            EventHandler<Android.Content.DialogClickEventArgs>
                eh =
                async (s, e) =>
                {
                    IsLoading = true;

                    var
                        removeData =
                            await mController.DeleteData(
                                Data.ModelData.Model.Id
                            );

                    HandleRemoveData(removeData);

                    IsLoading = false;
                };

            CreateAndShowAlert(
                Strings.App_Confirmation,
                Strings.App_AreYouSure_Delete,
                Strings.App_OK,
                eh,
                Strings.App_Cancel
            );
        }

        void HandleGetData(
            MilezoEventArgs<HouseEmptyData<TData>> e
        )
        {
            // On Ok, Data is replaced, which pushes the new model into the adapter. On Error, an
            // alert is shown and the placeholder data stays. Other states, such as a cancelled
            // load, change nothing.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:

                    Data = e.Data;

                    break;

                case global::MOB.Common.Data.ResultState.Error:

                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK
                    );

                    break;
            }
        }

        void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                // On success the host activity gets an Ok result and closes; when detached, with
                // Activity null, nothing happens. On Error the screen stays open so the user can
                // retry.
                case global::MOB.Common.Data.ResultState.Ok:

                    if (Activity != null)
                    {
                        Activity.SetResult(
                            Result.Ok,
                            new Intent()
                        );

                        Activity.Finish();
                    }

                    break;

                case global::MOB.Common.Data.ResultState.Error:

                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK
                    );

                    break;
            }
        }

        void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                // Same outcome handling as a save: an Ok result and close on success, an alert on
                // error.
                case global::MOB.Common.Data.ResultState.Ok:

                    if (Activity != null)
                    {
                        Activity.SetResult(
                            Result.Ok,
                            new Intent()
                        );

                        Activity.Finish();
                    }

                    break;

                case global::MOB.Common.Data.ResultState.Error:

                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK
                    );

                    break;
            }
        }
    }
}
