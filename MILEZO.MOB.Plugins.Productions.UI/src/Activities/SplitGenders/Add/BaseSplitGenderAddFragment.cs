/*
 * Drives the add screen for one split-gender record at a location. It reads the location id from
 * its arguments and, on the first resume, asks the controller for the initial data, which it shows
 * through the adapter. On save it sends the model to the controller and closes the activity when
 * that succeeds. Subclasses supply the controller and the adapter: GetController is called in
 * OnCreate and GetAdapter in OnCreateView. The data, per-row editing states, scroll offsets and
 * loading flags go into the saved bundle and are read back in OnCreate. Row handlers are attached
 * in OnResume and detached in OnPause, which also cancels pending controller requests.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Content;
using MILEZO.MOB.Core.Resources;
using Android.Widget;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add
{
    internal abstract class BaseSplitGenderAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        /// <summary>
        /// Called once from OnCreate. The result sets the title and handles loading, saving and
        /// property changes.
        /// </summary>
        public abstract BaseSplitGenderController<TData, TDataManager> GetController();

        /// <summary>
        /// Called from OnCreateView after OnCreate has set Data, so implementations can read
        /// Data.ModelData.
        /// </summary>
        public abstract BaseSplitGenderAddAdapter<TData> GetAdapter();

        #region "UI & Properties"

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        protected IMenuItem mMenuSave;

        protected BaseSplitGenderController<TData, TDataManager> mController;
        protected BaseSplitGenderAddAdapter<TData> mAdapter;

        private SplitGenderData<TData> mData;
        private string mLocationId;
        /// <summary>
        /// Stays true until a GetAddData call completes without being cancelled, so the initial
        /// load is tried again on the next resume.
        /// </summary>
        private bool mIsFirstLoad = true;
        private bool mIsLoading;
        /// <summary>
        /// -1 means no offset has been captured yet. OnSaveInstanceState replaces it with the
        /// RecyclerView offsets when the view exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// Editing state per property id, shared with the adapter. An entry with HasError blocks
        /// saving.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The progress bar is redrawn only when the flag really changes.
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

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Changes made while the fragment is not resumed are skipped here. OnResume calls
                // this method again to apply them.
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
                // The adapter is null before OnCreateView. OnResume calls UpdateUiData to push
                // Data once the adapter exists.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        public static Bundle CreateArgument(string locationId)
        {
            var bundle = new Bundle();

            // OnCreate reads the location id back from Arguments under this same key.
            bundle.PutString("mLocationId", locationId);

            return bundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a view, the offsets captured last time are written unchanged.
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
            // The controller turns Data into a string for the bundle. OnCreate passes that string
            // back to RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            // The adapter's current states are copied first, so edits made since the last save are
            // kept.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = GetController();
            
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mLocationId = savedInstanceState.GetString("mLocationId");
                // mIsFirstLoad is written to the bundle, so a restored screen whose first load had
                // not finished reloads.
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A load that was running when state was saved is not resumed. mIsFirstLoad
                // decides whether OnResume loads again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mLocationId = Arguments.GetString("mLocationId");
                // This empty container stays in place until GetAddData succeeds in OnResume.
                Data = new SplitGenderData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            Adapter = mAdapter = GetAdapter();

            // The adapter shares the dictionary set in OnCreate, so per-row states survive
            // recreation.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            // The offsets restored from the bundle are applied to the child views. In a new
            // fragment both values are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return view;
        }

        /// <summary>
        /// Because this is async void, the load can finish after OnResume has returned and after
        /// other lifecycle calls.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetAddData(mLocationId);
                HandleGetData(result);
                // If OnPause cancelled the request, IsCancelled keeps the flag true and the next
                // resume loads again.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Applies Data and the loading state that were set while the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Cancelling here makes IsCancelled true in OnResume, which retries the first load.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);

            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first error found is shown. Saving stays blocked until every state is
                // free of errors.
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The controller returns the ids of the properties affected by the change, and the adapter
        /// redraws only those rows.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            var propChangedList = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);

            mAdapter.NotifyPropertyChanged(propChangedList);
        }

        private void HandleGetData(MilezoEventArgs<SplitGenderData<TData>> e)
        {
            // Any other state leaves Data as it was and shows nothing.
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

        protected async void SetData()
        {
            // A load or save in progress makes this return at once, so repeated taps send only one
            // CreateData call.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            HandleSetData(await mController.CreateData(Data.ModelData));
            IsLoading = false;
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity can be null if the fragment was detached while awaiting. The result
                    // is then dropped.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
    }
}
