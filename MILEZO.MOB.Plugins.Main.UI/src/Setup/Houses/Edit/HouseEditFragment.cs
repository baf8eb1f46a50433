/*
 * Edits one location's properties in a RecyclerView and saves them through HouseEditController.
 * The location id, scroll offsets, dirty flag, model, wizard data and per-property editing states
 * all survive recreation through the saved-instance bundle. OnResume wires the adapter events and,
 * on the first load, awaits the controller's GetData. OnPause unwires those events and cancels
 * pending controller requests. The Save menu item validates the per-property states and may ask
 * for confirmation. It then calls the controller's SetData and, on success, tells the host
 * activity through ISettingHouseEditListener.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.Shared.Core;

using MOB.Common.Data;
using MOB.Common.Error;

using System;
using System.Collections.Generic;
using System.Linq;

using static MILEZO.MOB.Core.Resources.Strings;
using static MILEZO.MOB.Plugins.Main.Core.Resources.MainStrings;
using Java.Interop;
using Android.Content;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Edit
{
    public class HouseEditFragment : PropertyEditingFragment
    {
        #region Fields
        /// <summary>
        /// Scroll offsets default to -1. They are read live from the RecyclerView when state is
        /// saved and applied as child offsets in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;
        private string mLocationId;
        /// <summary>
        /// Stays true until a load result that was not cancelled has been handled. It is saved, so
        /// a recreated fragment knows whether it still needs to load.
        /// </summary>
        private bool mIsFirstLoad = true;

        /// <summary>
        /// Set in OnAttach from the host context. It is null when the host does not implement the
        /// interface, and in that case a successful save notifies nobody.
        /// </summary>
        private ISettingHouseEditListener mListener;

        private HouseEditController mController;
        private HouseEditAdapter mAdapter;

        #endregion

        #region Other Properties
        private bool mIsLoading;
        /// <summary>
        /// Changing the value toggles the progress bar. Setting the same value again does nothing.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        private bool mIsDirty;
        /// <summary>
        /// Every assignment refreshes the Save item's enabled state, even when the value has not
        /// changed.
        /// </summary>
        private bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                mIsDirty = value;
                this.UpdateUiMenuSave();
            }
        }

        private ModelData<Location> mData;
        /// <summary>
        /// Assigning a different model pushes it to the adapter through UpdateUiData. Setting the
        /// same reference again is ignored.
        /// </summary>
        private ModelData<Location> Data
        {
            get { return mData; }
            set
            {
                if (this.mData != value)
                {
                    mData = value;
                    this.UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Set only by NewInstance or restored from saved state, then handed to the controller in
        /// OnCreate. When it is null, a production-type change asks for confirmation before saving.
        /// </summary>
        public FarmWizardData WizardData { get; private set; }

        /// <summary>
        /// Per-property editing state keyed by property metadata id. The same dictionary instance
        /// is given to the adapter, so validation and saving see the adapter's edits.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        #endregion

        #region Update UI
        private void UpdateUiLoading()
        {
            // Each UI update is posted to the UI thread and skipped while the fragment is not
            // resumed. OnResume calls all three updates to catch up on anything skipped.
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed && this.mAdapter != null)
                {
                    this.mAdapter.Datas = mData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed && this.mMenuSave != null)
                {
                    this.mMenuSave.SetEnabled(this.IsDirty);
                }
            });
        }
        #endregion

        /// <summary>
        /// The location id goes into Arguments, which Android keeps across recreation. The wizard
        /// data is only held on the instance, so OnSaveInstanceState stores it separately.
        /// </summary>
        public static BaseFragment NewInstance(string locationId, FarmWizardData wizardData = null)
        {
            var f = new HouseEditFragment();
            f.WizardData = wizardData;
            var args = new Bundle();
            args.PutString("mLocationId", locationId);
            f.Arguments = args;
            return f;
        }

        #region Fragment Lifecycle
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Get Scroll Offset
            if (mRecyclerView != null)
            {
                // Offsets are taken from the live list so the position can be restored after
                // recreation.
                this.mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", this.mScrollX);
            outState.PutInt("mScrollY", this.mScrollY);
            outState.PutString("mLocationId", this.mLocationId);

            outState.PutBoolean("IsDirty", this.IsDirty);
            outState.PutBoolean("isFirstLoad", this.mIsFirstLoad);
            outState.PutBoolean("IsLoading", this.IsLoading);

            // The model is turned into a string by the controller. OnCreate turns it back with
            // RestoreInstance.
            outState.PutString("Data", this.mController.SaveInstanceState(this.Data));
            outState.PutString("WizardData", this.WizardData.Serialize());
            if (this.mAdapter != null)
            {
                // The adapter's current states are taken so that edits made since creation are
                // included in the saved string.
                this.mViewStates = this.mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", this.mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is resolved from the app's container before anything else, because
            // the restore path below needs it.
            this.mController = AppState.Instance.Container.GetInstance<HouseEditController>();
            ActionBarTitle = this.mController.Title;

            if (savedInstanceState != null)
            {
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");
                this.mLocationId = savedInstanceState.GetString("mLocationId");

                this.IsDirty = savedInstanceState.GetBoolean("IsDirty");
                this.mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // A restored fragment never starts in the loading state. If the first load had not
                // finished, the restored mIsFirstLoad makes OnResume load again.
                this.IsLoading = false;
                this.Data = this.mController.RestoreInstance(savedInstanceState.GetString("Data"));
                this.WizardData = savedInstanceState.GetString("WizardData").Deserialize<FarmWizardData>();
                this.mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                this.mLocationId = this.Arguments.GetString("mLocationId");
                this.Data = new ModelData<Location>();
                this.mViewStates = new Dictionary<string, PropertyEditingState>();
            }

            // Done after both branches, so the controller gets either the restored wizard data or
            // whatever NewInstance set.
            this.mController.WizardData = WizardData;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // An 'as' cast gives null instead of throwing when the host does not implement the
            // listener.
            mListener = (context as ISettingHouseEditListener);
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_house_details, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_details_recyclerview);
            this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_details_progressbar);

            // One adapter instance is stored both as the base class's Adapter and as mAdapter. It
            // starts with the current model, which is still empty before the first load completes.
            mRecyclerView.SetAdapter((RecyclerView.Adapter)(this.Adapter = this.mAdapter = new HouseEditAdapter(this.mData)));
            // Passes the dictionary reference itself, so the adapter and this fragment share one
            // set of view states.
            mAdapter.ViewStates = this.mViewStates;
            
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            // Set Scroll Offset
            mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
            mRecyclerView.OffsetChildrenVertical(this.mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this flag Android would not call OnCreateOptionsMenu, and the Save item
            // would never appear.
            this.HasOptionsMenu = true;
            return view;
        }

        // DO NOT CODE ANY LONG-RUNNING TASKS HERE!
        // TASK HERE WILL BLOCK UI LIFECYCLE WHICH MIGHT END IN ACTIVITY NOT RESPONDING
        public override async void OnResume()
        {
            base.OnResume();
            // Handlers are added here and removed in OnPause. This keeps each resume to one
            // subscription and stops events while paused.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (this.mIsFirstLoad)
            {
                this.IsLoading = true;
                // The await lets OnResume return at once; the flag is cleared only after a
                // result that was not cancelled is handled.
                MilezoEventArgs<ModelData<Location>> evt = await this.mController.GetData(this.mLocationId);
                this.HandleGetData(evt);
                // For example, if OnPause cancelled the request, the result is cancelled and the
                // flag stays true, so the next resume loads again.
                this.mIsFirstLoad = evt.IsCancelled;
                this.IsLoading = false;
            }

            // Pushes the current model, loading state and Save state to views that may have missed
            // updates while not resumed.
            this.UpdateUiData();
            this.UpdateUiLoading();
            this.UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
            // Pending GetData or SetData calls then come back as Cancelled, and their handlers
            // ignore them.
            mController.CancelAllRequests();            
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission the menu is not inflated and mMenuSave stays null.
            // OnOptionsItemSelected then passes every item to the base class.
            if (mController.HasWritePermission)
            {
                inflater.Inflate(Resource.Menu.menu_house_details, menu);
                mMenuSave = menu.FindItem(Resource.Id.house_details_menu_save);
                mMenuSave.SetTitle(App_Save);
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave != null && mMenuSave.ItemId == item.ItemId)
            {
                // Only the first error found in the dictionary's enumeration order is shown.
                // Saving is blocked until no state has an error.
                var firstError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (firstError != null)
                {
                    this.CreateAndShowAlert(App_Error_Title, firstError.Message, App_OK);
                }
                else
                {
                    PropertyEditingState hasProductionTypeEdit = null;
                    if (mViewStates.ContainsKey(ProductionTypeProperty.METADATA_ID))
                    {
                        hasProductionTypeEdit = mViewStates[ProductionTypeProperty.METADATA_ID];
                    }

                    // Confirmation is asked only when the production type was edited and the
                    // fragment is not running inside the wizard.
                    if (hasProductionTypeEdit != null && hasProductionTypeEdit.IsDirty && WizardData == null)
                    {
                        // Show warning dialog (TEXT ONLY)
                        EventHandler<Android.Content.DialogClickEventArgs> positiveCallBack = (s, e) =>
                        {
                            // Saving happens only on the positive button; Cancel just closes the
                            // dialog.
                            this.SetData();
                        };

                        this.CreateAndShowAlert(
                            title: App_Confirmation,
                            message: string.Format(HouseEdit_ConfirmProductionChange_Message, this.Data.Model.Name),
                            positiveText: App_OK,
                            positiveEventHandler: positiveCallBack,
                            negativeText: App_Cancel);
                    }
                    else
                    {
                        this.SetData();
                    }
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region Adapter Handlers
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The screen's dirty flag follows whichever property reported last, and that flag
            // enables or disables Save.
            this.IsDirty = isDirty;
        }

        private void HandleAfterPropertyChanged(IObjProperty obj)
        {
            // A production-type change lets the controller update the model, then every row is
            // redrawn.
            if (obj.Metadata.Id == ProductionTypeProperty.METADATA_ID)
            {
                this.mController.HandleProductionTypeUpdated(this.Data);
                this.mAdapter.NotifyDataSetChanged();
            }
        }
        #endregion

        #region Controller Methods
        
        /// <summary>
        /// Async void, so the menu handler returns at once. The progress bar shows from the start
        /// of the save until its result has been handled.
        /// </summary>
        private async void SetData()
        {
            this.IsLoading = true;
            MilezoEventArgs evt = await this.mController.SetData(this.mData);
            this.HandleSetData(evt);
            this.IsLoading = false;
        }
        #endregion

        #region Internal Handlers
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    {
                        if (this.mListener != null)
                        {
                            // A new, empty intent is passed. The host activity returns it as the
                            // OK result and finishes.
                            mListener.OnHouseEditClosed(this, new Intent());
                        }
                        break;
                    }
                case ResultState.Cancelled:
                    break;
                case ResultState.Error:
                    {
                        // Error results show the message from the result's error data. Cancelled
                        // results, such as those caused by OnPause, are ignored.
                        CreateAndShowAlert(App_Error_Title, e.ErrData.Message, App_OK);
                        break;
                    }
            }
        }

        private void HandleGetData(MilezoEventArgs<ModelData<Location>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Assigning through Data pushes the loaded model to the adapter.
                    this.Data = e.Data;
                    break;
                case ResultState.Cancelled:
                    break;
                case ResultState.Error:
                    {

                        // On an error the model stays as it was, which is empty on a first load.
                        this.CreateAndShowAlert(App_Error_Title, e.ErrData.Message, App_OK);
                        break;
                    }
            }
        }
        #endregion
    }
}
