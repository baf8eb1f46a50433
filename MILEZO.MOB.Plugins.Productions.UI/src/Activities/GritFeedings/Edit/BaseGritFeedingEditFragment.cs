/*
 * Edits one grit feeding record as a list of editable properties, with save and delete actions for
 * users who hold the broiler activity write permission. Subclasses supply the controller and the
 * adapter, and the record id arrives in the arguments bundle built by CreateArgument. OnCreate
 * restores or initializes state, and OnCreateView builds the list around the adapter. OnResume
 * loads the record once through the controller, then the adapter shows its model data. Property
 * edits flow from adapter events into the dirty flag and the controller's dependency handling, and
 * a successful save or delete finishes the host activity with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Data.Property;
using Android.Content;
using System.Diagnostics;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using Result = Android.App.Result;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit
{
    internal abstract class BaseGritFeedingEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        /// <summary>
        /// Stays true until a fetch ends without being cancelled, and it is saved with the instance
        /// state, so a recreated fragment that never got its data fetches again.
        /// </summary>
        private bool mIsFirstLoad = true;

        /// <summary>
        /// Scroll offsets stay -1 until OnSaveInstanceState reads them from the list.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        protected BaseGritFeedingController<TData, TDataManager> mController;
        protected BaseGritFeedingEditAdapter<TData> mAdapter;

        private GritFeedingData<TData> mData;
        private string mId;

        private bool mIsLoading;
        private bool mIsDirty;

        /// <summary>
        /// Called once in OnCreate, and the result must be ready before saved data is restored.
        /// </summary>
        public abstract BaseGritFeedingController<TData, TDataManager> GetController();
        /// <summary>
        /// Called in OnCreateView after Data is set, so an implementation may read Data.ModelData.
        /// </summary>
        public abstract BaseGritFeedingEditAdapter<TData> GetAdapter();

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar, so setting the same value twice
                // does no UI work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public GritFeedingData<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // A different object pushes its model data to the adapter, while assigning the
                // same reference does nothing.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool IsDirty
        {
            get
            {
                return mIsDirty;
            }
            set
            {
                // Unlike the other two properties, every assignment refreshes the save item, even
                // when the value is unchanged.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// Per-property editing state keyed by string. SetData scans it for errors, and it survives
        /// recreation as a serialized string.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private void UpdateUiLoading()
        {
            // The three UpdateUi methods post to the UI thread and skip the work while the
            // fragment is not resumed, and OnResume calls all three so changes made in the
            // meantime still reach the screen.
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
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null)
                {
                    // Save is enabled only while the adapter reports unsaved changes.
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        public static Bundle CreateArgument(string id)
        {
            Bundle bundle = new Bundle();

            // This key matches the one OnCreate reads from Arguments on a fresh start.
            bundle.PutString("mId", id);

            return bundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets come from the live list when a view exists, and otherwise the last known
            // values are written back.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the data into a string, and OnCreate hands that string back to
            // RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            if (mAdapter != null)
            {
                // Takes the adapter's current states so edits made since creation are saved.
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = GetController();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Before the view and menu exist, this only stores the flag, and the save item
                // picks it up in OnCreateOptionsMenu or OnResume.
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                // The restored fragment starts not loading, and mIsFirstLoad decides whether
                // OnResume fetches again.
                IsLoading = false;
                // mController is already set above, so RestoreInstance can run here.
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString("mId");
                // This is an empty container until OnResume fetches the record, and GetAdapter
                // reads its ModelData before then.
                Data = new GritFeedingData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // The same adapter instance is also assigned to the inherited Adapter property.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Moves the list children by the saved offsets, and on a fresh start both are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // The options menu is requested only when the user may write broiler activities, which
            // matches the check in OnCreateOptionsMenu.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and removed in OnPause, so each resume adds them once and
            // a paused fragment gets no adapter events.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                // The fetch runs only on the first load. If the fragment pauses during the await,
                // CancelAllRequests in OnPause stops the request, and the next resume fetches again.
                IsLoading = true;

                MilezoEventArgs<GritFeedingData<TData>> e = await mController.GetEditData(mId);

                HandleGetData(e);

                // An error result also counts as done, so the fetch is not repeated after the
                // error alert.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            // Cancels outstanding controller requests, including the first-load fetch awaited in
            // OnResume.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);

                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Items are matched by id against the inflated save and delete entries.
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();

                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller finds which properties depend on the changed one, by its metadata id,
            // and returns their names so the adapter can refresh them.
            List<string> propertiesNameAffected = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);

            mAdapter.NotifyPropertyChanged(propertiesNameAffected);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The adapter's flag replaces the fragment's flag as it is, so the latest event
            // decides whether save is enabled.
            IsDirty = isDirty;
        }

        private async void SetData()
        {
            // Any view state with an error blocks the save. The message of the first one found is
            // shown, and nothing is sent.
            MobErrorInfo errInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            if (errInfo != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title,
                                   errInfo.Message,
                                   Strings.App_OK);
            }
            else
            {
                IsLoading = true;

                // The whole model data goes to the controller, and success finishes the activity
                // in HandleSetData.
                MilezoEventArgs e = await mController.UpdateData(Data.ModelData);

                HandleSetData(e);

                IsLoading = false;
            }
        }

        private void DeleteData()
        {           
            // This runs only from the confirmation dialog, where it is passed along with the OK
            // label, and the record is deleted by its model id.
            EventHandler<DialogClickEventArgs> handler = async (s, e) => {

                IsLoading = true;

                MilezoEventArgs args = await mController.DeleteData(Data.ModelData.Model.Id);

                HandleRemoveData(args);

                IsLoading = false;
            };


            CreateAndShowAlert(Strings.App_Confirmation,
                              Strings.App_AreYouSure_Delete,
                              Strings.App_OK,
                              handler,
                              Strings.App_Cancel);
        }

        /// <summary>
        /// Success replaces Data, which refreshes the list, and an error shows its message.
        /// NoInternet and any other state leave the current data untouched.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<GritFeedingData<TData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:

                    Data = e.Data;

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                                       e.ErrData.Message,
                                       Strings.App_OK);

                    break;
                case ResultState.NoInternet:
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:

                    // The fragment may have been detached while the update was awaited, so the
                    // activity is checked before it gets an OK result and is closed.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                                       e.ErrData.Message,
                                       Strings.App_OK);


                    break;
                case ResultState.NoInternet:
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            // Works like HandleSetData: success finishes the activity with an OK result, an error
            // shows its message, and NoInternet does nothing.
            switch (e.State)
            {
                case ResultState.Success:

                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                                       e.ErrData.Message,
                                       Strings.App_OK);


                    break;
                case ResultState.NoInternet:
                    break;
            }
        }
    }
}
