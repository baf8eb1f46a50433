/*
 * Lets the user enter a new house location, load its initial data through a HouseAddController and
 * save it. NewInstance stores the wizard data and a first-load flag. OnCreate either restores
 * data, scroll offsets and row edit states from a saved bundle or starts empty, and OnCreateView
 * hands that data and the same view-state dictionary to a HouseAddAdapter. OnResume hooks adapter
 * events and loads data on first load; OnPause cancels controller requests and unhooks them. Save
 * reads errors from the shared view states and, if none, asks the controller to store the data and
 * then notifies the hosting listener.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;
using Strings = MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Add
{
    public class HouseAddFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private ISettingHouseAddListener mListener;
        private HouseAddController mController;
        /// <summary>
        /// Adapters handles the UI updating of this fragment.
        /// Notify the adapter of changes to data sets.
        /// </summary>
        private HouseAddAdapter mAdapter;

        /// <summary>
        /// -1 until OnSaveInstanceState reads real offsets from the list; the saved values are
        /// applied to the list children in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// Stays true until a GetData call finishes without being cancelled, and is saved with the
        /// state so a recreated fragment still loads when needed.
        /// </summary>
        private bool mIsFirstLoad;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change refreshes the progress bar, so repeated assignments of the
                // same value post no UI work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public FarmWizardData WizardData { get; private set; }

        private ModelData<Location> mData;
        private ModelData<Location> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // Only a new reference is pushed to the adapter; changes made inside the same
                // object need an explicit NotifyDataSetChanged.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// The same dictionary is given to the adapter, so error states the adapter records are
        /// what OnOptionsItemSelected checks before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        #region UI

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates while the fragment is not resumed are dropped; OnResume calls both
                // update methods again so the view catches up.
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
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
        }
        #endregion

        public static BaseFragment NewInstance(FarmWizardData wizardData = null)
        {
            HouseAddFragment fragment = new HouseAddFragment();

            fragment.WizardData = wizardData;

            var args = new Bundle();
            // Read in OnCreate only when there is no saved state.
            args.PutBoolean("mIsFirstLoad", true);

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
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsLoading", IsLoading);

            // The controller turns the data into a string; RestoreInstance in OnCreate turns it
            // back.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            outState.PutString("WizardData", WizardData.Serialize());

            if (mAdapter != null)
            {
                // Takes the adapter's current states so the latest row errors are saved.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved before the restore branch because restoring the data goes through this
            // controller.
            mController = AppState.Instance.Container.GetInstance<HouseAddController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                // A load running at save time is not resumed; mIsFirstLoad decides whether
                // OnResume loads again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));

                WizardData = savedInstanceState.GetString("WizardData").Deserialize<FarmWizardData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");

                Data = new ModelData<Location>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }

            // Runs after either branch, so the controller gets the restored wizard data or the one
            // passed to NewInstance.
            mController.WizardData = WizardData;
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            // Null when the host does not implement the listener; HandleSetData checks for that.
            mListener = context as ISettingHouseAddListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_house_details, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_details_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_details_recyclerview);

            // Uses mData as set in OnCreate, and also stores the adapter in the base class Adapter
            // property.
            Adapter = (mAdapter = new HouseAddAdapter(mData));
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this the menu callbacks below are not invoked.
            HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed on every resume and removed in OnPause, so handlers are never attached
            // twice.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var e = await mController.GetData();
                HandleGetData(e);

                // If the pause cancelled the request, the flag stays true and the next resume
                // loads again.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }
            
            UpdateUiData();
            UpdateUiLoading();

        }

        public override void OnPause()
        {
            base.OnPause();

            // Cancelling here is what makes a pending GetData finish as cancelled.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission no save item exists, mMenuSave stays null, and every
            // selection goes to the base class.
            if(mController.HasWritePermission)
            {
                inflater.Inflate(Resource.Menu.menu_house_details, menu);
                mMenuSave = menu.FindItem(Resource.Id.house_details_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave != null && mMenuSave.ItemId == item.ItemId)
            {
                // Only the first error found is shown; the order follows dictionary enumeration.
                var error = mViewStates.Where(vs => vs.Value.HasError)
                                                   .Select(vs => vs.Value.ErrorInfo)
                                                   .FirstOrDefault();
                if(error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message);
                }
                else
                {
                    SetData();
                }

                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        private void HandleAfterPropertyChanged(IObjProperty obj)
        {
            // After the controller handles a production type change, the whole list is redrawn,
            // not just this row.
            if(obj.Metadata.Id == ProductionTypeProperty.METADATA_ID)
            {
                mController.HandleProductionTypeUpdated(Data);
                mAdapter.NotifyDataSetChanged();
            }
        }

        #region Action

        private async void SetData()
        {
            // Ignores a save request while a load or save is running, such as a second tap.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var e = await mController.SetData(Data);
            HandleSetData(e);

            IsLoading = false;
        }
        #endregion

        #region Handle Views

        private void HandleSetData(MilezoEventArgs e)
        {
            // Only Success and Error are acted on; any other state, such as a cancelled request,
            // leaves the screen unchanged.
            switch (e.State)
            {
                case ResultState.Success:
                    if(mListener != null)
                    {
                        mListener.OnHouseAddClosed(this, new Android.Content.Intent());
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message);
                    break;
            }
        }

        private void HandleGetData(MilezoEventArgs<ModelData<Location>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    {
                        // The Data setter pushes the new object to the adapter when the reference
                        // changes.
                        Data = e.Data;
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message);
                    break;
            }
        }

        #endregion
    }
}
