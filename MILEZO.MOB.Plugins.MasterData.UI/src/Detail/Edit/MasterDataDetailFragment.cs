/*
 * Lets the user add or edit one master-data record, shown as a list of editable properties in a
 * RecyclerView. A controller, picked by resource id, does the loading, creating, updating and
 * deleting. Setters for the loading, dirty and data state push each change to the UI on the UI
 * thread. OnResume fetches the record on first load, adapter edit events enable saving, and a
 * successful save or delete finishes the host activity. Scroll offsets, mode, flags, serialized
 * data and per-property editing states go into the saved-instance bundle so they survive
 * recreation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.MasterData.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    /// <summary>
    /// Subclasses can replace adapter setup and the row and property handlers, which is why the
    /// recycler, controller, adapter and view states are protected.
    /// </summary>
    public class MasterDataDetailFragment : PropertyEditingFragment
    {
        protected RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;

        /// <summary>
        /// mResourceId selects the controller through MasterDataControllerHelper, and a null mId
        /// puts the fragment in Add mode.
        /// </summary>
        protected string mResourceId;
        string mId;
        bool mIsFirstLoad;

        protected IMasterDataController mController;
        protected MasterDataDetailAdapter mAdapter;
        /// <summary>
        /// Keyed by property metadata id and holding entries only for required properties after
        /// UpdateViewStates runs; the save item reads HasError and ErrorInfo from these entries.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Add when no id was passed and Edit otherwise; it decides between create and update on
        /// save and whether the save and delete items are managed.
        /// </summary>
        enum Mode
        {
            Add,
            Edit
        }

        Mode mMode;

        bool mIsLoading;

        /// <summary>
        /// The setter refreshes the progress bar only when the value actually changes, so repeated
        /// assignments cost nothing.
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
        /// Posted to the UI thread and skipped unless resumed, because the progress bar may not be
        /// usable yet; OnResume calls this again so a skipped update is caught up.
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

        ModelData mData;

        public ModelData Data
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
        /// The adapter receives the data only while resumed; a change made earlier is applied by
        /// the call in OnResume.
        /// </summary>
        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        bool mIsDirty;

        /// <summary>
        /// Unlike IsLoading, this setter refreshes the save item on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// Only Edit mode ties the save item to the dirty flag, so in Add mode the item keeps
        /// whatever enabled state the menu resource gives it.
        /// </summary>
        void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null && mMode == Mode.Edit)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        /// <summary>
        /// Pass a null id to create a record. isFirstLoad is set in both cases, so the first
        /// OnResume calls GetDetailData, with a null id in Add mode.
        /// </summary>
        public static MasterDataDetailFragment NewInstance(string resourceId, string id)
        {
            var frag = new MasterDataDetailFragment();

            var args = new Bundle();
            args.PutString("resourceId", resourceId);
            args.PutString("id", id);
            args.PutBoolean("isFirstLoad", true);

            frag.Arguments = args;
            return frag;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while the recycler exists; otherwise the last stored values,
            // -1 before any save, are written.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mResourceId", mResourceId);
            outState.PutString("id", mId);

            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutInt("mMode", (int)mMode);
            // The controller turns the record into a string, and OnCreate hands the same string
            // back to RestoreInstanceState.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));
            // The adapter's states are taken when an adapter exists, so edits made through it are
            // what get serialized.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                // Assigning here also triggers UpdateUiMenuSave, which does nothing yet because
                // the fragment is not resumed.
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mResourceId = savedInstanceState.GetString("mResourceId");
                mId = savedInstanceState.GetString("id");

                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // Requests are cancelled in OnPause, so none is still running after recreation.
                IsLoading = false;
                // The stored int is cast straight back, so the Mode member order must stay stable
                // across saves.
                mMode = (Mode)savedInstanceState.GetInt("mMode");
                var helper = AppState.Instance.Container.GetInstance<MasterDataControllerHelper>();
                mController = helper.GetController(mResourceId);
                ModelData data;
                mController.RestoreInstanceState(savedInstanceState.GetString("Data"), out data);
                Data = data;
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mResourceId = Arguments.GetString("resourceId");
                mId = Arguments.GetString("id");

                mIsFirstLoad = Arguments.GetBoolean("isFirstLoad");

                IsLoading = false;
                mMode = mId == null ? Mode.Add : Mode.Edit;

                var helper = AppState.Instance.Container.GetInstance<MasterDataControllerHelper>();
                mController = helper.GetController(mResourceId);

                // An empty record acts as a placeholder until the fetch in OnResume replaces it.
                Data = new ModelData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }

            ActionBarTitle = mController.Title;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_masterdata_detail, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.masterdata_detail_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.masterdata_detail_progressbar);

            // The adapter is built once per fragment instance, so a recreated view gets the
            // existing adapter and its view states again.
            SetAdapterData();

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Without this flag OnCreateOptionsMenu would not be called and the save and delete
            // items would never exist.
            HasOptionsMenu = true;

            return view;
        }

        public virtual void SetAdapterData()
        {
            if (mAdapter == null)
            {
                // Assigned both to the base class Adapter property and to the local field.
                Adapter = mAdapter = new MasterDataDetailAdapter(this.Data);
                mAdapter.ViewStates = mViewStates;
            }

            mRecyclerView.SetAdapter(mAdapter);
        }

        int mScrollX = -1;
        int mScrollY = -1;

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Subscribes to adapter events, fetches the record on first load, rebuilds the
        /// required-property states, then replays all UI updates that the setters skipped while the
        /// fragment was paused.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleOnRowClicked;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var ret = await mController.GetDetailData(mId);
                HandleGetData(ret);
                // A load cancelled by OnPause leaves the flag set, so the record is fetched again.
                mIsFirstLoad = ret.IsCancelled;
                IsLoading = false;
            }

            // Runs after the fetch so the properties of the loaded record get their editing states
            // before they are shown.
            UpdateViewStates();

            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Unsubscribing mirrors OnResume, so the handlers are never attached twice after a
            // pause and resume.
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleOnRowClicked;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The save and delete items are created only when the user holds the master-data write
            // permission.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA))
            {
                inflater.Inflate(Resource.Menu.menu_masterdata_detail, menu);
                mMenuSave = menu.FindItem(Resource.Id.masterdata_detail_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);
                UpdateUiMenuSave();

                mMenuDelete = menu.FindItem(Resource.Id.masterdata_detail_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // Delete is offered only for an existing record whose controller allows deletion.
                if(this.mController.CanDelete&& mMode == Mode.Edit)
                {
                    mMenuDelete.SetVisible(true);
                }
                else
                {
                    mMenuDelete.SetVisible(false);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first error-bearing state in dictionary enumeration order supplies the alert
                // message, and saving is blocked until no state reports an error.
                var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (err != null)
                    CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK, null);
                else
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

        protected virtual void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The isDirty argument is ignored, so any report from the adapter sets the flag to
            // true; nothing in this class resets it to false.
            IsDirty = true;
        }

        protected virtual void HandleOnRowClicked(int position, ViewType type, IObjProperty property)
        {
            HandleRowClick(position, type, property);
        }

        /// <summary>
        /// Empty by default; a hook for subclasses that react to property changes.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            
        }

        /// <summary>
        /// Any other state, such as a cancelled request, leaves Data unchanged and shows no alert.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<ModelData> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Null-conditional because the fragment may have been detached while the
                    // request was awaited.
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        /// <summary>
        /// Keeps states in line with the Required flag: a required property with no entry gets a
        /// fresh one, an existing entry keeps its error info, and a non-required property's entry
        /// is removed. Ids not among Data.Properties are left untouched.
        /// </summary>
        protected void UpdateViewStates()
        {
            foreach (var p in Data.Properties)
            {
                if (p.Metadata.Required)
                {
                    if (!mViewStates.ContainsKey(p.Metadata.Id))
                        mViewStates.Add(p.Metadata.Id, new PropertyEditingState(p.Metadata.Id));
                }
                else
                {
                    if (mViewStates.ContainsKey(p.Metadata.Id))
                        mViewStates.Remove(p.Metadata.Id);
                }
            }
        }

        /// <summary>
        /// The IsLoading guard stops a second tap from sending a duplicate request while one is
        /// pending.
        /// </summary>
        private async void SetData()
        {
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;

            MilezoEventArgs ret = null;

            if(mMode== Mode.Add)
            {
                ret = await mController.CreateData(mData);
            }
            else if(mMode == Mode.Edit)
            {
                ret = await mController.UpdateData(mData);
            }

            HandleSetData(ret);

            IsLoading = false;
        }

        /// <summary>
        /// Asks for confirmation first. Only the OK handler calls the controller, deleting by the
        /// model id of the loaded record.
        /// </summary>
        private void DeleteData()
        {
            EventHandler<DialogClickEventArgs> okHandler = async (s, e) =>
            {
                IsLoading = true;

                MilezoEventArgs ret = await mController.DeleteData(mData.Model.Id);

                HandleRemoveData(ret);

                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, okHandler, Strings.App_Cancel, null);
        }
    }
}
