/*
 * Shows the initial settings as an editable list of properties in a RecyclerView, loads them from
 * InitialSettingsController on first display and saves them from the Save menu item. OnResume
 * fetches data only while mIsFirstLoad is set; the result goes through the Data property into
 * InitialSettingsAdapter. The adapter's per-property view states are what Save checks for errors
 * before it calls the controller. A successful save sets the hosting activity's result to Ok and
 * finishes it. Scroll offsets, the first-load flag, the serialized data and the view states are
 * all written to the saved-state bundle so the screen can be rebuilt after recreation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Main.UI.Welcome.InitialSettings
{
    public class InitialSettingsFragment : PropertyEditingFragment
    {
        ///////////////////////////////////////////////////////////////////////
        #region Variables
        ///////////////////////////////////////////////////////////////////////

        private MILEZOProgressBar mProgressBar = null;
        private Android.Support.V7.Widget.RecyclerView mRecyclerView = null;

        private IMenuItem mMenuSave = null;

        private InitialSettingsController mController = null;
        private InitialSettingsAdapter mAdapter = null;

        /// <summary>
        /// -1 means no offset has been captured yet; OnSaveInstanceState replaces it whenever the
        /// RecyclerView exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// True until a GetData call finishes without being cancelled, so OnResume fetches from the
        /// controller only once and later resumes reuse the loaded or restored Data.
        /// </summary>
        private bool mIsFirstLoad;
        /// <summary>
        /// Editing state for each property, keyed by string; it is handed to the adapter and read
        /// back from it when saving, and Save looks in it for any entry with an error.
        /// </summary>
        private Dictionary<String, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        private ModelData<InitialSettingsData> mData;

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Properties
        ///////////////////////////////////////////////////////////////////////

        public override string ActionBarTitle => MainStrings.InitialSettings_Title;

        public bool IsLoading
        {
            get => mIsLoading;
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
        /// The check is by reference, and each new value is pushed to the adapter through
        /// UpdateUiData.
        /// </summary>
        public ModelData<InitialSettingsData> Data
        {
            get => mData;
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region UI Update Methods
        ///////////////////////////////////////////////////////////////////////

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
        /// The adapter is only updated while resumed; OnResume calls this method again, so data set
        /// before the view exists or while paused is shown later.
        /// </summary>
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Create/Destroy
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Factory method to create a new instance of this fragment using the provided parameters.
        /// </summary>
        /// <returns>A new instance of fragment InitialSettingsFragment.</returns>
        public static InitialSettingsFragment NewInstance()
        {
            var fragment = new InitialSettingsFragment();
            var bundle = new Bundle();

            // The bundle is empty; the fragment takes no arguments.
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // The offsets are read from the live list at save time, so the restored view
                // reopens near where the user scrolled.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // Data is stored as a serialized string, and OnCreate deserializes it.
            outState.PutString("Data", Data.Serialize());

            if (mAdapter != null)
            {
                // The adapter's current states are read back so that edits made in rows are saved,
                // not the map the adapter was first given.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<InitialSettingsController>();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A fetch or save in progress does not survive recreation, so loading is cleared
                // instead of being restored.
                IsLoading = false;

                ModelData<InitialSettingsData> data = savedInstanceState.GetString("Data").Deserialize<ModelData<InitialSettingsData>>();
                // Properties are rebuilt from the restored Model through the controller, replacing
                // whatever the deserialized Properties held.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                Dictionary<String, PropertyEditingState> states = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<String, PropertyEditingState>>();
                mViewStates = states;
            }
            else
            {
                // A fresh start begins with empty data and no view states; the real data arrives
                // in OnResume.
                mIsFirstLoad = true;
                Data = new ModelData<InitialSettingsData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_welcome_initialsettings, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.welcome_initialsettings_progressbar);
            mRecyclerView = view.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.welcome_initialsettings_recyclerview);

            // The same adapter is assigned to the base Adapter property and kept in mAdapter,
            // built from the current data and the controller.
            Adapter = mAdapter = new InitialSettingsAdapter(mData, mController);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(Activity, Android.Support.V7.Widget.LinearLayoutManager.Vertical, false));
            // The saved offsets are applied to the list's children after the adapter and layout
            // manager are set.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // This is required for OnCreateOptionsMenu to be called, which in turn sets mMenuSave
            // before any item selection.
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

            // The row click handler is attached for the resumed period and removed again in
            // OnPause.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                MilezoEventArgs<ModelData<InitialSettingsData>> e = await mController.GetData();
                HandleGetData(e);

                // A cancelled fetch leaves the flag set, so the next resume tries again. For
                // example, if the screen pauses during GetData, OnPause cancels the request,
                // e.IsCancelled is true, and the data is fetched again later. A success or an
                // error clears the flag, so there is no refetch.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            // Both are applied again now that the fragment is resumed, because updates made while
            // it was not resumed were skipped.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pausing cancels the controller's requests, which is what makes a fetch come back
            // cancelled in OnResume.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Menu Methods
        ///////////////////////////////////////////////////////////////////////

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_welcome_initialsettings, menu);

            mMenuSave = menu.FindItem(Resource.Id.welcome_initialsettings_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first view state with an error is reported, in the dictionary's
                // enumeration order, and nothing is saved while any error exists.
                MobErrorInfo errorInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (errorInfo != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title,
                                        errorInfo.Message,
                                        Strings.App_OK, null,
                                        null, null,
                                        null, null,
                                        null);
                }
                else
                {
                    // With no errors, the current Data is sent to the controller; the menu event
                    // is consumed either way.
                    SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Event Handler Methods
        ///////////////////////////////////////////////////////////////////////

        private void HandleGetData(MilezoEventArgs<ModelData<Core.Welcome.InitialSettingsData>> e)
        {
            switch (e.State)
            {
                default:
                case ResultState.UNKNOWN:
                    break;

                case ResultState.Success:
                    // On success the fetched data goes through the Data setter and reaches the
                    // adapter; an error shows an alert and keeps the current data.
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title,
                                            e.ErrData.Message,
                                            Strings.App_OK, null,
                                            null, null,
                                            null, null,
                                            null);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                default:
                case ResultState.UNKNOWN:
                    break;

                case ResultState.Success:
                    // The null-conditional calls cover the fragment being detached by the time the
                    // save completes; on success the hosting activity returns Ok with an empty
                    // intent and closes.
                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();
                    break;

                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title,
                                            e.ErrData.Message,
                                            Strings.App_OK, null,
                                            null, null,
                                            null, null,
                                            null);
                    break;
            }
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Helper Methods
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Uses controller to save the settings
        /// </summary>
        private async void SetData()
        {
            // The progress bar is shown for the whole save and hidden after any result, including
            // an error that leaves the screen open.
            IsLoading = true;

            MilezoEventArgs e = await mController.SetData(Data);
            HandleSetData(e);

            IsLoading = false;
        }
        #endregion
    }
}
