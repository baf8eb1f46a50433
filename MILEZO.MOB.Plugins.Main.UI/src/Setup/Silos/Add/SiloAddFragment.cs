/*
 * Edits a new silo's properties in a recycler list and saves them through SiloAddController,
 * reporting success to the host activity via ISettingSiloAddListener. The first OnResume fetches
 * data from the controller, and a cancelled fetch leaves the first-load flag set so the next
 * resume tries again. OnPause cancels outstanding controller requests. Silo data, wizard data,
 * scroll offsets and per-row editing states are serialized in OnSaveInstanceState and restored in
 * OnCreate. Saving checks row errors, then asks for confirmation when the silo has no connections.
 * The connections row opens SiloLocationDialog, and SetSiloLocationChanged replaces the
 * connections and refreshes that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Add
{
    internal class SiloAddFragment : PropertyEditingFragment
    {
        private MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private ISettingSiloAddListener mListener;

        private SiloAddController mController;
        private SiloEditData mData;
        private SiloAddAdapter mAdapter;

        /// <summary>
        /// Both stay -1 until captured at save time, then are restored and applied to the list
        /// children when the view is created.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// True for a fresh fragment through its arguments; while true, OnResume fetches data.
        /// </summary>
        private bool mIsFirstLoad;
        private bool mIsLoading;
        /// <summary>
        /// Set by the OK button of the no-connections warning and read when that dialog is
        /// dismissed.
        /// </summary>
        private bool mProceedSaving;
        /// <summary>
        /// Row editing states keyed by string, handed to the adapter and read back from it when
        /// state is saved.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        public bool IsLoading
        {
            get => this.mIsLoading;
            set
            {
                // Only an actual change refreshes the progress bar.
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        public SiloEditData Data
        {
            get => this.mData;
            set
            {
                // Assigning a different value pushes it to the adapter.
                if (this.mData != value)
                {
                    this.mData = value;
                    this.UpdateUiData();
                }
            }
        }
        public FarmWizardData WizardData { get; private set; }

        /// <summary>
        /// Runs on the UI thread because it is reached after awaits. Updates made while not resumed
        /// are skipped, and the calls at the end of OnResume apply them.
        /// </summary>
        private void UpdateUiLoading()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    this.mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }
        private void UpdateUiData()
        {
            this.RunOnUiThread(()=>
            {
                if (this.IsResumed && this.mAdapter != null)
                {
                    this.mAdapter.Datas = this.mData;
                }
            });
        }

        /// <summary>
        /// WizardData is set on the instance, not in the arguments, so after recreation it comes
        /// only from the saved state.
        /// </summary>
        public static BaseFragment NewInstance(FarmWizardData wizardData = null)
        {
            var result = new SiloAddFragment();
            result.WizardData = wizardData;

            var args = new Bundle();
            args.PutBoolean("mIsFirstLoad", true);
            result.Arguments = args; 

            return result;
        }

        /// <summary>
        /// Needs the view to exist, since it notifies the adapter directly.
        /// </summary>
        public void SetSiloLocationChanged(int position, CrudObjData<SiloLocation> siloLocations)
        {
            this.Data.SiloLocations = siloLocations;
            this.mAdapter.NotifyItemChanged(position);
        }


        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (this.mRecyclerView != null)
            {
                // Offsets are read only when the view exists; otherwise the previously stored
                // values are written.
                this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", this.mScrollX);
            outState.PutInt("mScrollY", this.mScrollY);

            outState.PutBoolean("mIsFirstLoad", this.mIsFirstLoad);
            outState.PutBoolean("IsLoading", this.IsLoading);
            outState.PutString("Data", this.mController.SaveInstanceState(this.Data));
            outState.PutString("WizardData", this.WizardData.Serialize());

            if (this.mAdapter != null)
            {
                // The adapter's states take precedence; the held dictionary is used when no view
                // was created.
                this.mViewStates = this.mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", this.mViewStates.Serialize());
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.mController = AppState.Instance.Container.GetInstance<SiloAddController>();
            this.ActionBarTitle = this.mController.Title;

            if (savedInstanceState != null)
            {
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");

                
                this.mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Loading restarts as false. A fetch still pending at save time is repeated in
                // OnResume, because the first-load flag stays true until a non-cancelled result.
                this.IsLoading = false;
                // Set before any view exists, so UpdateUiData finds no adapter; OnCreateView
                // passes this data to the adapter instead.
                this.Data = this.mController.RestoreInstance(savedInstanceState.GetString("Data"));
                this.WizardData = savedInstanceState.GetString("WizardData").Deserialize<FarmWizardData>();

                this.mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                this.mIsFirstLoad = this.Arguments.GetBoolean("mIsFirstLoad");

                this.Data = new SiloEditData();
                this.mViewStates = new Dictionary<string, PropertyEditingState>();
            }

            // The controller receives the wizard data on both paths, from NewInstance or from
            // saved state.
            this.mController.WizardData = this.WizardData;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Null when the host does not implement the listener; HandleResult then reports
            // nothing.
            this.mListener = context as ISettingSiloAddListener;
        }
        public override void OnDetach()
        {
            base.OnDetach();
            this.mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = inflater.Inflate(Resource.Layout.fragment_silo_details, null);
            this.mProgressBar = result.FindViewById<MILEZO.MOB.UI.Widget.MILEZOProgressBar> (Resource.Id.silo_details_progressbar);
            this.mRecyclerView = result.FindViewById<RecyclerView>(Resource.Id.silo_details_recyclerview);

            // The base class also keeps this adapter through its Adapter property.
            this.Adapter = this.mAdapter = new SiloAddAdapter(this.mData);
            this.mAdapter.ViewStates = this.mViewStates;

            this.mRecyclerView.SetAdapter(this.mAdapter);
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity));
            this.mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(this.mScrollY);

            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            this.HasOptionsMenu = true;
            return result;
        }
        public override async void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so rows only react while resumed.
            this.mAdapter.RowClicked += this.HandleRowClicked;

            if (this.mIsFirstLoad)
            {
                this.IsLoading = true;
                MilezoEventArgs<SiloEditData> result = await this.mController.GetData();

                this.HandleGetData(result);
                // Ok or Error ends first loading; a cancelled result, such as after OnPause
                // cancels requests, keeps it so the next resume fetches again.
                this.mIsFirstLoad = result.IsCancelled;
                this.IsLoading = false;
            }

            // Applies data and loading changes skipped while the fragment was not resumed.
            this.UpdateUiData();
            this.UpdateUiLoading();
        }
        public override void OnPause()
        {
            base.OnPause();
            this.mController.CancelAllRequests();
            this.mAdapter.RowClicked -= this.HandleRowClicked;
        }

        
        
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_silo_details, menu);
            this.mMenuSave = menu.FindItem(Resource.Id.silo_details_menu_save);
            this.mMenuSave.SetTitle(Strings.App_Save);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (this.mMenuSave.ItemId == item.ItemId)
            {
                // The first error found among the row states stops the save and is shown as an
                // alert.
                var error = this.mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error != null)
                {
                    base.CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                    return true;
                }

                // With at least one silo connection, saving goes ahead without a warning.
                if (this.mData.SiloLocations.Objects.Count > 0)
                {
                    this.SetData();
                    return true;
                }

                // Reset for each warning. The dismiss listener runs however the dialog closes, so
                // saving happens only if OK set the flag first.
                this.mProceedSaving = false;
                EventHandler<DialogClickEventArgs> alertListener = (obj, eArgs) =>
                {
                    this.mProceedSaving = true;
                };
                EventHandler<DialogDismissEventArgs> dialogListener = (obj, eArgs) =>
                {
                    if (this.mProceedSaving)
                    {
                        this.SetData();
                    }
                };
                base.CreateAndShowAlert(Strings.App_Warning_Continue_Content, MainStrings.SiloEdit_NoConnections, Strings.App_OK, alertListener, Strings.App_Cancel, null, null, null, dialogListener);

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The connections row opens the location dialog; other rows use the base row handling.
        /// </summary>
        private void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            if (property.Metadata.Id == SiloConnectionsProperty.METADATA_ID)
            {
                this.ShowConnectionsScreen(position);
            }
            else
            {
                this.HandleRowClick(position, type, property);
            }
        }

        private async void SetData()
        {
            // Ignores a second save while a load or save is running.
            if (this.IsLoading)
            {
                return;
            }
            this.IsLoading = true;
            MilezoEventArgs result = await this.mController.SetData(this.mData);

            this.HandleResult(result);
            this.IsLoading = false;
        }

        private void HandleResult(MilezoEventArgs e)
        {
            // Ok reports closure with an empty Intent, Error shows the message, and any other
            // state does nothing.
            switch (e.State)
            {
                case ResultState.Ok:
                    if (this.mListener != null)
                    {
                        this.mListener.OnSiloAddClosed(this, new Intent());
                    }
                    break;
                case ResultState.Error:
                    base.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        private void HandleGetData(MilezoEventArgs<SiloEditData> e)
        {
            switch (e.State)
            {
                case ResultState.Ok:
                    this.Data = ((MilezoEventArgs<SiloEditData>)e).Data;
                    break;
                case ResultState.Error:
                    base.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void ShowConnectionsScreen(int position)
        {
            FragmentTransaction ft = this.FragmentManager.BeginTransaction();

            // The row position goes with the dialog, together with the silo model, the available
            // locations and the current connections.
            var dialog = SiloLocationDialog.NewInstance(position, this.Data.SiloModelData.Model, this.Data.Locations, this.Data.SiloLocations);

            dialog.Show(ft, "dialog");
        }
    }
}
