/*
 * Lists the farms of one organization and switches the selected farm when a row is tapped. The
 * organization id arrives in the arguments from NewInstance and is kept across recreation in the
 * saved state, together with the farm list serialized by the controller. The first resume awaits
 * GetFarmInfo and fills the list; every resume then calls GetFarmInfoFromServer. Results raised
 * through DataUpdated pass through the same handling and refresh the adapter. The row-click
 * subscription and request cancellation follow resume and pause, while the DataUpdated
 * subscription spans create to destroy.
 */
using System;

// Android namespace(s)
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Support.V7.Widget;
using MILEZO.MOB.Core.Data.Overview;

// Project namespace(s)
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Organizations.Selection;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Selection
{
    public class OrganizationSelectionFarmFragment : ActionBarFragment
    {
        // Inner variables
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private MILEZO.MOB.UI.Widget.TextView mTitle;

        private LeftMenuInvoker mLeftMenuInvoker;

        private OrganizationSelectionFarmController mController;
        private OrganizationSelectionFarmAdapter mAdapter;

        private string mSelectedOrganizationId;   // Map instance state variable(s)

        private bool mIsLoading;
        /// <summary>
        /// Stays true until a GetFarmInfo call finishes without being cancelled, and is saved, so a
        /// recreated fragment shows its restored list instead of loading again.
        /// </summary>
        private bool mIsFirstLoad = true;
        private UiModelOverview<Farm> mFarmListItems;

        #region Properties

        public override string ActionBarTitle
        {
            get { return MainStrings.OrganizationSelection_Title; }
        }

        public bool IsLoading
        {
            get { return mIsLoading; }
            // Only a real change calls UpdateUiLoading, so assigning the same value again posts no
            // UI work.
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public UiModelOverview<Farm> FarmListItems
        {
            get { return mFarmListItems; }
            set
            {
                if (mFarmListItems != value)
                {
                    mFarmListItems = value;
                }
            }
        }

        #endregion

        #region Helpers

        private void UpdateUiLoading()
        {
            // The resumed check drops the update while the fragment is paused or has no views; the
            // progress bar then changes only on the next assignment that differs.
            RunOnUiThread(() =>
            {
                // Check fragment's state
                if (!base.IsResumed)
                {
                    return;
                }

                mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        private void UpdateUiAdapterItems()
        {
            // Skipped while the fragment is not resumed; OnResume calls this again, so a list that
            // arrived while paused is shown on return.
            RunOnUiThread(() =>
            {
                // Check fragment's state
                if (!base.IsResumed)
                {
                    return;
                }

                // The adapter then holds the same model instance, and replacing FarmListItems
                // later needs another call here before the list shows it.
                mAdapter.Datas = mFarmListItems;
                mAdapter.NotifyDataSetChanged();
            });
        }

        #endregion

        #region Fragment Life Cycle

        /// <summary>
        /// A factory method to create a new instance of this fragment using the provided 
        /// parameters.
        /// </summary>
        /// <returns>A new instance of fragment "OrganizationSelectionFarmFragment".</returns>
        /// <param name="organizationId">Organization identifier.</param>
        public static OrganizationSelectionFarmFragment NewInstance(string organizationId)
        {
            OrganizationSelectionFarmFragment fragment= new OrganizationSelectionFarmFragment();

            Bundle args = new Bundle();
            args.PutString("mSelectedOrganizationId", organizationId);
            fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // State variables
            outState.PutBoolean("IsLoading", IsLoading);
            // Keeping this flag lets a recreated fragment skip the first load and show the farm
            // list restored from the same bundle.
            outState.PutBoolean("IsFirstLoad", mIsFirstLoad);

            // String variables
            outState.PutString("mSelectedOrganizationId", mSelectedOrganizationId);

            // Serializable variables
            outState.PutString("FarmListItems", mController.SaveInstanceState(FarmListItems));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Get instances
            mLeftMenuInvoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();

            mFarmListItems = new UiModelOverview<Farm>();
            mController = AppState.Instance.Container.GetInstance<OrganizationSelectionFarmController>();
            // Subscribed for the whole lifetime, so updates that arrive while paused still replace
            // FarmListItems even though the adapter refresh is skipped.
            mController.DataUpdated += HandleOnDataUpdated;

            if (savedInstanceState != null)
            {
                // State variables
                // Requests of the previous instance were cancelled in OnDestroy, so loading starts cleared.
                IsLoading = false;
                mIsFirstLoad = savedInstanceState.GetBoolean("IsFirstLoad");

                // String variables
                mSelectedOrganizationId = savedInstanceState.GetString("mSelectedOrganizationId");

                // Serializable variables
                string savedFarmList = savedInstanceState.GetString("FarmListItems");
                // The controller rebuilds the model from the string it produced in
                // OnSaveInstanceState.
                FarmListItems = mController.RestoreInstanceState(savedFarmList);
            }
            else
            {
                // Without saved state the id comes from the NewInstance arguments, with an empty
                // string if the key is absent.
                mSelectedOrganizationId = Arguments.GetString("mSelectedOrganizationId", string.Empty);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Controller
            mController.CancelAllRequests();
            mController.DataUpdated -= HandleOnDataUpdated;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_organizationselection_farm, null);

            // Get reference(s)
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.organizationselection_farm_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.organizationselection_farm_recyclerview);
            mTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.organizationselection_farm_text);

            // Initialize attributes management
            mTitle.Text = MainStrings.OrganizationSelectionFarm_Title;

            // RecyclerView
            mAdapter = new OrganizationSelectionFarmAdapter();
            mRecyclerView.SetAdapter(mAdapter);

            var mLayoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            mRecyclerView.SetLayoutManager(mLayoutManager);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Fragment settings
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

            // Subscribe to row clicks while the fragment is active
            mAdapter.ItemRowClicked += HandleOnSelectFarm;

            // [Data] Update
            if (mIsFirstLoad)
            {
                // The progress bar covers only the first load; the server refresh below runs
                // without it.
                IsLoading = true;

                var args = await mController.GetFarmInfo(mSelectedOrganizationId);
                HandleOnGetFarmInfo(args);

                // If OnPause cancels the request, IsCancelled is true, the flag stays true and the
                // next OnResume loads again; a completed or failed load sets it false.
                mIsFirstLoad = args.IsCancelled;

                IsLoading = false;
            }

            // Runs on every resume, even when the first load is skipped, so a restored list or one
            // updated while paused reaches the adapter.
            UpdateUiAdapterItems();

            // Refresh data
            await mController.GetFarmInfoFromServer(mSelectedOrganizationId);
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pairs with the subscription in OnResume, so each resume adds exactly one handler and
            // taps are ignored while paused.
            mAdapter.ItemRowClicked -= HandleOnSelectFarm;

            // Cancel all in-progress requests before loss focus
            mController.CancelAllRequests();
        }

        #endregion

        #region Controller

        /// <summary>
        /// Ok replaces the farm list without refreshing the adapter, Error shows an alert with the
        /// error message, and any other state leaves the list unchanged. Serves both the first load
        /// and DataUpdated.
        /// </summary>
        private void HandleOnGetFarmInfo(MilezoEventArgs<UiModelOverview<Farm>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    {
                        FarmListItems = e.Data;

                        break;
                    }

                case global::MOB.Common.Data.ResultState.Error:
                    {
                        base.CreateAndShowAlert(
                            MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                            MILEZO.MOB.Core.Resources.Strings.App_OK, null,
                            null, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs as async void from the adapter's click event, so IsLoading is the only thing
        /// keeping a second tap from starting another selection while the first one is still
        /// awaited.
        /// </summary>
        private async void HandleOnSelectFarm(string farmId)
        {
            // Avoid double request
            if (IsLoading)
            {
                return;
            }

            // UI
            IsLoading = true;

            // Send select farm request
            MilezoEventArgs result = await mController.SetSelectedFarm(farmId);
            MainErrorHelper helper = new MainErrorHelper();
            // Looked up before the switch so the dialog handler below can compare the failure code
            // against it.
            var switchFarmConnError = helper.GetErrorInfo(MainErrorCode.FarmSelectionSwitchingConnectionError);

            if (mAdapter != null)
            {
                mAdapter.NotifyDataSetChanged();
            }

            switch (result.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    await mLeftMenuInvoker.ShowDefaultItem(Context);

                    break;

                case global::MOB.Common.Data.ResultState.Error:

                    EventHandler<Android.Content.DialogClickEventArgs> handler = async (object sender, DialogClickEventArgs e) =>
                    {
                        // If error is related to communication cause, must reset all
                        if (switchFarmConnError.Code == result.ErrData.Code)
                        {
                            // Only the connection-switching failure navigates to the default item
                            // once the alert button is pressed; other errors leave the user on
                            // this list.
                            await mLeftMenuInvoker.ShowDefaultItem(Context);
                        }
                    };

                    base.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, result.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK, handler, null, null);

                    break;
            }

            IsLoading = false;
        }

        private void HandleOnDataUpdated(MilezoEventArgs<UiModelOverview<Farm>> args)
        {
            // Update controls based on controller state
            HandleOnGetFarmInfo(args);

            // Refresh UI
            UpdateUiAdapterItems();
        }

        #endregion
    }
}
