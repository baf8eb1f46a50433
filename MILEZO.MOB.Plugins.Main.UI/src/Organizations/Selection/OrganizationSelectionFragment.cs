/*
 * Shows a list of organizations, lets the user pick one and, on Next, either hands the pick to the
 * host activity or switches straight to the organization's only farm. Data comes from the
 * controller in two steps: a cached load awaited once in OnResume, then a server request whose
 * result arrives through DataUpdated. The chosen id and the loaded list are held in fields, pushed
 * to the adapter by UpdateUiAdapterItems, and saved and restored through the Bundle. Row and
 * button handlers are attached in OnResume and detached in OnPause, which also cancels pending
 * requests.
 */
using System;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;


using Android.Support.V7.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.Core.Organizations.Selection;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MOB.Common.Data;
using MILEZO.Shared.Core.Error;
using MILEZO.MOB.Helper;
namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Selection
{
    /// <summary>
    /// Organization picker: Next either opens farm selection or, when the organization has exactly
    /// one farm, switches to it directly.
    /// </summary>
    public class OrganizationSelectionFragment : ActionBarFragment
    {
        /// <summary>
        /// Implemented by the host activity, which receives the chosen organization id when the
        /// farm list has to be shown.
        /// </summary>
        internal interface IOrganizationSelectionListener
        {
            void OrganizationSelectionNextClicked(String selectedOrganization);
        }

        /// <summary>
        /// Found in OnCreateView, so they are null before the view exists.
        /// </summary>
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private MilezoButton mBtnNext;
        private LeftMenuInvoker mLeftMenuInvoker;

        /// <summary>
        /// Set in OnAttach from the host context and cleared in OnDetach.
        /// </summary>
        private IOrganizationSelectionListener mListener;
        private OrganizationSelectionController mController;
        private OrganizationSelectionFarmController mFarmSelectionController;
        private OrganizationSelectionAdapter mAdapter;
        /// <summary>
        /// The user's current pick, which may differ from
        /// OrganizationListItems.SelectedOrganizationId, the organization already in use.
        /// </summary>
        private String mSelectedOrganizationId;

        private bool mIsLoading;
        private bool mIsChanged;
        /// <summary>
        /// True until the first cached load has finished; it is saved so that recreation does not
        /// load again.
        /// </summary>
        private bool mIsFirstLoad = true;

        /// <summary>
        /// Starts as an empty OrganizationInfo in OnCreate and is replaced by each successful load.
        /// </summary>
        private OrganizationInfo mOrganizationListItems;

        public override String ActionBarTitle
        {
            get
            {
                return MainStrings.OrganizationSelection_Title;
            }
        }

        /// <summary>
        /// The setter refreshes the progress bar only when the value actually changes.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        /// <summary>
        /// The setter refreshes the Next button only when the value actually changes, so Next is
        /// enabled exactly while this is true.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return mIsChanged;
            }
            set
            {
                if (mIsChanged != value)
                {
                    mIsChanged = value;
                    UpdateUiButton();
                }
            }
        }

        public OrganizationInfo OrganizationListItems
        {
            get { return mOrganizationListItems; }
            // The chosen id is taken from the data only while nothing has been chosen yet, so a
            // user's pick survives refreshes and restores.
            set
            {
                if (mOrganizationListItems != value)
                {
                    mOrganizationListItems = value;
                }

                // Example: on a first load with no pick, a list whose SelectedOrganizationId is
                // "A" makes "A" the pick; after the user picks "B", a later list leaves "B" in
                // place.
                if (String.IsNullOrEmpty(mSelectedOrganizationId))
                {
                    mSelectedOrganizationId = OrganizationListItems.SelectedOrganizationId;
                }
            }
        }

        /// <summary>
        /// Like the two helpers below, this posts to the UI thread and does nothing while the
        /// fragment is not resumed.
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

        /// <summary>
        /// Gives the adapter the same OrganizationInfo instance and the current pick, then redraws
        /// every row so the selection mark moves.
        /// </summary>
        private void UpdateUiAdapterItems()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mAdapter.Datas = mOrganizationListItems;
                    mAdapter.SelectedOrganizationId = mSelectedOrganizationId;
                    mAdapter.NotifyDataSetChanged();
                }
            });
        }

        private void UpdateUiButton()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mBtnNext.Enabled = IsChanged;
                }
            });
        }

        /// <summary>
        /// The Arguments bundle is empty; the fragment takes no parameters.
        /// </summary>
        public static OrganizationSelectionFragment NewInstance()
        {
            var fragment = new OrganizationSelectionFragment();

            var bundle = new Bundle();
            fragment.Arguments = bundle;

            return fragment;
        }

        /// <summary>
        /// The keys written here must match those read back in OnCreate.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutBoolean("IsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsChanged", IsChanged);
            outState.PutString("mSelectedOrganizationId", mSelectedOrganizationId);
            // The list is serialized by the controller into a string so it fits in the Bundle.
            outState.PutString("OrganizationListItems", mController.SaveInstanceState(OrganizationListItems));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The menu invoker and both controllers come from the shared container.
            mLeftMenuInvoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();

            // Gives the list a non-null value before any load, so the adapter and the selection
            // handler can read it.
            mOrganizationListItems = new OrganizationInfo();

            mFarmSelectionController = AppState.Instance.Container.GetInstance<OrganizationSelectionFarmController>();
            mController = AppState.Instance.Container.GetInstance<OrganizationSelectionController>();
            // Subscribed for the whole fragment lifetime and removed in OnDestroy, unlike the view
            // handlers that follow pause and resume.
            mController.DataUpdated += HandleOnDataUpdated;

            if (savedInstanceState != null)
            {
                // Loading is reset to false here rather than read back from the Bundle.
                IsLoading = false;
                mIsFirstLoad = savedInstanceState.GetBoolean("IsFirstLoad");
                IsChanged = savedInstanceState.GetBoolean("IsChanged");
                // The pick is restored before OrganizationListItems is assigned, so the setter
                // keeps it instead of taking the id from the data.
                mSelectedOrganizationId = savedInstanceState.GetString("mSelectedOrganizationId");

                var strListItems = savedInstanceState.GetString("OrganizationListItems");
                // The controller turns the saved string back into the list.
                OrganizationListItems = mController.RestoreInstanceState(strListItems);
            }
        }

        /// <summary>
        /// Cancelling requests and unsubscribing here stops a late DataUpdated from reaching a
        /// destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            mController.CancelAllRequests();
            mController.DataUpdated -= HandleOnDataUpdated;
        }

        /// <summary>
        /// A new adapter is created with each view and shows nothing until UpdateUiAdapterItems
        /// gives it the stored list.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated without a parent.
            var rootView = inflater.Inflate(Resource.Layout.fragment_organizationselection, null);

            mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.organizationselection_progressbar);
            mRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.organizationselection_recyclerview);
            mBtnNext = rootView.FindViewById<MilezoButton>(Resource.Id.organizationselection_btn_next);

            mAdapter = new OrganizationSelectionAdapter();
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return rootView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// The listener is whatever the host context is, taken without a check.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The host activity must implement the listener; otherwise mListener stays null and
            // Next with zero or several farms would throw.
            mListener = context as IOrganizationSelectionListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        /// <summary>
        /// The method is async void, so the awaits below resume after OnResume has already returned
        /// to the framework.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            mAdapter.ItemRowClicked += HandleOnSelectOrganization;
            mBtnNext.Click += HandleOnNextButtonClicked;

            // The cached load runs only once; on later resumes the adapter is refilled from the
            // fields held here.
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetOrganizationInfo();
                HandleOnGetOrganizationInfo(result);
                // If the request was cancelled, for example by a pause during the await, the flag
                // stays true and the next resume tries again; success or error ends the first
                // load.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // These re-apply the list, the pick and the button state, since updates made while not
            // resumed were skipped.
            UpdateUiAdapterItems();
            UpdateUiButton();

            // The server result arrives through DataUpdated and refreshes the list.
            await mController.GetOrganizationInfoFromServer();
        }

        /// <summary>
        /// These calls undo the subscriptions made in OnResume, so repeated resumes do not attach
        /// the handlers twice.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            mAdapter.ItemRowClicked -= HandleOnSelectOrganization;
            mBtnNext.Click -= HandleOnNextButtonClicked;

            mController.CancelAllRequests();
        }

        /// <summary>
        /// Only Success replaces the list; Error shows the message in an alert, and any other state
        /// leaves the list as it was.
        /// </summary>
        private void HandleOnGetOrganizationInfo(MilezoEventArgs<OrganizationInfo> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    OrganizationListItems = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default:
                    break;
            }
        }

        private void HandleOnSelectOrganization(String organizationId)
        {
            mSelectedOrganizationId = organizationId;

            // Next is enabled only when the pick differs from the organization currently in use.
            IsChanged = (mSelectedOrganizationId != OrganizationListItems.SelectedOrganizationId);
            mAdapter.SelectedOrganizationId = mSelectedOrganizationId;
            mAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Runs on each DataUpdated from the controller, including the server result requested in
        /// OnResume.
        /// </summary>
        private void HandleOnDataUpdated(MilezoEventArgs<OrganizationInfo> args)
        {
            HandleOnGetOrganizationInfo(args);
            UpdateUiAdapterItems();
        }

        private async void HandleOnNextButtonClicked(object sender, System.EventArgs e)
        {
            // Guards against a second tap while a farm request is running.
            if (IsLoading)
            {
                return;
            }

            IsLoading = true;

            // The farms are requested for the current pick, not for the organization in use.
            var result = await mFarmSelectionController.GetFarmInfo(mSelectedOrganizationId);

            if (result.State == ResultState.Error)
            {
                CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK);
                IsLoading = false;
                return;
            }

            // With zero or several farms the farm list is opened; with exactly one it is selected
            // without asking.
            if (result.Data.Objs.Count > 1 || result.Data.Objs.Count == 0)
            {
                mListener.OrganizationSelectionNextClicked(mSelectedOrganizationId);
            }
            else
            {
                // Exactly one farm exists here, so FirstOrDefault returns that farm.
                var resultSave = await mFarmSelectionController.SetSelectedFarm(result.Data.Objs.FirstOrDefault().Id);
                // Built in advance so the dialog handler can compare its code with the save
                // error's code.
                var switchFarmConnError = new MainErrorHelper().GetErrorInfo(MainErrorCode.FarmSelectionSwitchingConnectionError, ErrorType.Error);
                switch (resultSave.State)
                {
                    case ResultState.Success:
                        // After a successful switch the default left-menu item is opened.
                        await mLeftMenuInvoker.ShowDefaultItem(Context);
                        break;
                    case ResultState.Error:
                        EventHandler<DialogClickEventArgs> handler = async (object sender2, DialogClickEventArgs e2) =>
                        {
                            // On a connection failure while switching, the default screen is still
                            // opened once the alert is dismissed; other errors keep the user here.
                            if (switchFarmConnError.Code == resultSave.ErrData.Code)
                            {
                                await mLeftMenuInvoker.ShowDefaultItem(Context);
                            }
                        };

                        CreateAndShowAlert(Strings.App_Error_Title, resultSave.ErrData.Message, Strings.App_OK, handler);
                        break;
                    default:
                        break;
                }
            }
            // Reached after the alert is shown, not after it is dismissed.
            IsLoading = false;
        }
    }
}
