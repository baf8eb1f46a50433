/*
 * Edits or deletes one pest control record shown as a recycler list of editable properties. A
 * controller taken from the app container loads the record by id on the first resume, and the
 * result flows through the Data property into the adapter. The Save and Delete menu actions send
 * data back through the same controller and finish the host activity with an OK result on success.
 * Scroll offsets, id, flags, serialized data and per-property view states are written to saved
 * state and read back in OnCreate. The UpdateUi helpers run on the UI thread and do nothing unless
 * the fragment is resumed, so OnResume reapplies all three.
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

using MOB.Common.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Houses.Core.Activities.PestControls;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls
{
    public class PestControlEditFragment : PropertyEditingFragment
    {
        #region Variables

        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;

        string mId;

        PestControlEditController mController;
        PestControlEditAdapter mAdapter;

        /// <summary>
        /// Per-property editing state keyed by string; it is given to the adapter when the view is
        /// built, saved with the instance state, and checked for errors before saving.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        bool mIsLoading;

        ModelData<LocationPestControl> mData;
        /// <summary>
        /// Stays true until a load finishes without being cancelled, so OnResume keeps retrying the
        /// load.
        /// </summary>
        bool mIsFirstLoad = true;

        bool mIsDirty;

        /// <summary>
        /// -1 marks offsets not yet read from the list.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        #endregion

        #region Properties

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The loading indicator is only touched when the value changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public ModelData<LocationPestControl> Data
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

        bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike the other setters, this refreshes the Save item even when the value is
            // unchanged.
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        #endregion

        #region Methods

        void UpdateUiLoading()
        {
            // Skipped while the fragment is not resumed; OnResume calls this again to catch up.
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
                if (IsResumed && mAdapter != null)
                {
                    // The adapter's setter turns null into an empty data set and refreshes the
                    // list.
                    mAdapter.Datas = mData;
                }
            });
        }

        void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuSave != null)
                        mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        public static PestControlEditFragment NewInstance(string id)
        {
            // The id goes into the fragment arguments under "mId", where OnCreate reads it when
            // there is no saved state.
            var f = new PestControlEditFragment();

            var bundle = new Bundle();
            bundle.PutString("mId", id);

            f.Arguments = bundle;

            return f;
        }

        #endregion

        #region Methods - Life Cycle

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read from the live list when a view exists; otherwise the last known
            // values are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());

            // The adapter's current view states replace the field, so the adapter's map is what
            // gets serialized.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<PestControlEditController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");

                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");

                // No request survives recreation, so loading is forced off; the restored
                // first-load flag decides whether OnResume loads again.
                IsLoading = false;

                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationPestControl>>();
                // Properties are rebuilt by the controller from the deserialized model before the
                // data is assigned.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString("mId");
                // Starts with empty data; the real record arrives from the controller on the first
                // resume.
                Data = new ModelData<LocationPestControl>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);

            // The same adapter is also set on the base class property and starts with whatever
            // data OnCreate prepared, fresh or restored.
            Adapter = mAdapter = new PestControlEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Moves the child views by the saved offsets.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed for OnCreateOptionsMenu to be called for this fragment.
            this.HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public async override void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and removed in OnPause, so edits and row clicks are
            // handled only while the fragment is resumed.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                var response = await mController.GetData(mId);

                HandleGetData(response);
                // A cancelled request (OnPause cancels all of them) leaves the flag true, so the
                // load runs again on the next resume; a success or an error clears it.
                mIsFirstLoad = response.IsCancelled;

                IsLoading = false;
            }

            // Reapplies the data, loading and Save state that the UpdateUi helpers skipped while
            // the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            // Pending controller requests are cancelled whenever the fragment pauses.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission no menu is inflated, and the Save and Delete item fields
            // stay unset.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_house_activity_edit, menu);

                mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.house_activity_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // Sets the Save item's initial enabled state from IsDirty.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }

            if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region Methods - Event Handlers

        void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The isDirty argument is not used; any change notification marks the whole form dirty
            // and enables Save.
            IsDirty = true;
        }

        void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            HandleRowClick(position, type, property);
        }

        void HandleGetData(MilezoEventArgs<ModelData<LocationPestControl>> e)
        {
            // Success replaces Data, which refreshes the list; an error shows its message; any
            // other state changes nothing.
            switch (e.State)
            {
                case ResultState.Success: Data = e.Data; break;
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
                    {
                        // Activity is null once the fragment is detached, and in that case the OK
                        // result and finish are skipped.
                        if (Activity != null)
                        {
                            Activity.SetResult(Result.Ok, new Intent());
                            Activity.Finish();
                        }
                    }

                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                {
                    // A successful delete ends the screen the same way as a save, returning OK to
                    // the caller.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                }

                break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        async void SetData()
        {
            // The first property whose view state has an error blocks the save, and only its
            // message is shown; with none, the whole data set goes to the controller.
            var errInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (errInfo != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, errInfo.Message, Strings.App_OK);
            }
            else
            {
                IsLoading = true;

                var response = await mController.SetData(Data);

                HandleSetData(response);

                IsLoading = false;
            }
        }

        void DeleteData()
        {
            // This handler is attached to the OK button of the confirmation dialog below.
            EventHandler<Android.Content.DialogClickEventArgs> handler = async (s, e) =>
            {
                IsLoading = true;

                // Deletes by the loaded model's id, not by mId.
                var response = await mController.DeleteData(Data.Model.Id);

                HandleRemoveData(response);

                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, handler, Strings.App_Cancel);
        }

        #endregion
    }
}
