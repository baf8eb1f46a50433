/*
 * Shows the email-support data as a list of editable properties and saves it through
 * EmailController. The data is fetched on the first resume and shown by EmailSupportAdapter in a
 * RecyclerView. The Save menu item checks the per-property view states for errors, then sends the
 * data and closes the activity if it succeeds. The IsLoading and Data setters refresh the UI only
 * when the fragment is resumed, so OnResume applies both again. Scroll offsets, flags, data and
 * view states survive recreation as bundle entries, with the data and view states serialized to
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;

using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.Util;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Email;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Main.Core.Email;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Plugins.Main.UI.Email
{
    public class EmailSupportFragment : PropertyEditingFragment
    {
        /// <summary>
        /// These stay -1 until OnSaveInstanceState reads real offsets from the list.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private EmailController mController;
        private EmailSupportAdapter mAdapter;

        /// <summary>
        /// While this is true the data still has to be fetched. It stays true after a cancelled
        /// fetch, so the next resume tries again.
        /// </summary>
        private bool mIsFirstLoad = false;
        /// <summary>
        /// Holds the editing state for each property, keyed by string. The adapter is given this
        /// dictionary, and Save looks in it for the first error.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        private ModelData<EmailData> mData;

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The UI is only refreshed when the value actually changes, so setting the same
                // value twice does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public ModelData<EmailData> Data
        {
            get { return mData; }
            set
            {
                // The check is by reference, so assigning the same instance again does not push it
                // to the adapter, even if its contents have changed.
                if (!ReferenceEquals(mData, value))
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // This may run from an awaited continuation, so it is posted to the UI thread. While
            // the fragment is paused the change is dropped here, and OnResume applies it later.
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
                if (IsResumed)
                {
                    // The adapter is null until OnCreateView has run.
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
        }

        public static EmailSupportFragment NewInstance()
        {
            var fr = new EmailSupportFragment();
            var b = new Bundle();
            // A fresh instance gets mIsFirstLoad true so that it fetches on its first resume. A
            // recreated one takes the flag from its saved state instead.
            b.PutBoolean("mIsFirstLoad", true);
            fr.Arguments = b;
            return fr;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while the list view exists. Otherwise the last captured values
            // are saved, or -1 if none were captured.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());

            // The adapter's view states are taken back before serializing so that edits made in
            // the list are kept.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = AppState.Instance.Container.GetInstance<EmailController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                // Requests were cancelled in OnPause, so loading starts cleared; the UI refresh
                // itself is deferred to OnResume while the fragment is not resumed.
                IsLoading = false;
                // After deserializing the model, its Properties are rebuilt by the controller
                // before the data is assigned.
                var d = savedInstanceState.GetString("Data").Deserialize<ModelData<EmailData>>();
                d.Properties = mController.GetPropertiesWithData(d.Model);
                Data = d;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // A fresh start uses the Arguments flag, empty data and no view states.
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                Data = new ModelData<EmailData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_emailsupport, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.emailsupport_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.emailsupport_recyclerview);
            // The same adapter is stored in the base Adapter property and in the field. It is
            // given the current data and the fragment's view-state dictionary.
            Adapter = mAdapter = new EmailSupportAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Setting this makes the host call OnCreateOptionsMenu, which creates the Save item.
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

            // The handler is added here and removed in OnPause, so it is attached exactly once
            // during each resumed period.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // If OnPause cancels this request, res.IsCancelled is true and mIsFirstLoad stays
                // true. For example: pause during the fetch, resume again, and the fetch runs
                // again.
                var res = await mController.GetData();
                HandleGetData(res);

                mIsFirstLoad = res.IsCancelled;
                IsLoading = false;
            }

            // These redo the refreshes that the setters dropped while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled on every pause, which is why a restored
            // fragment starts with IsLoading set to false.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_emailsupport, menu);
            mMenuSave = menu.FindItem(Resource.Id.emailsupport_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first property whose state has an error, in dictionary order, is shown in an
                // alert, and the save does not go ahead.
                var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (err != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK);
                    return true;
                }

                SetData();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #region Common

        private void HandleGetData(MilezoEventArgs<ModelData<EmailData>> e)
        {
            // A Fail result keeps the current data and shows nothing. Only Error shows the message
            // from ErrData.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Fail:
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity can be null if the fragment was detached while the save was being
                    // awaited. On success the activity returns an Ok result and finishes.
                    if (Activity != null)
                    {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case ResultState.Fail:
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // This guard ignores Save while any load or save is running, so repeated taps cannot
            // send overlapping requests.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var e = await mController.SetData(Data);
            HandleSetData(e);
            // Loading is cleared after any result, whether it succeeded, failed or errored.
            IsLoading = false;
        }

        #endregion
    }
}
