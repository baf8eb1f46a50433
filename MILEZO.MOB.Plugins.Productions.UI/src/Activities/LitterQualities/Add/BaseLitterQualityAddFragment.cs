/*
 * Runs the screen for entering a new litter-quality record. On the first resume it asks the
 * controller for blank data for a location and shows it through the adapter. On Save it refuses
 * while any property holds an error; otherwise it sends the model to the controller and, on
 * success, finishes the activity with an OK result. The IsLoading and Data setters push changes to
 * the progress bar and the adapter on the UI thread, but only while the fragment is resumed, so
 * OnResume reapplies both. Scroll offsets, location id, first-load flag, data and per-property
 * editing states survive recreation through the saved-state bundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add
{
    /// <summary>
    /// TData is the record type being entered and TDataManager is the manager type the species
    /// controller works with; subclasses fix both and supply the controller and adapter.
    /// </summary>
    abstract class BaseLitterQualityAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, ILitterQuality, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        private bool mIsFirstLoad = true;
        /// <summary>
        /// -1 marks that no scroll offset has been captured yet; OnSaveInstanceState overwrites
        /// both once a RecyclerView exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        /// <summary>
        /// Created once in OnCreate and used by every later lifecycle step, so nothing may call
        /// into it before OnCreate runs.
        /// </summary>
        protected BaseLitterQualityController<TData, TDataManager> mController;
        protected BaseLitterQualityAddAdapter<TData> mAdapter;
        private LitterQualityData<TData> mData;
        private string mLocationId;
        private bool mIsLoading;
        /// <summary>
        /// The same dictionary instance is handed to the adapter in OnCreateView, so editing states
        /// recorded by the adapter are what the Save check reads.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Called in OnCreate, before any saved data is restored.
        /// </summary>
        public abstract BaseLitterQualityController<TData, TDataManager> GetController();
        /// <summary>
        /// Called in OnCreateView, after OnCreate has set Data, so an implementation may read
        /// Data.ModelData.
        /// </summary>
        public abstract BaseLitterQualityAddAdapter<TData> GetAdapter();

        public bool IsLoading
        {
            get
            {
                return this.mIsLoading;
            }
            set
            {
                // Only a real change touches the UI, so repeated assignments of the same value
                // cost nothing.
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        public LitterQualityData<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                if (this.mData != value)
                {
                    this.mData = value;
                    this.UpdateUiData();
                }
            }
        }

        #region Update UI

        private void UpdateUiLoading()
        {
            // Views are touched only on the UI thread and only when resumed; a change made while
            // paused is picked up later by the UpdateUiLoading call at the end of OnResume.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    this.mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // mAdapter is still null before OnCreateView, so Data set in OnCreate reaches the
                // adapter only through its constructor or the later OnResume refresh.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = this.Data.ModelData;
                }
            });
        }

        #endregion

        #region Lifecycle Methods

        /// <summary>
        /// The "mLocationId" key must match the one OnCreate reads from Arguments on a fresh start.
        /// </summary>
        public static Bundle CreateArgument(string locationId)
        {
            var args = new Bundle();
            args.PutString("mLocationId", locationId);
            return args;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a view there is nothing to measure, so the previously stored or restored
            // offsets are written unchanged.
            if (this.mRecyclerView != null)
            {
                this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", this.mScrollX);
            outState.PutInt("mScrollY", this.mScrollY);
            outState.PutString("mLocationId", this.mLocationId);
            outState.PutBoolean("mIsFirstLoad", this.mIsFirstLoad);
            outState.PutBoolean("IsLoading", this.IsLoading);
            // The controller turns Data into a string so the bundle holds only primitive values;
            // RestoreInstance in OnCreate reverses it.
            outState.PutString("Data", this.mController.SaveInstanceState(Data));
            // The adapter's states are the latest edits; with no adapter, the dictionary restored
            // earlier is saved again.
            if (this.mAdapter != null)
            {
                this.mViewStates = this.mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", this.mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = this.GetController();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");
                this.mLocationId = savedInstanceState.GetString("mLocationId");
                // This key is written in OnSaveInstanceState, so a restored fragment whose first
                // load had not finished loads again.
                this.mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A load running before recreation was cancelled in OnPause, so loading restarts
                // as false and OnResume starts the load again if mIsFirstLoad is still set.
                this.IsLoading = false;
                // Because the fragment is not resumed yet, the setter's UI update is skipped here
                // and the adapter is built from this Data in OnCreateView.
                this.Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                this.mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // Arguments come from CreateArgument through a subclass's NewInstance.
                this.mLocationId = this.Arguments.GetString("mLocationId");
                // An empty container gives GetAdapter something to wrap before the load finishes;
                // if its ModelData is null, the adapter setter substitutes an empty one.
                this.Data = new LitterQualityData<TData>();
                this.mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            // The adapter is stored both in the base fragment's Adapter and in the typed field
            // used by this class.
            this.Adapter = this.mAdapter = this.GetAdapter();
            this.mAdapter.ViewStates = this.mViewStates;

            this.mRecyclerView.SetAdapter(this.mAdapter);
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // Shifts the child views by the saved offsets, which are still -1 on a fresh fragment.
            this.mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(this.mScrollY);
            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this flag OnCreateOptionsMenu is never called and the Save item does not
            // appear.
            this.HasOptionsMenu = true;

            return view;
        }

        /// <summary>
        /// Row handlers are attached here and detached in OnPause, so each resume subscribes
        /// exactly once.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            this.mAdapter.RowClicked += this.HandleRowClick;
            mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;

            // Trace: the first resume loads, and on success HandleGetData sets Data. If a pause
            // cancels the request, the flag stays true, so the next resume loads again.
            if (this.mIsFirstLoad)
            {
                this.IsLoading = true;
                // mIsFirstLoad stays set when the load is cancelled, so a pause during the load lets
                // the next resume start it again.
                var result = await mController.GetAddData(this.mLocationId);
                HandleGetData(result);
                mIsFirstLoad = result.IsCancelled;
                this.IsLoading = false;
            }
            // Reapplies data and spinner state whose updates were skipped while the fragment was
            // not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Any awaited controller call still pending returns as cancelled, which OnResume uses
            // to keep mIsFirstLoad set.
            mController.CancelAllRequests();

            this.mAdapter.RowClicked -= this.HandleRowClick;
            mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);
            this.mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            this.mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (this.mMenuSave.ItemId == item.ItemId)
            {
                // Takes the first entry flagged with an error, in the dictionary's enumeration
                // order, and shows only its message.
                var resultError = this.mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (resultError != null)
                {
                    // Any error blocks the save, so the record is only created when every tracked
                    // property is valid.
                    this.CreateAndShowAlert(Strings.App_Error_Title, resultError.Message, Strings.App_OK);
                }
                else
                {
                    this.SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The controller returns the ids of properties affected by the change, and only their
        /// visible rows are redrawn.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            List<string> changedlist = this.mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data.ModelData);
            this.mAdapter.NotifyPropertyChanged(changedlist);
        }

        /// <summary>
        /// Any state other than Success or Error leaves Data unchanged and shows nothing.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<LitterQualityData<TData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        /// <summary>
        /// The IsLoading guard stops a second Save tap from sending the record twice while a load
        /// or save is running.
        /// </summary>
        private async void SetData()
        {
            if (this.IsLoading)
            {
                return;
            }
            this.IsLoading = true;
            HandleSetData(await mController.CreateData(this.Data.ModelData));
            this.IsLoading = false;
        }
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // The fragment may have been detached while the save was awaited, in which
                    // case there is no activity to close.
                    if (this.Activity != null)
                    {
                        this.Activity.SetResult(Result.Ok, new Intent());
                        this.Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        #endregion
    }
}
