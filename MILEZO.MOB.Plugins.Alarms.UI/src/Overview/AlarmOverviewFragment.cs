/*
 * Lists the alarms. OnCreate gets the controller and either restores the saved list or starts
 * empty with the reload flag from the arguments, and OnCreateView binds that list to the adapter.
 * Each OnResume subscribes to row taps and fetches the data again, asking the server only on the
 * first load; OnPause cancels requests and unsubscribes. A tapped row goes to the hosting activity
 * through IAlarmOverviewListener, and the fragment also builds the left navigation menu with the
 * alarm entry marked.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Alarms.Core.Overview;
using MILEZO.MOB.Plugins.Alarms.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Alarms.UI.Overview
{
    /// <summary>
    /// The selected farm's open alarms, read through AlarmOverviewController; a row opens the
    /// alarm's details.
    /// </summary>
    class AlarmOverviewFragment : SlideOutFragment
    {
        /// <summary>
        /// Bundle key for the serialized list, written on save and read in OnCreate.
        /// </summary>
        private const string STATE_DATA = "Data";

        private LeftNavigationMenu mLeftMenuView;
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private TextView mNoAlarmTextView;

        private IAlarmOverviewListener mListener;
        private AlarmOverviewController mController;
        private AlarmOverviewAdapter mAdapter;

        private List<AlarmOverviewData> mData;
        /// <summary>
        /// True only on a first creation whose arguments ask for it, and cleared after the first
        /// fetch.
        /// </summary>
        private bool mNeedReload;

        public static AlarmOverviewFragment NewInstance(bool needReload)
        {
            var fragment = new AlarmOverviewFragment();
            var bundle = new Bundle();
            bundle.PutBoolean(AlarmOverviewActivity.BUNDLE_NEED_RELOAD, needReload);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Saved even when empty or before any fetch, so a restore finds the key.
            outState.PutString(STATE_DATA, mController.SaveInstanceState(mData));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<AlarmOverviewController>();
            ActionBarTitle = AlarmStrings.AlarmOverview_Title;

            if (savedInstanceState != null)
            {
                // A restored fragment leaves mNeedReload false, so it never passes true to the
                // controller.
                mData = mController.RestoreInstanceState(savedInstanceState.GetString(STATE_DATA));
            }
            else
            {
                mData = new List<AlarmOverviewData>();
                // The server is asked once, on the first load only.
                mNeedReload = Arguments.GetBoolean(AlarmOverviewActivity.BUNDLE_NEED_RELOAD);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_alarmoverview, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.alarmoverview_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.alarmoverview_progressbar);
            mNoAlarmTextView = view.FindViewById<TextView>(Resource.Id.alarmoverview_noalarm);
            mNoAlarmTextView.Text = AlarmStrings.AlarmOverview_NoAlarmMsg;

            mAdapter = new AlarmOverviewAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));

            return view;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Null when the activity does not implement the interface; taps then do nothing.
            mListener = context as IAlarmOverviewListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Paired with the removal in OnPause, so the handler is attached once per resume.
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            mProgressBar.Visibility = ViewStates.Visible;
            // Runs on every resume, not only the first; the flag only decides whether the server
            // is asked.
            var result = await mController.GetData(mNeedReload);
            // Cleared whatever the result, so later resumes pass false even after a failed or
            // cancelled first load.
            mNeedReload = false;
            HandleGetData(result);
            mProgressBar.Visibility = ViewStates.Gone;
        }

        public override void OnPause()
        {
            base.OnPause();

            // Cancel any pending data request
            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        private void HandleOnRowClicked(AlarmOverviewData data)
        {
            mListener?.AlarmSelected(data.Id);
        }

        private void HandleGetData(MilezoEventArgs<List<AlarmOverviewData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    mData = e.Data;
                    mAdapter.Datas = mData;
                    // Only a successful load changes this text's visibility; after an error the
                    // earlier state stays.
                    mNoAlarmTextView.Visibility = mData.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
                    break;

                // A cancelled load keeps the previous data and shows no alert.
                case ResultState.Cancelled:
                    break;

                case ResultState.Error:
                    // The list on screen is kept; only the alert reports the failure.
                    CreateAndShowAlert(MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                        MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            // The Alarm entry type tells the menu which entry this screen belongs to.
            mLeftMenuView = new LeftNavigationMenu(Context, inflater, PluginEntryType.Alarm);
            mLeftMenuView.Initialize();
            return mLeftMenuView.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            // Calls after the first find the menu null and do nothing.
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }

        /// <summary>
        /// Implemented by AlarmOverviewActivity, which opens the detail screen.
        /// </summary>
        internal interface IAlarmOverviewListener
        {
            void AlarmSelected(string alarmId);
        }
    }
}
