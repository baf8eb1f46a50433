/*
 * Screen for adding one record at a location. The controller loads the add form, the adapter lists
 * its visible properties, and the save menu item sends the edited model back through the
 * controller. OnCreate gets the controller and restores or sets up the location, data, scroll
 * offsets and editing states. OnCreateView builds the adapter. OnResume subscribes to adapter
 * events and runs the first load, and OnPause cancels requests and unsubscribes. Subclasses supply
 * only the controller and the adapter.
 */
using Android.OS;
using Android.Support.V7.Widget;
using AndroidView = Android.Views;
using AndroidApp = Android.App;
using AndroidContent = Android.Content;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI;
using MOB.Common.Data;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.Data.Model;
using System.Text;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    abstract class BaseCampylobacterAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, ICampylobacter, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        /// <summary>
        /// Stays true until a load finishes without being cancelled. It is saved with the instance
        /// state, so recreation keeps it.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// Stays -1 until OnSaveInstanceState reads the offsets from a live RecyclerView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        AndroidView.IMenuItem mMenuSave;
        /// <summary>
        /// Set in OnCreate and used by every later lifecycle step, including saving Data as a
        /// string.
        /// </summary>
        protected BaseCampylobacterController<TData, TDataManager> mController;

        protected BaseCampylobacterAddAdapter<TData> mAdapter;
        public abstract BaseCampylobacterController<TData, TDataManager> GetController();
        public abstract BaseCampylobacterAddAdapter<TData> GetAdapter();

        CampylobacterData<TData>  mData;
        string mLocationId;
        bool mIsLoading;
        /// <summary>
        /// Editing state for each property, with error flags. It is handed to the adapter in
        /// OnCreateView, read back from the adapter when state is saved, and searched for errors
        /// before saving.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The UI is updated only on a real change, so setting the same value posts no
                // work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public CampylobacterData<TData> Data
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
        /// Touches the progress bar only while the fragment is resumed. A change made while paused
        /// is shown by the call at the end of OnResume.
        /// </summary>
        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? AndroidView.ViewStates.Visible : AndroidView.ViewStates.Gone;
                }
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // mAdapter is null until OnCreateView runs. Updates skipped here are replayed by
                // UpdateUiData in OnResume.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }


        /// <summary>
        /// The key is the text "mLocationId", which is the same key OnCreate reads from Arguments
        /// and from saved state.
        /// </summary>
        public static Bundle CreateArgument(string locationId)
        {
            Bundle args = new Bundle();
            args.PutString(
                nameof(mLocationId), locationId);

            return args;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a view the earlier offsets are kept, which are either -1 or the values
            // restored earlier.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);

            outState.PutString(nameof(mLocationId), mLocationId);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
            // The controller turns Data into a string, and OnCreate reads it back with
            // RestoreInstance.
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }


            outState.PutString("ViewStates", mViewStates.Serialize());
            
        }

        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);

            mController = GetController();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
                mLocationId = savedInstanceState.GetString(nameof(mLocationId));
                // The flag is written in OnSaveInstanceState, so a first load that had not
                // finished runs again after recreation.
                mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
                // A load that was running at save time has been abandoned, so the indicator is
                // reset here. mIsFirstLoad decides whether the load runs again.
                IsLoading = false;
                this.Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
                
            }
            else
            {
                // Fresh start: the location comes from CreateArgument. Data stays empty until the
                // first load in OnResume fills it.
                mLocationId = Arguments.GetString(nameof(mLocationId));
                this.Data = new CampylobacterData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override AndroidView.View OnCreateView(AndroidView.LayoutInflater inflater, AndroidView.ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

            mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            mRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            // The adapter is built from the current Data, which OnCreate has already set. It is
            // stored both in the base class Adapter and in the local field.
            this.Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            this.HasOptionsMenu = true;

            return rootView;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // These subscriptions are removed again in OnPause, so each resume attaches the
            // handlers only once.
            mAdapter.RowClicked += this.HandleRowClick;
            mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var ret = await mController.GetAddData(mLocationId);

                HandleGetData(ret);
                // A cancelled load, for example one cancelled by OnPause, leaves the flag set so
                // the next resume tries again. Any other result, including an error, clears it.
                mIsFirstLoad = ret.IsCancelled;
                IsLoading = false;
            }

            // Replays the data and loading state, because the setters skip UI work while the
            // fragment is not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            mController.CancelAllRequests();
            mAdapter.RowClicked -= this.HandleRowClick;
            mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(AndroidView.IMenu menu, AndroidView.MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            

            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(AndroidView.IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Saving is blocked while any property has an error. The first error found in
                // dictionary order is shown.
                var viewState = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (viewState != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title
                        , viewState.Message
                        , Strings.App_OK
                        , null
                        , null
                        , null
                        , null
                        , null
                        , null);
                    
                }
                else
                {
                    SetData();
                }
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller returns the ids of the properties affected by this change, and the
            // adapter redraws only those visible rows.
            List<string> propList = mController.HandleOnPropertyChanged(
                property.Metadata.Id
                , Data.ModelData);

            mAdapter.NotifyPropertyChanged(propList);
        }

        void HandleGetData(MilezoEventArgs<CampylobacterData<TData>> e)
        {
            // Results other than success or error, such as a cancelled one, leave Data unchanged.
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title
                        , e.ErrData.Message
                        , Strings.App_OK
                        , null);
                    break;
            }
        }

        async void SetData()
        {
            // Guards against a second tap starting another create while one is still awaited.
            if (this.IsLoading)
            {
                return;
            }
            
            this.IsLoading = true;
            var ret = await mController.CreateData(this.Data.ModelData);
            HandleSetData(ret);
            this.IsLoading = false;
            
        }

        void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // On success the host activity gets an Ok result with an empty intent and
                    // closes. The null check covers a fragment that was detached during the await.
                    this.Activity?.SetResult(AndroidApp.Result.Ok, new AndroidContent.Intent());
                    this.Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title
                        , e.ErrData.Message
                        , Strings.App_OK
                        , null);
                    break;
            }
        }
    }
}
