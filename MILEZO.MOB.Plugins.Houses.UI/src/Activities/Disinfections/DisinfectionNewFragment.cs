/*
 * Creates a new disinfection entry for a location. It loads the initial ModelData through
 * DisinfectionAddController and lists its properties in a RecyclerView through
 * DisinfectionNewAdapter. When the save menu item is tapped, it either shows the first validation
 * error from the per row editing states or sends the data to the controller, and it closes the
 * activity with Ok on success. The Data and IsLoading setters push changes to the adapter and
 * progress bar on the UI thread only while resumed, so OnResume applies both again. Data, view
 * states, scroll offsets, the location id and the first load flag survive recreation through the
 * saved instance bundle.
 */
using Android.App;
using Android.Views;
using System;
using System.Collections.Generic;
using Android;

using MOB.Common.Error;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;

using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Model;

using MILEZO.MOB.Plugins.Houses.Core.Activities.Disinfections; 

using MOB.Common.Data;
using MILEZO.MOB.UI.Widget;
using Android.Support.V7.Widget;
using Android.OS;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using Android.Content;

using System.Linq;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections
{
    public class DisinfectionNewFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private DisinfectionAddController mController;
        private DisinfectionNewAdapter mAdapter;

        /// <summary>
        /// Stays at -1 until a scroll offset is captured in OnSaveInstanceState; OnCreateView
        /// applies it to the list.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private string mLocationId = null;
        /// <summary>
        /// Set to true by NewInstance so the first resume fetches data; it stays true while a load
        /// ends cancelled.
        /// </summary>
        private bool mIsFirstLoad = false;
        /// <summary>
        /// The same dictionary is handed to the adapter; save reads it to find rows with errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates = null;

        private bool mIsLoading = false;
        /// <summary>
        /// The setter acts only on a change and then updates the progress bar.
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

        private ModelData<LocationDisinfection> mData = null;
        /// <summary>
        /// A new reference is pushed to the adapter through UpdateUiData.
        /// </summary>
        public ModelData<LocationDisinfection> Data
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

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
                {
                    // Updates made before the fragment resumes are dropped here; OnResume calls
                    // both update methods at its end to catch up.
                    if (IsResumed)
                    {
                        mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                    }
                }
            );
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            }
            );
        }


        public static DisinfectionNewFragment NewInstance(string locationId)
        {
            var f = new DisinfectionNewFragment();
            var b = new Bundle();
            b.PutString("mLocationId", locationId);
            b.PutBoolean("mIsFirstLoad", true);
            f.Arguments = b;
            return f;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets come from the live list; if the view is gone, the last stored values are
            // saved instead.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", this.Data.Serialize());

            if (mAdapter != null)
            {
                // The adapter's current dictionary replaces the field before it is serialised.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<DisinfectionAddController>();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mLocationId = savedInstanceState.GetString("mLocationId");

                // Loading is not resumed after recreation; the restored first load flag decides
                // whether OnResume fetches again.
                this.IsLoading = false;

                var d = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationDisinfection>>();
                // Properties are rebuilt by the controller from the deserialised model instead of
                // being taken from the bundle.
                d.Properties = mController.GetPropertiesWithData(d.Model);
                this.Data = d;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mLocationId = Arguments.GetString("mLocationId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");

                this.Data = new ModelData<LocationDisinfection>();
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

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);

            // The base Adapter property and the field point to the same instance, and that
            // instance gets the view states restored in OnCreate.
            Adapter = mAdapter = new DisinfectionNewAdapter(mData, mController);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Applies the saved scroll offsets, which are -1 on first creation.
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

            // The click handler is added on resume and removed on pause, so it is attached once
            // per resumed period.
            mAdapter.RowClicked += base.HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // The load flag stays set when OnPause cancelled the pending request, so the next
                // resume loads again.
                var ev = await mController.GetData(mLocationId);
                // HandleGetData replaces Data only on success; Fail is ignored and Error shows an
                // alert.
                HandleGetData(ev);
                mIsFirstLoad = ev.IsCancelled;
                IsLoading = false;
            }

            // Applies data and loading state again, since the setters skipped UI updates while the
            // fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled, so an awaiting load in OnResume comes
            // back cancelled and keeps the first load flag set.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= base.HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_house_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Takes the first state with an error found while enumerating the dictionary; only
                // that one message is shown.
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error == null)
                {
                    SetData();
                }
                else
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }

                // The save item is consumed in both branches, whether data was sent or an error
                // was shown.
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<LocationDisinfection>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;

                case ResultState.Fail:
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
                    // The result can arrive after the fragment is detached, in which case there is
                    // no activity to finish.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case ResultState.Fail:
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // A tap while a load or save is running is ignored, so the same data is not sent twice
            // at once.
            if (IsLoading)
            {
                return;
            }
            this.IsLoading = true;
            
            var result = await mController.SetData(this.Data);
            HandleSetData(result);

            // Loading is cleared after the result is handled, whether or not the save succeeded.
            this.IsLoading = false;
        }
    }
}
