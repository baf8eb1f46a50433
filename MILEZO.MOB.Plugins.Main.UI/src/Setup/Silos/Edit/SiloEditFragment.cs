/*
 * Provides the edit screen for one silo. OnCreate takes the silo id from the fragment arguments,
 * or restores the id, flags, data, wizard data and per-row view states from saved state.
 * OnCreateView builds the list on a SiloEditAdapter. OnResume subscribes to adapter events and, on
 * first load, fetches data through the controller, and OnPause cancels requests and unsubscribes.
 * Property edits set IsDirty, which enables Save. Save checks view-state errors and connections
 * before the controller's SetData, and a successful save notifies the hosting listener. Tapping
 * the connections row opens SiloLocationDialog, whose result comes back through
 * SetSiloLocationChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using static Android.Support.V4.App.FragmentManager;
using static Android.Support.V7.Widget.RecyclerView;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Edit
{
    internal class SiloEditFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        private string mSiloId;

        private ISettingSiloEditListener mListener;

        private Core.Setup.Silos.SiloEditController mController;
        private SiloEditData mData;
        private SiloEditAdapter mAdapter;

        private bool mIsLoading;
        private bool mIsDirty;
        private bool mProceedSaving;
        /// <summary>
        /// -1 means no offset has been captured yet; real values are taken from the list in
        /// OnSaveInstanceState.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Stays true until a fetch finishes without being cancelled, so a load cancelled by
        /// OnPause is retried on the next resume.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// Per-row editing state shared with the adapter, from which Save reads validation errors;
        /// it is persisted across recreation as a serialized string.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Only an actual change of value refreshes the progress bar.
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

        public MILEZO.MOB.Plugins.Main.Core.Setup.Wizard.FarmWizardData WizardData
        {
            get;
            private set;
        }

        /// <summary>
        /// A new instance is pushed into the adapter, which in turn refreshes the list.
        /// </summary>
        public SiloEditData Data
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
        /// Unlike the other setters, every assignment refreshes the Save item, even if the value is
        /// unchanged.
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

        #region Update UI methods

        /// <summary>
        /// Each UI updater posts to the UI thread and does nothing unless the fragment is resumed;
        /// OnResume calls all three so that skipped updates are applied then.
        /// </summary>
        private void UpdateUiLoading()
        {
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
                if (IsResumed && mMenuSave != null)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        #endregion Update UI methods

        #region Public methods

        /// <summary>
        /// The silo id travels in the arguments under "mSiloId" and is read in OnCreate on a fresh
        /// start; wizard data is set on the instance directly and survives recreation only through
        /// OnSaveInstanceState.
        /// </summary>
        public static SiloEditFragment NewInstance(string siloId, FarmWizardData wizardData = null)
        {
            var fragment = new SiloEditFragment();
            fragment.WizardData = wizardData;
            var bundle = new Bundle();

            bundle.PutString("mSiloId", siloId);

            fragment.Arguments = bundle;

            return fragment;

        }

        /// <summary>
        /// Receives the location dialog's result: it stores the new connections list, then has the
        /// adapter mark the connections row dirty and revalidate it.
        /// </summary>
        public void SetSiloLocationChanged(int position, MILEZO.MOB.Core.ResourcesData.CrudObjData<SiloLocation> siloLocations)
        {
            Data.SiloLocations = siloLocations;
            mAdapter.UpdateConnectionProperty(position);
        }

        #endregion Public methods

        #region Fragment method overrides

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets come from the live list when it exists; otherwise the last known values,
            // initially -1, are stored.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mSiloId", mSiloId);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller serializes the data so that RestoreInstance in OnCreate can read it
            // back.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            outState.PutString("WizardData", WizardData.Serialize());

            // Takes the adapter's current view states so that edits made since OnCreate are saved.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<Core.Setup.Silos.SiloEditController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mSiloId = savedInstanceState.GetString("mSiloId");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // Loading is reset because OnPause cancelled any request in flight; if the first
                // load never completed, mIsFirstLoad is still true and OnResume fetches again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                WizardData = savedInstanceState.GetString("WizardData").Deserialize<FarmWizardData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mSiloId = Arguments.GetString("mSiloId");
                Data = new SiloEditData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }

            // The controller receives the wizard data in both branches, whether restored or passed
            // to NewInstance.
            mController.WizardData = WizardData;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // Null when the host does not implement ISettingSiloEditListener; HandleSetData checks
            // for this before notifying.
            mListener = context as ISettingSiloEditListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_silo_details, null, false);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_details_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.silo_details_recyclerview);

            // The adapter starts with the current (possibly restored) data and shares the same
            // view-state dictionary that Save inspects.
            Adapter = mAdapter = new SiloEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, (int)Orientation.Vertical, false));
            // Shifts child views by the saved offsets, which are -1 when none were captured.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Required for OnCreateOptionsMenu to be called.
            HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Delegates built from the same method and target compare equal, so the removals in
            // OnPause detach these subscriptions.
            mAdapter.PropertyIsDirty += new Action<IObjProperty, bool>(HandlePropertyIsDirty);
            mAdapter.RowClicked += new Action<int, ViewType, IObjProperty>(HandleRowClicked);

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var e = await mController.GetData(mSiloId);
                HandleGetData(e);
                // A cancelled fetch leaves the first-load flag set so that the next resume retries
                // it.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            // Re-applies data, progress and menu state that the updaters skipped while the
            // fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Cancels pending controller requests so their awaited results arrive as Cancelled,
            // which HandleGetData and HandleSetData ignore.
            mController.CancelAllRequests();
            mAdapter.PropertyIsDirty -= new Action<IObjProperty, bool>(HandlePropertyIsDirty);
            mAdapter.RowClicked -= new Action<int, ViewType, IObjProperty>(HandleRowClicked);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without WRITE_SILO no menu is inflated and mMenuSave stays null.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO))
            {
                inflater.Inflate(Resource.Menu.menu_silo_details, menu);

                mMenuSave = menu.FindItem(Resource.Id.silo_details_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Saving follows three cases: the first view-state error blocks it with an alert, at
            // least one connection saves directly, and no connections shows a warning and saves
            // only after OK.
            if (mMenuSave.ItemId == item.ItemId)
            {
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title,
                                       error.Message,
                                       Strings.App_OK);
                }
                else if (mData.SiloLocations.Objects.Count > 0)
                {
                    SetData();
                }
                else
                {
                    // OK only sets the flag; the dismiss handler runs however the dialog closes
                    // and saves only if OK was pressed, so Cancel or Back leaves the data unsaved.
                    mProceedSaving = false;
                    var positiveBtnListener = new EventHandler<Android.Content.DialogClickEventArgs>((obj, eArgs) => { mProceedSaving = true; });
                    var dissmissBtnListener = new EventHandler<DialogDismissEventArgs>((obj, eArgs) =>
                    {
                        if (mProceedSaving)
                        {
                            SetData();
                        }
                    });

                    CreateAndShowAlert(Strings.App_Warning_Continue_Content,
                                       MainStrings.SiloEdit_NoConnections,
                                       Strings.App_OK, positiveBtnListener,
                                       Strings.App_Cancel, null,
                                       null, null,
                                       dissmissBtnListener);
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion Fragment method overrides

        #region PropertyListEditAdapter event handlers

        /// <summary>
        /// Any dirty report marks the whole screen dirty, whatever isDirty value is passed.
        /// </summary>
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = true;
        }

        /// <summary>
        /// The connections row opens the location dialog; every other row falls back to the base
        /// row handling.
        /// </summary>
        private void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            if (property.Metadata.Id == SiloConnectionsProperty.METADATA_ID)
            {
                ShowConnectionsScreen(position);
            }
            else
            {
                HandleRowClick(position, type, property);
            }
        }

        #endregion PropertyListEditAdapter event handlers

        #region Private methods

        /// <summary>
        /// The progress bar is shown for the duration of the controller's save.
        /// </summary>
        private async void SetData()
        {
            IsLoading = true;
            var e = await mController.SetData(mData);
            HandleSetData(e);
            IsLoading = false;
        }

        /// <summary>
        /// Success notifies the listener with an empty Intent, Cancelled does nothing and Error
        /// shows the message in an alert.
        /// </summary>
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    if (mListener != null)
                    {
                        mListener.OnSiloEditClosed(this, new Intent());
                    }
                    break;

                case global::MOB.Common.Data.ResultState.Cancelled:
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                                       e.ErrData.Message,
                                       Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private void HandleGetData(MilezoEventArgs<SiloEditData> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Cancelled:
                    break;

                case global::MOB.Common.Data.ResultState.Success:
                    // Assigning Data pushes the fetched data into the adapter through the property
                    // setter.
                    Data = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                                       e.ErrData.Message,
                                       Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private void ShowConnectionsScreen(int position)
        {
            var transaction = FragmentManager.BeginTransaction();
            // The position is passed so that the dialog's result can name the row that
            // SetSiloLocationChanged must update.
            var newFragment = SiloLocationDialog.NewInstance(position, Data.SiloModelData.Model, Data.Locations, Data.SiloLocations);
            newFragment.Show(transaction, "dialog");
        }

        #endregion Private methods
    }
}
