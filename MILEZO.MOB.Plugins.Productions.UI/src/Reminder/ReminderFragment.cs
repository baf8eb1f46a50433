/*
 * Displays the reminders for one batch day and location, fetched through a ReminderController
 * resolved from the application container. Each resume shows progress, awaits GetData, applies the
 * result (data, or an error alert) and hides progress; each pause cancels pending requests. The
 * loading flag, list, ids and scroll offsets go into saved state, with the list serialised to a
 * string by the controller. Property setters push changes to the views on the UI thread, but only
 * while the fragment is resumed.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Views;

using Android.Support.V7.Widget;

using BatchReminder =MILEZO.MOB.Data.BatchReminders.BatchReminder;

using MILEZO.MOB.Plugins.Productions.Core.Reminders;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.Reminder
{
    internal class ReminderFragment : ActionBarFragment
    {
        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        TextView mNoDataTextView;

        private int mBatchDay;
        private String mLocationId;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        /// <summary>
        /// Captured scroll offsets, applied to the list's children when the view is recreated.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        private ReminderController mController;

        private ReminderAdapter mAdapter;

        private List<BatchReminder> mData;
        public List<BatchReminder> Datas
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

        void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates made before resume are dropped; OnResume calls both updaters explicitly
                // afterwards.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = Datas;
                    }

                    // The no-data label shows when the list is null or empty.
                    mNoDataTextView.Visibility = (Datas != null && Datas.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        public static ReminderFragment NewInstance(int batchDay, String locationId)
        {
            var _fragment = new ReminderFragment();
            var _args = new Bundle();

            // These argument keys match the ones read in OnCreate on a fresh start.
            _args.PutInt("mBatchDay", batchDay);
            _args.PutString("mLocationId", locationId);

            _fragment.Arguments = _args;

            return _fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // Offsets are read only while the list view exists; otherwise the last captured
                // values are saved.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutString("mLocationId", mLocationId);

            outState.PutBoolean("IsLoading", IsLoading);

            // The controller serialises the list to a string; RestoreInstanceState in OnCreate
            // reverses it.
            outState.PutString("Datas", mController.SaveInstanceState(Datas));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

			// Resolved first because restoring the saved list below needs the controller.
			mController = AppState.Instance.Container.GetInstance<ReminderController> ();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                mLocationId = savedInstanceState.GetString("mLocationId");

                IsLoading = savedInstanceState.GetBoolean("IsLoading");

                Datas = mController.RestoreInstanceState(savedInstanceState.GetString("Datas"));

                return;
            }

            // A fresh start begins with an empty list until OnResume loads data.
            this.Datas = new List<BatchReminder>();

            mBatchDay = Arguments.GetInt ("mBatchDay");
            mLocationId = Arguments.GetString ("mLocationId");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var _view = inflater.Inflate(Resource.Layout.fragment_reminder, null);

            mRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.reminder_recyclerview);
            mProgressBar = _view.FindViewById<MILEZOProgressBar>(Resource.Id.reminder_progressbar);
            mNoDataTextView = _view.FindViewById<TextView>(Resource.Id.reminder_nodata);
            mNoDataTextView.Text = Strings.No_Data_Available;

            // Built with the current list; a null list becomes an empty one inside the adapter.
            mAdapter = new ReminderAdapter(mData);

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration(Activity,
                MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return _view;
        }

        async public override void OnResume()
        {
            base.OnResume();

            IsLoading = true;

            // Runs on every resume, so returning to the screen reloads the data. OnPause cancels
            // the request.
            var _data = await mController.GetData(mBatchDay, mLocationId);

            HandleGetData(_data);

            IsLoading = false;

            // The explicit calls refresh the views even when the setters saw no change and skipped
            // the update.
            UpdateUiIsLoading();
            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();

            mController.CancelAllRequests();
        }

        void HandleGetData(MilezoEventArgs<List<BatchReminder>> e)
        {
            // Only Success and Error are handled; any other state leaves the current list
            // untouched.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    this.Datas = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
    }
}
