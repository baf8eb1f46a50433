/*
 * Hosts the edit screen for one humidity daily input: it loads the record through
 * HumidityDetailController, shows its properties in a HumidityEditAdapter, and saves or deletes it
 * from menu actions. The record id, ProductionData and batch day come from the arguments built by
 * NewInstance, or from the saved instance state after recreation. OnSaveInstanceState writes back
 * the values that OnCreate reads to rebuild the screen. Loading happens on the first resume;
 * adapter events are attached in OnResume and detached in OnPause, where pending controller
 * requests are also cancelled. UI refreshes run on the UI thread and are skipped while the
 * fragment is not resumed, so OnResume reapplies all of them.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MOB.Common.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;

#pragma warning disable CS1998

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Edit
{
    internal class HumidityEditFragment : PropertyEditingFragment
    {
        #region Properties

        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;

        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;

        HumidityDetailController mController;
        HumidityEditAdapter mAdapter;

        string mId;
        ProductionData mProdData;
        int mBatchDay;

        /// <summary>
        /// Per-property editing state handed to the adapter and serialized with the instance state,
        /// so it survives recreation.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        #endregion

        #region InputEditFragment overridden Members

        /// <summary>
        /// Stays true until a load finishes without being cancelled. It is saved, so a recreated
        /// fragment that never finished loading tries again.
        /// </summary>
        bool mIsFirstLoad = true;
        public override string ActionBarTitle
        {
            get
            {
                // Depends on mController, which is only set in OnCreate.
                return mController.GetTitle(this.mBatchDay);
            }
        }

        /// <summary>
        /// -1 means no offset has been measured yet; the values are read in OnSaveInstanceState and
        /// replayed in OnCreateView.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;
        bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return this.mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar.
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        HumidityData mData;
        public HumidityData Data
        {
            get
            {
                return this.mData;
            }
            set
            {
                // Reference comparison: assigning the same object does not push it to the adapter
                // again.
                if (this.mData != value)
                {
                    this.mData = value;
                    UpdateUiData();
                }
            }
        }

        bool mIsDirty;
        bool IsDirty
        {
            get
            {
                return mIsDirty;
            }
            // Unlike Data and IsLoading, every assignment refreshes the save item, even with an
            // unchanged value.
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// Each UpdateUi method runs on the UI thread and does nothing unless the fragment is
        /// resumed and its view or menu item exists. Changes made before that are applied by the
        /// calls at the end of OnResume.
        /// </summary>
        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed && mAdapter != null)
                {
                    mAdapter.Data = mData;
                }
            });
        }

        void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed && mMenuSave != null)
                {
                    // Save needs both unsaved edits and edit permission for the model. The
                    // null-conditional chain passes null to the permission check when no data is
                    // loaded.
                    mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(mData?.ModelData?.Model));
                }
            });
        }

        void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed && mMenuDelete != null)
                {
                    mMenuDelete.SetEnabled(mController.HasDeletePermission(mData?.ModelData?.Model));
                }
            });
        }

        #endregion

        #region Life Cycle

        /// <summary>
        /// ProductionData travels as a serialized string in the arguments and is deserialized in
        /// OnCreate.
        /// </summary>
        public static HumidityEditFragment NewInstance(string id, ProductionData prodData, int batchDay)
        {
            var frag = new HumidityEditFragment();
            var args = new Bundle();
            args.PutString("mId", id);
            args.PutString("mProdData", prodData.Serialize());
            args.PutInt("mBatchDay", batchDay);
            frag.Arguments = args;
            return frag;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read from the live view when it exists; otherwise the last known values,
            // possibly -1, are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutString("mProdData", mProdData.Serialize());
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());
            if (mAdapter != null)
            {
                // The adapter's current view states replace the field before serialization, so
                // edits made since creation are kept.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<HumidityDetailController>();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The saved IsLoading flag is not read back; loading restarts as false, since
                // OnPause cancels any request of the old instance.
                IsLoading = false;
                // Data is rebuilt through the controller's RestoreInstance rather than a plain
                // deserialize.
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = this.Arguments.GetString("mId");
                mProdData = this.Arguments.GetString("mProdData").Deserialize<ProductionData>();
                mBatchDay = this.Arguments.GetInt("mBatchDay");
                // An empty record is set on a fresh start. Its setter calls UpdateUiData, which
                // does nothing here because there is no adapter yet and the fragment is not
                // resumed.
                Data = new HumidityData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            // The adapter receives the data held by the fragment and the view states before the
            // recycler view is bound to it.
            mAdapter = new HumidityEditAdapter(mData);
            Adapter = mAdapter;
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity));

            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this the framework does not call OnCreateOptionsMenu, so the save and delete
            // items would not be created.
            this.HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed on every resume and removed in OnPause, so each handler is attached at
            // most once at a time.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += this.HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var response = await mController.GetEditData(mId, mProdData, mBatchDay);
                HandleGetData(response);
                // If the request was cancelled, for example by CancelAllRequests during OnPause,
                // mIsFirstLoad stays true and the next resume loads again. An error result is
                // shown once and not retried.
                mIsFirstLoad = response.IsCancelled;
                IsLoading = false;
            }

            // Reapplies data, progress and menu states, covering any updates skipped while the
            // fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= this.HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;

            // Cancelling here is what lets a pending first load come back as cancelled and be
            // retried on the next resume.
            mController.CancelAllRequests();
        }

        #endregion

        #region Action Menus 

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);

            mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);

            mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
            mMenuDelete.SetTitle(Strings.App_Delete);

            // Enabled states are set right after the items are found, since earlier calls to the
            // update methods skipped the missing items.
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Items are matched by id against the stored save and delete items.
            if (mMenuSave.ItemId == item.ItemId)
            {
                this.SetData();
                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                this.DeleteData();
                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        #endregion

        #region Add UI Event Handlers

        void HandlePropertyIsDirty(MILEZO.MOB.Data.Property.IObjProperty property, bool isDirty)
        {
            this.IsDirty = isDirty;
        }

        protected virtual void HandleAfterPropertyChanged(MILEZO.MOB.Data.Property.IObjProperty property)
        {
            // The controller returns the ids of the properties affected by this change, and the
            // adapter redraws only those rows.
            var notifyList = mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);
            mAdapter.NotifyPropertyChanged(notifyList);
        }

        #endregion

        #region Controller Event Handlers

        void HandleGetData(MilezoEventArgs<HumidityData> e)
        {
            // Results other than Success or Error leave the screen unchanged.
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

        void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    {
                        // If the fragment is no longer attached, nothing is finished and no
                        // message is shown.
                        if (this.Activity == null)
                        {
                            break;
                        }
                        // The activity finishes before the success message is shown.
                        this.Activity.Finish();
                        this.ShowSuccess(ProductionsStrings.DailyInput_InputSaved, 0, ToastLength.Long);
                        break;
                    }
                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    this.Activity?.Finish();
                    break;
                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        #endregion

        #region Action Methods

        async void SetData()
        {
            // Only the model data goes to the controller, together with the production data and
            // batch day kept from creation. IsLoading brackets the call so the progress bar shows
            // while it runs.
            this.IsLoading = true;
            var response = await this.mController.UpdateData(this.mData.ModelData, this.mProdData, this.mBatchDay);
            this.HandleSetData(response);
            this.IsLoading = false;
        }

        void DeleteData()
        {
            // The delete runs inside the click handler given to the confirmation alert, so nothing
            // is sent until the user confirms.
            var onClick = new EventHandler<DialogClickEventArgs>(async (s, e) =>
            {
                this.IsLoading = true;
                var response = await this.mController.DeleteData(this.mId);
                this.HandleRemoveData(response);
                this.IsLoading = false;
            });
            this.CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, onClick, Strings.App_Cancel);
        }


        #endregion
    }
}
