/*
 * Edits an existing silo record or creates a new one: a null element id in the arguments means add
 * mode, and any other id means edit mode. OnCreate gets a SiloDetailController from the container
 * and either restores state or starts from empty data. OnCreateView wires a SiloDetailAdapter over
 * Data and the shared view-state dictionary. OnResume subscribes to adapter events and, on the
 * first load, awaits GetData from the controller. An adapter change report marks the fragment
 * dirty, which enables Save in edit mode; Save validates, calls CreateData or UpdateData and
 * finishes the activity on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Details;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Detail
{
    public class SiloDetailFragment : PropertyEditingFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;

        /// <summary>
        /// -1 means no offset has been captured yet; OnSaveInstanceState replaces these whenever
        /// the recycler view exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private string mResourceId;
        private string mId;

        /// <summary>
        /// Stays true until a GetData call finishes without being cancelled, and it is saved with
        /// the state, so an interrupted load is retried in the next OnResume.
        /// </summary>
        private bool mIsFirstLoad;
        
        private SiloDetailController mController;
        private SiloDetailAdapter mAdapter;
        /// <summary>
        /// Editing state for each property, keyed by metadata id. The same instance is given to the
        /// adapter, and Save reads its errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Add is chosen when the element id is null and Edit otherwise; only Edit lets the dirty
        /// flag drive the save item's enabled state.
        /// </summary>
        private enum Mode { Add, Edit }

        private Mode mMode;

        private bool mIsLoading;
        private ModelData mData;
        private bool mIsDirty;

        /// <summary>
        /// Indicates whether the loading info should be displayed.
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
        /// The data which is currently loaded and edited.
        /// </summary>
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
        /// The setter refreshes the save item on every assignment, even when the value does not
        /// change.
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
            // Each UI update posts to the UI thread and is dropped unless the fragment is resumed,
            // which is why OnResume calls all three helpers again.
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
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                // In add mode this never changes the enabled state of the save item.
                if (IsResumed && mMenuSave != null && mMode == Mode.Edit)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        /// <summary>
        /// Create a new instance of the detail view.
        /// </summary>
        /// <param name="resourceId">The resource Id.</param>
        /// <param name="id">An Id, an element to display or null for a new element.</param>
        /// <returns></returns>
        public static SiloDetailFragment NewInstance(string resourceId, string id)
        {
            var f = new SiloDetailFragment();
            var args = new Bundle();
            args.PutString("resourceId", resourceId);
            args.PutString("id", id);
            // Setting isFirstLoad to true makes the first OnResume fetch the element from the
            // controller.
            args.PutBoolean("isFirstLoad", true);
            f.Arguments = args;
            
            return f;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // If the view was never created, the previously held offsets (possibly -1) are written
            // again.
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

            // Data is stored as the controller's string form; RestoreInstanceState in OnCreate
            // turns it back into ModelData.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            // The adapter's current states are taken so that list edits survive; without an
            // adapter, the dictionary set up in OnCreate is saved.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            
            outState.PutString("ViewStates", mViewStates.Serialize());
        }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = AppState.Instance.Container.GetInstance<SiloDetailController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                // The IsDirty setter posts a menu update here, but it has no effect because the
                // fragment is not resumed yet.
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                    
                mResourceId = savedInstanceState.GetString("mResourceId");
                mId = savedInstanceState.GetString("id");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // A saved IsLoading value is not restored; a load that was still pending is
                // repeated through mIsFirstLoad instead.
                IsLoading = false;
                mMode = (Mode)savedInstanceState.GetInt("mMode");
                
                ModelData d;
                mController.RestoreInstanceState(savedInstanceState.GetString("Data"), out d);
                Data = d;
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mResourceId = Arguments.GetString("resourceId");
                mId = Arguments.GetString("id");
                mIsFirstLoad = Arguments.GetBoolean("isFirstLoad");
                IsLoading = false;
                // For example, NewInstance(r, null) gives Add with an empty ModelData, and
                // NewInstance(r, "7") gives Edit with the data loaded in OnResume.
                mMode = mId == null ? Mode.Add : Mode.Edit;
                Data = new ModelData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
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
            View v = inflater.Inflate(Resource.Layout.fragment_silodetailedit, null);

            mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.SiloDetailEdit_RecyclerView);
            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.SiloDetailEdit_ProgressBar);

            // The adapter outlives view recreation, so an existing adapter and its view states are
            // reattached to the new RecyclerView.
            if (mAdapter == null)
            {
                Adapter = mAdapter = new SiloDetailAdapter(Data);
                mAdapter.ViewStates = mViewStates;
            }
            
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            
            // This is required for OnCreateOptionsMenu to be called.
            HasOptionsMenu = true;
            
            return v;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // These handlers are removed in OnPause; without that removal, each resume would
            // subscribe a second time.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            
            if (mIsFirstLoad)
            {
                IsLoading = true;
                // OnPause cancels controller requests, and a cancelled result leaves mIsFirstLoad
                // true, so the next resume loads again.
                var d = await mController.GetData(mId);
                // A non-cancelled error shows an alert and still clears mIsFirstLoad, so the load
                // is not retried.
                HandleGetData(d);
                mIsFirstLoad = d.IsCancelled;
                IsLoading = false;
            }
            
            // Required properties only become known after the data is loaded, so their
            // editing-state entries are added here.
            UpdateViewStates();

            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission no menu is inflated and mMenuSave stays null.
            if (mController.HasWritePermission)
            {
                inflater.Inflate(Resource.Menu.menu_silo_detail_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.silo_detail_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first view-state error is shown.
                var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (err != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The isDirty argument is ignored; any change report marks the fragment dirty, and
            // nothing here clears the flag.
            IsDirty = true;
        }

        private void HandleGetData(MilezoEventArgs<ModelData> e)
        {
            // Any other result state, such as a cancellation, is ignored without feedback.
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
            switch (e.State)
            {
                case ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        
        private void UpdateViewStates()
        {
            foreach (var p in Data.Properties)
            {
                if (p.Metadata.Required)
                {
                    // Existing entries are left as they are, so states restored or set by the
                    // adapter are not overwritten.
                    if (!mViewStates.ContainsKey(p.Metadata.Id))
                    {
                        mViewStates.Add(p.Metadata.Id, new PropertyEditingState(p.Metadata.Id, -1, true, false));
                    }
                }
            }
        }

        private async void SetData()
        {
            // This blocks a second save while a load or a save is still running.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            
            var err = Data.CheckIsAllRequiredPropertyFillIn();
            
            // A missing required property takes precedence over view-state errors.
            err = err ?? mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            
            if (err != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK);
            }
            else
            {
                MilezoEventArgs<MasterChangeInfo> e = null;
                
                switch (mMode)
                {
                    case Mode.Add:
                        e = await mController.CreateData(mData);
                        break;
                    
                    case Mode.Edit:
                        e = await mController.UpdateData(mData);
                        break;
                }
                
                HandleSetData(e);
            }

            // Loading is cleared after an alert and after the save result has been handled.
            IsLoading = false;
        }
    }
}
