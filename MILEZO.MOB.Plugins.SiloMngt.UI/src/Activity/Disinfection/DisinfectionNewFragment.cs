/*
 * Creates a new disinfection entry for one silo. The silo id travels in the fragment arguments,
 * the entry is fetched once from the add controller in OnResume, it is shown by a
 * DisinfectionNewAdapter in a recycler view, and it is sent back through the controller when the
 * save menu item is chosen. Data and IsLoading push their changes to the UI on the UI thread, but
 * only while the fragment is resumed, so OnResume repeats both updates. Scroll offsets, the entry,
 * the first-load flag and the row editing states are written to the saved state. OnCreate reads
 * them back, and the controller rebuilds the property list for the restored model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Disinfections.Controllers.Add;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection
{
    /// <summary>
    /// Fragment that loads a new disinfection entry for one silo, lets the user edit it and saves
    /// it through the controller.
    /// </summary>
    public class DisinfectionNewFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        private SiloDisinfectionAddController mController;
        private DisinfectionNewAdapter mAdapter;
        /// <summary>
        /// Id of the silo the entry is for. It is read from the arguments on first creation and
        /// from the saved state after recreation.
        /// </summary>
        private string mSiloId;
        /// <summary>
        /// True until a load has been handled without being cancelled, so the entry is fetched once
        /// and not again after recreation.
        /// </summary>
        private bool mIsFirstLoad;
        /// <summary>
        /// Scroll offsets in pixels. They stay -1 until OnSaveInstanceState measures the recycler
        /// view or a saved state restores them.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Editing state of each row, keyed by string. It is handed to the adapter in OnCreateView,
        /// and the save action refuses to save while any of them has an error.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;

        /// <summary>
        /// Setting the value it already has does nothing; a change shows or hides the progress bar.
        /// </summary>
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<SiloDisinfection> mData;

        /// <summary>
        /// A different model is handed to the adapter, while assigning the same reference again is
        /// ignored.
        /// </summary>
        public ModelData<SiloDisinfection> Data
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

        /// <summary>
        /// Skipped unless the fragment is resumed; OnResume calls it again to catch up.
        /// </summary>
        private void UpdateUiLoading() => RunOnUiThread(() =>
        {
            if (IsResumed)
            {
                mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            }
        });

        /// <summary>
        /// Like UpdateUiLoading, it is skipped unless the fragment is resumed and the adapter
        /// exists; OnResume repeats it.
        /// </summary>
        private void UpdateUiData() => RunOnUiThread(() =>
        {
            if (IsResumed && mAdapter != null)
            {
                mAdapter.Datas = mData;
            }
        });

        /// <summary>
        /// The arguments carry the silo id and a first-load flag set to true, and OnCreate reads
        /// them when there is no saved state.
        /// </summary>
        public static DisinfectionNewFragment NewInstance(string siloId)
        {
            DisinfectionNewFragment fragment = new DisinfectionNewFragment();
            Bundle bundle = new Bundle();
            bundle.PutString("mSiloId", siloId);
            bundle.PutBoolean("mIsFirstLoad", true);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a view, the offsets from the last save or restore are written again
            // unchanged.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mSiloId", mSiloId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());

            // The adapter's states are taken first, so edits made in the rows become part of the
            // saved state.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<SiloDisinfectionAddController>();
            ActionBarTitle = mController.Title;

            // After recreation everything comes from the bundle. IsLoading is cleared because
            // OnPause cancelled any running request, and mIsFirstLoad stays true if that load
            // never finished, so OnResume fetches again.
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mSiloId = savedInstanceState.GetString("mSiloId");
                IsLoading = false;

                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<SiloDisinfection>>();
                // The controller rebuilds the property list from the restored model before Data is
                // set, so the adapter lists properties that match it.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mSiloId = Arguments.GetString("mSiloId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                Data = new ModelData<SiloDisinfection>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            // The adapter starts with the data restored or created in OnCreate and is also handed
            // to the base class through Adapter.
            Adapter = mAdapter = new DisinfectionNewAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Needed so that OnCreateOptionsMenu is called and the save item appears.
            HasOptionsMenu = true;
            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Attached here and removed in OnPause, so clicks are only handled while resumed.
            mAdapter.RowClicked += HandleRowClick;

            // Only the first load, or a load that came back cancelled, fetches from the
            // controller; awaiting keeps the UI thread free meanwhile.
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var e = await mController.GetData(mSiloId);
                HandleGetData(e);
                // A cancelled result keeps the flag true so the next OnResume retries, for example
                // after OnPause cancelled the request; success or error clears it.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            // Catches up on Data and IsLoading changes that were skipped while the fragment was
            // not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Pending controller requests are cancelled whenever the fragment leaves the
            // foreground.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_silo_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.silo_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first row whose editing state has an error blocks the save and its message
                // is shown; with two invalid rows, only one message appears.
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }

                // The save item counts as handled whether or not the save went ahead.
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Only success replaces Data; an error shows an alert, and any other state leaves
        /// everything as it is.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<ModelData<SiloDisinfection>> e)
        {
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
                    // Activity is null once the fragment is detached, and then the success is not
                    // reported.
                    if (Activity != null)
                    {
                        // The host activity closes with Result.Ok, so whoever started it learns
                        // that an entry was added.
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // While a save or the first load is running, a further tap on save does nothing.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var e = await mController.SetData(Data);
            HandleSetData(e);
            // Cleared only after the result is handled, so on success the progress bar stays until
            // the activity finishes.
            IsLoading = false;
        }
    }
}
