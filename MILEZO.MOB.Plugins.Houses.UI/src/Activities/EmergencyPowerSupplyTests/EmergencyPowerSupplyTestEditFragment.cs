/*
 * Edits one emergency power supply test record as a list of properties. The fragment takes a
 * record id from its arguments, loads the record through the controller on the first resume, and
 * hands it to an adapter that shows and edits the properties. The loading, data and dirty
 * properties push changes to the progress bar, the adapter and the save menu item on the UI
 * thread, but only while the fragment is resumed; OnResume then applies all three. Save checks the
 * view states for a validation error before calling the controller, delete asks for confirmation
 * first, and both finish the activity with an OK result on success. Scroll offsets, flags,
 * serialized data and view states are kept in the saved-instance bundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;

using MILEZO.MOB.Plugins.Houses.Core.Activities.EmergencyPowerSupplyTests;

using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests
{
	public class EmergencyPowerSupplyTestEditFragment : PropertyEditingFragment
	{
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

		private IMenuItem mMenuSave;
		private IMenuItem mMenuDelete;

        /// <summary>
        /// Stays true until a load finishes without being cancelled, and is saved in the bundle, so
        /// a recreated fragment only reloads if its first load never completed.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// -1 until OnSaveInstanceState reads real offsets from the recycler view or OnCreate
        /// restores them.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private string mId;

		private EmergencyPowerSupplyTestEditController mController;
        private EmergencyPowerSupplyTestEditAdapter mAdapter;

        /// <summary>
        /// Editing state of each property, keyed by string; passed to the adapter in OnCreateView
        /// and scanned by SetData for validation errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Reacts only to an actual change, so assigning the same value again posts no UI
                // work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<LocationEmergencyPowerSupplyTest> mData;
        public ModelData<LocationEmergencyPowerSupplyTest> Data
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

        private bool mIsDirty;
        private bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike the other setters, this one refreshes the save item on every assignment, even
            // when the value is unchanged.
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        private void UpdateUiLoading()
        {
            // Posted to the UI thread and skipped unless resumed, because the views may not exist
            // yet; OnResume calls all three updaters so skipped updates are applied then.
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
                    mAdapter.Datas = mData;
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

        public static EmergencyPowerSupplyTestEditFragment NewInstance(string id)
        {
            var fragment = new EmergencyPowerSupplyTestEditFragment();

            var bundle = new Bundle();
            // OnCreate reads this same "mId" key from Arguments on a fresh start.
            bundle.PutString("mId", id);

            fragment.Arguments = bundle;
			return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while the view exists; otherwise the values restored earlier
            // are saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mId", mId);

            outState.PutBoolean("IsDirty", IsDirty);

            outState.PutBoolean("isFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsLoading", IsLoading);
            // On restore, OnCreate rebuilds Properties from the model through the controller
            // instead of relying on this JSON copy.
            outState.PutString("Data", ObjectToJsonExtensions.Serialize(Data));

            if (mAdapter != null)
            {
                // Takes the adapter's view states so that row edit states survive recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", ObjectToJsonExtensions.Serialize(mViewStates));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<EmergencyPowerSupplyTestEditController>();
            ActionBarTitle = mController.Title;

            if(savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mId = savedInstanceState.GetString("mId");

                IsDirty = savedInstanceState.GetBoolean("IsDirty");

                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");

                // This new instance has started no request yet; if mIsFirstLoad is still true, the
                // next resume starts one.
                IsLoading = false;
                var datas = ObjectToJsonExtensions.Deserialize<ModelData<LocationEmergencyPowerSupplyTest>>(savedInstanceState.GetString("Data"));
                datas.Properties = mController.GetPropertiesWithData(datas.Model);
                Data = datas;

                mViewStates = ObjectToJsonExtensions.Deserialize<Dictionary<string, PropertyEditingState>>(savedInstanceState.GetString("ViewStates"));
            }
            else
            {
                // Fresh start: the id comes from NewInstance's arguments, and the data stays empty
                // until the first resume loads it.
                mId = Arguments.GetString("mId");
                
                Data = new ModelData<LocationEmergencyPowerSupplyTest>();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);

            // The base Adapter property and mAdapter share one instance, built from the current
            // mData, which may still be empty.
            Adapter = mAdapter = new EmergencyPowerSupplyTestEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, (int)Orientation.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this, OnCreateOptionsMenu is not called.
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

            // Subscribed here and removed in OnPause, so each handler is attached once and edits
            // are reported only while the fragment is resumed.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetData(mId);
                HandleGetData(result);
                // Cleared after handling even on failure or network error, so a failed load is not
                // retried on the next resume; kept when a pause cancelled the request, so the next
                // resume loads again.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Reapplies the data, loading and save states that were skipped while the fragment was
            // not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            // Stops pending loads and saves from completing after a pause; a cancelled first load
            // keeps mIsFirstLoad true.
            mController.CancelAllRequests();
        }

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Without write permission nothing is inflated, so mMenuSave and mMenuDelete stay null
			// and OnOptionsItemSelected falls through to the base handler.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
			{
				inflater.Inflate(Resource.Menu.menu_house_activity_edit, menu);

				mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

				mMenuDelete = menu.FindItem(Resource.Id.house_activity_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // Applies the current dirty flag, so save stays disabled until a property is
                // edited.
                UpdateUiMenuSave();
			}
		}

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
			if (mMenuSave != null && mMenuSave.ItemId == item.ItemId)
			{
                SetData();
				return true;
			}
			if (mMenuDelete != null && mMenuDelete.ItemId == item.ItemId)
			{
                DeleteData();
				return true;
			}
			return base.OnOptionsItemSelected(item);
        }

		/*
		 * HANDLERS 
		 */
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Any reported change marks the whole record dirty and enables save.
            IsDirty = true;
        }

        private void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            HandleRowClick(position, type, property);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<LocationEmergencyPowerSupplyTest>> e)
        {
            // On success, Data is replaced, which refreshes the adapter. On error, the message is
            // shown. A network error or any other state leaves the data unchanged and shows
            // nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                case ResultState.NETWORK_ERROR:
                    break;
            }
        }

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
                    // The null check covers a fragment that is no longer attached; on success the
                    // hosting activity closes with an OK result.
                    if (Activity != null)
                    {
                        Activity.SetResult(global::Android.App.Result.Ok, new Intent());
						Activity.Finish();
                    }
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
				case ResultState.NETWORK_ERROR:
					break;
			}
		}

		private void HandleRemoveData(MilezoEventArgs e)
		{
			// Handled like HandleSetData: success closes the activity with OK, an error shows its
			// message, and a network error does nothing.
			switch (e.State)
			{
				case ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.SetResult(global::Android.App.Result.Ok, new Intent());
                        Activity.Finish();
					}
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
				case ResultState.NETWORK_ERROR:
					break;
			}
		}

        private async void SetData()
        {
            // Takes the first error in the dictionary's enumeration order; if any property has an
            // error, only that message is shown and nothing is sent.
            var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
            }
            else
            {
                IsLoading = true;
                var result = await mController.SetData(mData);
                HandleSetData(result);
                IsLoading = false;
            }
        }

        private void DeleteData()
        {
            // The delete request runs only after OK in the confirmation dialog, and it uses the id
            // of the loaded model rather than mId.
            CreateAndShowAlert(Strings.App_Confirmation,
                               Strings.App_AreYouSure_Delete,
                               Strings.App_OK, async (s, e) =>
                               {
                                   IsLoading = true;
                                   var result = await mController.DeleteData(mData.Model.Id);
                                   HandleRemoveData(result);
                                   IsLoading = false;
                               }, Strings.App_Cancel);
        }
	}
}
