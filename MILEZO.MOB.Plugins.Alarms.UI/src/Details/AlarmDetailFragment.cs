/*
 * Shows one alarm. NewInstance stores its id in the arguments, and OnCreate reads it back and
 * restores saved data if there is any. OnCreateView binds the adapter to that data, and OnResume
 * loads from the controller only while no data is held. OnPause cancels the controller's requests,
 * and on save the data is serialized through the controller.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Alarms.Core.Details;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Alarms.UI.Details
{
    /// <summary>
    /// One alarm's details, read through AlarmDetailController.
    /// </summary>
    public class AlarmDetailFragment : ActionBarFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        private string mId;
        private AlarmDetailController mController;
        private AlarmDetailAdapter mAdapter;
        private ModelData mData;

        public static AlarmDetailFragment NewInstance(string id)
        {
            var f = new AlarmDetailFragment();
            var args = new Bundle();
            // Same key that OnCreate reads back.
            args.PutString("id", id);
            f.Arguments = args;
            return f;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Nothing to keep before the first load has ended.
            if (mData != null)
            {
                // The controller turns the data into a string so it fits in the bundle.
                outState.PutString("Data", mController.SaveInstanceState(mData));
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = AppState.Instance.Container.GetInstance<AlarmDetailController>();
            ActionBarTitle = mController.Title;
            mId = Arguments.GetString("id");

            // Restored data makes OnResume skip the load.
            if (savedInstanceState != null && savedInstanceState.GetString("Data") != null)
            {
                mController.RestoreInstanceState(savedInstanceState.GetString("Data"), out mData);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_alarmdetail, null);

            mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.alarmdetail_recyclerview);
            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.alarmdetail_progressbar);

            // mData is still null here unless it was restored; the load in OnResume fills the
            // adapter later.
            mAdapter = new AlarmDetailAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            return v;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Loaded once; a restored fragment keeps its data.
            if (mData == null)
            {
                mProgressBar.Visibility = ViewStates.Visible;
                var e = await mController.GetData(mId);
                mProgressBar.Visibility = ViewStates.Gone;

                // Only Success keeps the result; any other state leaves mData null, so the next
                // resume loads again.
                switch (e.State)
                {
                    case ResultState.Success:
                        mData = e.Data;
                        mAdapter.Datas = mData;
                        break;
                    case ResultState.Error:
                        // The alert shows the error's message under the app's general error title.
                        CreateAndShowAlert(MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MOB.Core.Resources.Strings.App_OK);
                        break;
                }
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            // A load cancelled here keeps mData null, so coming back to the screen starts it over.
            mController.CancelAllRequests();
        }
    }
}
