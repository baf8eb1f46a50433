/*
 * Drives a screen for editing or deleting one split-gender record. The record id comes from the
 * fragment arguments, and the first OnResume asks the controller for the data, which the adapter
 * then shows as a list of editable properties. Adapter events mark the form dirty, which enables
 * the save item, and they let the controller react to each changed property. Save refuses while
 * any property view state holds an error and otherwise sends the model through the controller,
 * while delete asks for confirmation first. Success of either finishes the host activity with an
 * Ok result, and scroll, id, data and view states are carried across recreation in the
 * saved-instance bundle.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;


using MILEZO.MOB.UI;
using MILEZO.MOB.Core;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit
{
    /// <summary>
    /// Subclasses supply the controller that loads, updates and deletes the data, and the adapter
    /// that renders its properties. GetController is called in OnCreate, and GetAdapter is called
    /// in OnCreateView, once for each view created.
    /// </summary>
    internal abstract class BaseSplitGenderEditFragment<TData, TDataManager> : PropertyEditingFragment
         where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        protected IMenuItem mMenuSave;
        protected IMenuItem mMenuDelete;

        protected BaseSplitGenderController<TData, TDataManager> mController;
        protected BaseSplitGenderEditAdapter<TData> mAdapter;

        private SplitGenderData<TData> mData;
        private string mId;

        /// <summary>
        /// Stays true until a load finishes without being cancelled, so a load cut off by OnPause
        /// is tried again on the next OnResume.
        /// </summary>
        bool mIsFirstLoad = true;
        /// <summary>
        /// -1 means no offset has been measured yet; the value is replaced only when the list view
        /// exists at save time.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;
        bool mIsLoading;
        bool mIsDirty;

        /// <summary>
        /// Holds the editing state of each property, keyed by string. It is handed to the adapter,
        /// carried across recreation as JSON, and read by SetData to find errors.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        public abstract BaseSplitGenderController<TData, TDataManager> GetController();
        public abstract BaseSplitGenderEditAdapter<TData> GetAdapter();

        #region Properties

        public bool IsLoading
        {
            get { return mIsLoading; }
            // Only a real change triggers a UI refresh, so assigning the same value twice does
            // nothing.
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;

                    UpdateUiLoading();
                }
            }
        }

        public SplitGenderData<TData> Data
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
        private bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike the other properties, every assignment refreshes the save item, even when the
            // value is unchanged.
            set
            {
                mIsDirty = value;

                UpdateUiMenuSave();
            }
        }

        #endregion

        #region Update Ui

        private void UpdateUiLoading()
        {
            // Each UI refresh is posted to the UI thread and is skipped while the fragment isn't
            // resumed. OnResume repeats all three refreshes, so state set before then, such as in
            // OnCreate, still reaches the screen.
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mAdapter != null)
                    {
                        // Data is always set before this runs, because OnCreate assigns either the
                        // restored record or a new empty one.
                        mAdapter.Datas = Data.ModelData;
                    }
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mMenuSave != null)
                    {
                        mMenuSave.SetEnabled(IsDirty);
                    }
                }
            });
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// The key must match the one OnCreate reads from Arguments when there is no saved state.
        /// </summary>
        public static Bundle CreateArgument(string id)
        {
            var extras = new Bundle();
            extras.PutString("mId", id);
            return extras;
        }

        #endregion

        #region Override Methods

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // Offsets are measured at save time rather than tracked while scrolling, so they
                // reflect the list position at that moment.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("IsLoading", IsLoading);

            // The controller turns the data into a string for the bundle, and OnCreate later
            // passes that string back to RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));

            if (mAdapter != null)
            {
                // Takes the adapter's current states so that markers from edits made since
                // creation are kept.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", System.ObjectToJsonExtensions.Serialize(mViewStates));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = GetController();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                // A request running at save time was cancelled and is not repeated, so loading
                // starts cleared; OnResume sets it again when the first load is still pending.
                IsLoading = false;
                this.Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // A fresh start needs the arguments built by CreateArgument. The empty record is
                // shown until the first load replaces it.
                mId = this.Arguments.GetString("mId");
                this.Data = new SplitGenderData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            Adapter = mAdapter = GetAdapter();
            // The adapter receives the states restored in OnCreate, so error and dirty markers
            // come back after recreation.
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            // The offsets saved in OnSaveInstanceState are applied to the children right after the
            // adapter is attached.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity,
                        MILEZODividerItemDecoration.VERTICAL_LIST,
                        Resource.Drawable.app_vertical_divider));

            // Without write permission no options menu is requested, so the save and delete items
            // never appear.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached while resumed and detached in OnPause, so repeated resumes
            // don't stack duplicate subscriptions.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                // Example: if the user leaves during this await, OnPause cancels the request and
                // IsCancelled is true. mIsFirstLoad then stays true, and the next resume loads
                // again. An error result counts as finished and is not tried again.
                var result = await mController.GetEditData(mId);

                HandleGetData(result);

                mIsFirstLoad = result.IsCancelled;

                IsLoading = false;
            }

            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            // Outstanding controller requests are cancelled on leaving; a first load that was cut
            // off is retried through mIsFirstLoad.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Permission is checked here as well as in OnCreateView.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // Applies the current dirty state to the new save item at once, because the menu
                // can be created after the form has already changed.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Items are matched by id against those found when the menu was created.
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

        #region Overridable Methods
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller receives the changed property id together with the whole model. It
            // returns ids that are passed to the adapter's NotifyPropertyChanged, so one edit can
            // update other rows.
            var ignorePropertiesId = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);

            mAdapter.NotifyPropertyChanged(ignorePropertiesId);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = isDirty;
        }
        #endregion

        #region Methods
        protected async void SetData()
        {
            // Takes the first view state flagged with an error. Its message is shown, and nothing
            // is sent to the controller.
            var mobErr = mViewStates
                .Where(vs => vs.Value.HasError)
                .Select(vs => vs.Value.ErrorInfo)
                .FirstOrDefault();

            if (mobErr != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, mobErr.Message, Strings.App_OK, null);
                return;
            }

            IsLoading = true;

            var result = await mController.UpdateData(Data.ModelData);

            HandleSetData(result);
            IsLoading = false;
        }

        protected void DeleteData()
        {
            // The delete request runs only when the confirmation's OK button is pressed.
            EventHandler<Android.Content.DialogClickEventArgs> areYouSureDeleteDataHandler = async (s, e) =>
            {
                IsLoading = true;

                // Deletes by the id of the loaded model, not by mId from the arguments.
                var result = await mController.DeleteData(Data.ModelData.Model.Id);

                HandleRemoveData(result);
                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation,
                   Strings.App_AreYouSure_Delete,
                    Strings.App_OK,
                    areYouSureDeleteDataHandler,
                    Strings.App_Cancel);
        }

        private void HandleGetData(MilezoEventArgs<SplitGenderData<TData>> e)
        {
            // Only success replaces Data, whose setter then refreshes the list. Cancelled and
            // other states leave the screen as it is.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    if (Activity != null)
                    {
                        // The Ok result is returned to the caller, and the screen closes. This
                        // step is skipped when the fragment is no longer attached to an activity.
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                // Handles outcomes the same way as a save: success closes with Ok, and an error
                // shows an alert.
                case global::MOB.Common.Data.ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
