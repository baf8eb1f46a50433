/*
 * An abstract Android fragment that loads one weight record for an id and batch day through a
 * controller, shows it in a RecyclerView through an adapter, and lets the user save or delete it
 * from the options menu. OnCreate seeds its state from the CreateArgument bundle or from saved
 * state, and OnCreateView builds the list. OnResume subscribes to adapter events and fetches the
 * record once; OnPause unsubscribes and cancels requests. The IsLoading, Data and IsDirty setters
 * push changes to the progress bar, adapter and save item on the UI thread. Those pushes are
 * skipped unless the fragment is resumed, so OnResume reapplies all of them.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using System.Linq;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit
{
    /// <summary>
    /// Base weight edit fragment.
    /// </summary>
    /// <typeparam name="TData">The type parameter.</typeparam>
    /// <typeparam name="TDataManager">The type parameter.</typeparam>
    internal abstract class BaseWeightEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;
        /// <summary>
        /// Stays true until a fetch finishes without being cancelled, so a load interrupted by
        /// OnPause is retried on the next resume.
        /// </summary>
        private bool mIsFirstLoad = true;
        private string mId;
        private int mBatchDay;
        /// <summary>
        /// Both offsets stay -1 until OnSaveInstanceState reads them from the list; OnCreate
        /// restores them and OnCreateView applies them.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        protected ProductionData mProdData;
        protected BaseWeightDetailController<TData, TDataManager> mController;
        protected BaseWeightEditAdapter<TData> mAdapter;
        /// <summary>
        /// Per-property editing states, keyed by string. OnCreateView hands the same dictionary to
        /// the adapter, and SetData scans it for validation errors before saving.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        private WeightData<TData> mData;
        private bool mIsDirty;

        public override string ActionBarTitle
        {
            get
            {
                return mController.GetTitle(mBatchDay);
            }
        }

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar, so assigning the current value
                // again does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public WeightData<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // A new value is pushed to the adapter; assigning the current value does not
                // refresh the list.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                return mIsDirty;
            }
            set
            {
                // Unlike the other setters, this refreshes the save item on every assignment, even
                // when the value is unchanged.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// GetController is called once in OnCreate, before saved state is restored; GetAdapter is
        /// called each time the view is created.
        /// </summary>
        public abstract BaseWeightDetailController<TData, TDataManager> GetController();
        public abstract BaseWeightEditAdapter<TData> GetAdapter();

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates requested while the fragment is not resumed are dropped rather than
                // queued; OnResume calls every updater again to catch up.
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
                if (IsResumed && mMenuSave != null)
                {
                    // Save is enabled only when there are unsaved edits and the controller grants
                    // edit permission; before any data is loaded, the null-conditional chain
                    // passes null as the model.
                    mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(mData?.ModelData?.Model));
                }
            });
        }

        private void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuDelete != null)
                {
                    mMenuDelete.SetEnabled(mController.HasDeletePermission(mData?.ModelData?.Model));
                }
            });
        }

        /// <summary>
        /// These keys must match the ones OnCreate reads back. prodData is serialized here, so it
        /// must not be null.
        /// </summary>
        public static Bundle CreateArgument(string id, int batchDay, ProductionData prodData)
        {
            var result = new Bundle();
            result.PutString("mId", id);
            result.PutInt("mBatchDay", batchDay);
            result.PutString("mProdData", prodData.Serialize());
            return result;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are taken from the list only while its view exists; otherwise the values
            // stored earlier are written again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mId", mId);
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns Data into a string here, and OnCreate turns it back with
            // RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            outState.PutString("mProdData", mProdData.Serialize());

            if (mAdapter != null)
            {
                // The adapter's current states are taken so that edits made in the list survive
                // recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Obtained before the saved state is read, because restoring Data needs the
            // controller's RestoreInstance.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The interrupted request is not resumed here, so loading starts cleared and the
                // progress bar does not stay visible.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();

                // Returning here keeps the fragment arguments from overwriting the restored
                // values.
                return;
            }

            mId = Arguments.GetString("mId");
            mBatchDay = Arguments.GetInt("mBatchDay");
            mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
            // An empty record stands until the first OnResume fetch replaces it.
            Data = new WeightData<TData>();
            mViewStates = new Dictionary<string, PropertyEditingState>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mRecyclerView = result.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = result.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            // The adapter is assigned both to the base class Adapter property and to the local
            // field used by the handlers.
            Adapter = mAdapter = GetAdapter();
            // The same dictionary instance is shared, so states the adapter records are visible
            // through mViewStates.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Applies the stored scroll offsets; with nothing saved, these are the -1 defaults.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Makes the host call OnCreateOptionsMenu, which creates the save and delete items.
            HasOptionsMenu = true;

            return result;
        }

        /// <summary>
        /// Because the method is async void, the lifecycle continues while the fetch is awaited,
        /// and the fragment may pause before it returns.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so adapter events reach the
            // fragment only while it is resumed.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetEditData(mId, mProdData, mBatchDay);
                HandleGetData(result);
                // A cancelled fetch leaves the flag true so the next resume tries again. Any other
                // outcome, including Fail or Error, stops further automatic loads: if OnPause
                // cancels, the flag stays true; on an error, the alert shows and the flag becomes
                // false.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Reapplies every piece of UI state, because updates made while the fragment was not
            // resumed were skipped.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            // Stops in-flight fetches, saves and deletes; a cancelled load keeps mIsFirstLoad
            // true.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);
            // The items are kept so their enabled state can be updated and their ids compared in
            // OnOptionsItemSelected.
            mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
            mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
            mMenuDelete.SetTitle(Strings.App_Delete);

            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Matching is done by item id against the stored menu items, which exist only after
            // OnCreateOptionsMenu has run.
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

        protected virtual void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Any dirty report marks the whole form dirty; the isDirty argument is not consulted,
            // and nothing here clears the flag.
            IsDirty = true;
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller updates the record for the changed property and returns the ids of
            // the properties the adapter should redraw.
            var propIds = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyPropertyChanged(propIds);
        }

        private void HandleGetData(MilezoEventArgs<WeightData<TData>> e)
        {
            // Fail leaves the current Data untouched and shows nothing; Error shows the error
            // message in an alert.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Fail:
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default: break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Activity is null once the fragment is detached; in that case a successful
                    // save neither closes the screen nor shows the confirmation.
                    if (Activity != null)
                    {
                        Activity.Finish();
                        ShowSuccess(Core.Resources.ProductionsStrings.DailyInput_InputSaved);
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Fail:
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default: break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // A successful delete closes the host activity if it is still attached.
                    Activity?.Finish();
                    break;
                case global::MOB.Common.Data.ResultState.Fail:
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default: break;
            }
        }

        protected virtual async void SetData()
        {
            //chect validation
            var vState = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (vState != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, vState.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;
            // Only the model data is sent, along with the production data and batch day the screen
            // was opened with.
            var result = await mController.UpdateData(Data.ModelData, mProdData, mBatchDay);
            HandleSetData(result);
            IsLoading = false;
        }

        protected void DeleteData()
        {
            // The delete request runs only when the user confirms in the dialog; Cancel dismisses
            // the dialog without deleting.
            EventHandler<Android.Content.DialogClickEventArgs> okListener = async (s, e) =>
            {
                IsLoading = true;
                var result = await mController.DeleteData(mId);
                HandleRemoveData(result);
                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, okListener, Strings.App_Cancel);
            return;
        }
    }
}
