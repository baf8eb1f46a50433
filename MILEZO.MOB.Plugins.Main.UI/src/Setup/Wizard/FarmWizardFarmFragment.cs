/*
 * First wizard page: it shows the farm's details as editable property rows in a RecyclerView
 * backed by Farms.FarmDetailsAdapter. Setting Data pushes FarmData to the adapter on the UI
 * thread, but only while the fragment is resumed and the adapter exists, and OnResume repeats that
 * push, so data assigned earlier appears once the page resumes. Completion changes reported by the
 * adapter are forwarded to the hosting activity as the farm step's state. Wizard data, per-row
 * editing states and scroll offsets go into the saved bundle and are read back in OnCreate.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    public class FarmWizardFarmFragment : PropertyEditingFragment,
                                          IFarmWizardFragment
    {
        #region UI Data File Methods

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // Skipped before OnCreateView has made the adapter, while paused, or with no data;
                // OnResume calls this again, so a skipped update is applied then.
                if (IsResumed && mAdapter != null && mData != null)
                {
                    mAdapter.Datas = mData.FarmData;
                }
            });
        }

        #endregion

        #region Vars

        /// <summary>
        /// Stay at -1 until OnSaveInstanceState reads real offsets from the RecyclerView.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        RecyclerView mRecyclerView;
        IFarmWizardFarmListener mListener;
        FarmWizardController mController;
        Farms.FarmDetailsAdapter mAdapter;
        FarmWizardData mData;

        /// <summary>
        /// Editing state per row, keyed by string. OnCreateView gives this dictionary to the
        /// adapter, and OnSaveInstanceState takes the adapter's dictionary back before serializing
        /// it.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        #endregion

        public override string ActionBarTitle
        {
            get
            {
                // Needs mController, which is set in OnCreate.
                return mController.FarmPageTitle;
            }
        }

        public FarmWizardData Data
        {
            get
            {
                return mData;
            }
            set
            {
                // Reference comparison: assigning the same object again does not refresh the rows.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        #region Fragment Overrides

        public static BaseFragment NewInstance()
        {
            var fragment = new FarmWizardFarmFragment();

            Bundle args = new Bundle();

            fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            if(mAdapter != null)
            {
                // The adapter's current states are taken so that edits made since the view was
                // created are saved too.
                mViewStates = mAdapter.ViewStates;
            }

            // The controller turns the wizard data into a string; OnCreate turns it back with
            // RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            outState.PutString("ViewStates", System.ObjectToJsonExtensions.Serialize(mViewStates));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = AppState.Instance.Container.GetInstance<FarmWizardController>();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                // Goes through the Data setter; the adapter does not exist yet, and OnResume shows
                // the restored data later.
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = System.ObjectToJsonExtensions.Deserialize<Dictionary<string, PropertyEditingState>>(savedInstanceState.GetString("ViewStates"));
            }
            else
            {
                // Fresh start: no row has an editing state yet.
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            // The hosting activity becomes the listener only if it implements
            // IFarmWizardFarmListener, otherwise this is null and callbacks are skipped.
            mListener = context as IFarmWizardFarmListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater,
                                          ViewGroup container,
                                          Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_farm_details, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farm_details_recyclerview);

            // A new adapter is created with each view and stored both in the base Adapter property
            // and in mAdapter.
            Adapter = mAdapter = new Farms.FarmDetailsAdapter();
            // The saved or empty row states are handed over before the adapter is attached to the
            // list.
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Applies the offsets read from the saved bundle to the list's children.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                                                                          MILEZODividerItemDecoration.VERTICAL_LIST,
                                                                          Resource.Drawable.app_vertical_divider));
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribed here and removed in OnPause, so each handler is attached once while the
            // page is resumed.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyStateUpdated += HandlePropertyStateUpdated;

            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled when the page leaves the foreground.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyStateUpdated -= HandlePropertyStateUpdated;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reports whether the farm properties are complete to the activity, which marks the Farm
        /// step on the wizard.
        /// </summary>
        void HandlePropertyStateUpdated(bool state)
        {
            if (mListener != null)
            {
                mListener.SetFarmCompletedState(state);
            }
        }

        #endregion
    }
}
