/*
 * Runs an Android fragment that loads one vaccination record by id, shows its properties in a
 * RecyclerView through an adapter supplied by a subclass, and saves or deletes the record through
 * a controller supplied by a subclass. OnCreate gets the controller and then either seeds or
 * restores Data. OnCreateView builds the adapter from that Data, and OnResume hooks up adapter
 * events and fetches the record on the first load. The loading, data and dirty flags sit in
 * properties whose setters push changes to the progress bar, adapter and save menu item on the UI
 * thread. Save and delete both finish the host activity with an OK result on success and show an
 * alert on error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Core.Resources;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    /// <summary>
    /// Subclasses bind TData and TDataManager to one production type and supply the controller and
    /// adapter through the two abstract factory methods.
    /// </summary>
    internal abstract class BaseVaccinationEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IVaccination, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        /// <summary>
        /// Created in OnCreate before Data is seeded or restored, because RestoreInstance and
        /// SaveInstanceState go through it.
        /// </summary>
        protected BaseVaccinationController<TData, TDataManager> mController;
        protected BaseVaccinationEditAdapter<TData> mAdapter;

        private VaccinationData<TData> mData;

        private string mId;

        /// <summary>
        /// True until the record has been fetched once without the request being cancelled.
        /// </summary>
        private bool mIsFirstLoad = true;

        private bool mIsLoading;

        private bool mIsDirty;

        /// <summary>
        /// Both offsets stay -1 until OnSaveInstanceState reads them from the RecyclerView. They
        /// are restored in OnCreate and applied in OnCreateView.
        /// </summary>
        private int mScrollX = -1;

        private int mScrollY = -1;

        /// <summary>
        /// Per-property editing state. It is created empty or deserialized in OnCreate, handed to
        /// the adapter in OnCreateView, read back from the adapter when saving state, and scanned
        /// for errors before a save.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        #region Override method

        /// <summary>
        /// Called once, in OnCreate.
        /// </summary>
        public abstract BaseVaccinationController<TData, TDataManager> GetController();
        /// <summary>
        /// Called in OnCreateView, after OnCreate has set Data, so implementations can build the
        /// adapter from Data.ModelData.
        /// </summary>
        public abstract BaseVaccinationEditAdapter<TData> GetAdapter();

        #endregion

        #region Properties

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change refreshes the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public VaccinationData<TData> Data
        {
            get { return mData; }
            set
            {
                // Compared by reference, so assigning the same instance again does not refresh the
                // adapter.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                // Unlike the other setters, this one refreshes the save item even when the value
                // is unchanged.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        #endregion

        #region UpdateUI

        /// <summary>
        /// Each UpdateUi method does nothing unless the fragment is resumed, which is why OnResume
        /// calls all three once everything is hooked up.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // mAdapter stays null until OnCreateView runs.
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
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        #endregion

        /// <summary>
        /// The id is stored under the same key that OnCreate reads on a fresh start.
        /// </summary>
        public static Bundle CreateArgument(string id)
        {
            var bundle = new Bundle();
            bundle.PutString("mId", id);
            return bundle;
        }

        #region Override method
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Without a view, the last captured offsets (or -1) are written instead.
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
            outState.PutString("Data", mController.SaveInstanceState(Data));

            // The adapter's current states replace the dictionary held since OnCreate.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = GetController();
            ActionBarTitle = mController.Title;
            // A fresh start takes the id from the arguments. Otherwise every field is read back
            // from the keys written in OnSaveInstanceState.
            if (savedInstanceState == null)
            {
                mId = Arguments.GetString("mId");
                Data = new VaccinationData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
            else
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                // Requests are not carried across recreation, so loading is reset. OnResume
                // fetches again if the first load had not completed.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // GetAdapter runs here, after OnCreate has set Data.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Only users with write permission for broiler activity get the options menu.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);
            return view;
        }

        public async override void OnResume()
        {
            base.OnResume();
            // Handlers are attached on each resume and removed in OnPause, so they are never
            // attached twice.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetEditData(mId);
                HandleGetData(result);
                // A cancelled fetch leaves mIsFirstLoad true, so the next OnResume tries the load
                // again.
                mIsFirstLoad = result.IsCancelled;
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
            // Pending controller requests are cancelled whenever the fragment leaves the
            // foreground.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save).SetTitle(Strings.App_Save);
                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete).SetTitle(Strings.App_Delete);
                // Enables the save item from the current IsDirty.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Both items are matched by id against the items captured in OnCreateOptionsMenu.
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }

            if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region Handler
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller gets the changed property's metadata id and the current model data,
            // and returns the keys that the adapter is told to refresh.
            var updateKeys = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
            mAdapter.NotifyPropertyChanged(updateKeys);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = isDirty;
        }

        private async void SetData()
        {
            // The first property in an error state blocks the save and its message is shown;
            // nothing is sent to the controller.
            var error = mViewStates.Values.Where(vs => vs.HasError).Select(vs => vs.ErrorInfo).FirstOrDefault();
            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;
            var result = await mController.UpdateData(Data.ModelData);
            HandleSetData( result );
            IsLoading = false;
        }

        private void DeleteData()
        {
            // Deletion runs only from the dialog's positive button; cancelling does nothing.
            EventHandler<DialogClickEventArgs> positive = async (s, e) =>
            {
                IsLoading = true;
                var result_further = await mController.DeleteData( Data.ModelData.Model.Id );
                HandleRemoveData( result_further );
                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, positive, Strings.App_Cancel);
        }

        /// <summary>
        /// States other than Success and Error are ignored and leave Data unchanged.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<VaccinationData<TData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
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
                    // The activity may already be detached when the async save completes.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Same guard as after saving, since the delete also completes asynchronously.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        #endregion

    }
}
