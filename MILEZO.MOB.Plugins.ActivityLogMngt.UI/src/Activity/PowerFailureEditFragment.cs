/*
 * Edits one power failure record as a scrollable list of editable properties, loaded and saved
 * through a controller taken from the app container. OnCreate either restores data, view states,
 * scroll offsets and flags from the saved bundle, or starts with an empty model and the id from
 * the fragment arguments. OnResume then fetches the record once, and the adapter renders it. The
 * IsLoading, Data and IsDirty setters push their changes into the progress bar, the adapter and
 * the save item through UI-thread helpers that only act while the fragment is resumed, so OnResume
 * applies all three again. Saving first checks the view states for errors, and deleting asks for
 * confirmation; on success either one closes the activity with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.PowerFailures;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
	public class PowerFailureEditFragment : PropertyEditingFragment
	{
		/// <summary>
		/// Stays true until a load finishes without being cancelled, and is kept across recreation
		/// so the record is fetched once per screen.
		/// </summary>
		private bool mIsFirstLoad = true;
		/// <summary>
		/// The saved scroll offsets are -1 until OnSaveInstanceState measures the list.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;
		private RecyclerView mRecyclerView;
		private MILEZOProgressBar mProgressBar;

		private IMenuItem mMenuSave;
		private IMenuItem mMenuDelete;

		private string mId;
		private PowerFailureEditController mController;
		private PowerFailureEditAdapter mAdapter;
		/// <summary>
		/// Holds the editing state of each property and is shared with the adapter; SetData reads
		/// it for validation errors, and it is serialized with the instance state.
		/// </summary>
		private Dictionary<string, PropertyEditingState> mViewStates;

		private bool mIsLoading;
		public bool IsLoading
		{
			get => mIsLoading;
			set
			{
				if(mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		private ModelData<FarmPowerFailure> mData;
		public ModelData<FarmPowerFailure> Data
		{
			get => mData;
			set
			{
				// This is a reference comparison, so assigning the same instance again does not
				// refresh the adapter.
				if(mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		private bool mIsDirty;
		/// <summary>
		/// Every assignment, even of an unchanged value, refreshes the enabled state of the save
		/// item.
		/// </summary>
		private bool IsDirty
		{
			get => mIsDirty;
			set
			{
				mIsDirty = value;
				UpdateUiMenuSave();
			}
		}

		/// <summary>
		/// The setters are also called from async continuations, so view updates are posted to the
		/// UI thread and skipped unless the fragment is resumed; OnResume applies them again.
		/// </summary>
		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if(IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if(IsResumed && mAdapter != null)
				{
					mAdapter.Datas = Data;
				}
			});
		}

		private void UpdateUiMenuSave()
		{
			RunOnUiThread(() =>
			{
				if(IsResumed && mMenuSave != null)
				{
					mMenuSave.SetEnabled(IsDirty);
				}
			});
		}

		public static PowerFailureEditFragment NewInstance(string id)
		{
			var fragment = new PowerFailureEditFragment();

			var args = new Bundle();
			// The id is carried in the arguments, and OnCreate reads it there only on a fresh
			// start, not when restoring.
			args.PutString("mId", id);

			fragment.Arguments = args;

			return fragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Scroll is measured only while the list exists; otherwise the last known or restored
			// offsets are saved again.
			if(mRecyclerView != null)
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
			outState.PutString("Data", Data.Serialize());


			// The adapter's current view states are taken so that edits and their errors survive
			// recreation.
			if (mAdapter != null)
			{
				mViewStates = mAdapter.ViewStates;
			}

			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<PowerFailureEditController>();

			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mId = savedInstanceState.GetString("mId");
				IsDirty = savedInstanceState.GetBoolean("IsDirty");
				mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
				// A load cut off by recreation is not shown as still running; mIsFirstLoad decides
				// whether OnResume fetches again.
				IsLoading = false;
				var data = savedInstanceState.GetString("Data").Deserialize<ModelData<FarmPowerFailure>>();
				// The controller rebuilds the property definitions from the restored model rather
				// than taking them from the bundle.
				data.Properties = mController.GetPropertiesWithData(data.Model);
				Data = data;
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();

				return;
			}

			mId = Arguments.GetString("mId");
			Data = new ModelData<FarmPowerFailure>();
			mViewStates = new Dictionary<string, PropertyEditingState>();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farm_activity_recyclerview);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);

			Adapter = mAdapter = new PowerFailureEditAdapter(mData)
			{
				ViewStates = mViewStates
			};

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,MILEZODividerItemDecoration.VERTICAL_LIST,Resource.Drawable.app_vertical_divider));

			// The options menu with save and delete is shown only to users who have the farm
			// activity write permission.
			HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY);

			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override async void OnResume()
		{
			base.OnResume();

			// The handlers are attached on each resume and detached in OnPause, so a paused
			// fragment gets no adapter events.
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			mAdapter.RowClicked += HandleRowClicked;

			if (mIsFirstLoad == true)
			{
				IsLoading = true;
				var result = await mController.GetData(mId);
				HandleGetData(result);
				// OnPause calls CancelAllRequests, so a fetch interrupted by leaving the screen
				// returns cancelled and leaves the flag true, and the next OnResume tries again.
				mIsFirstLoad = result.IsCancelled; //make sure api call only once per screen lifetime
				IsLoading = false;
			}

			// Applies any data, loading or dirty change that arrived while the fragment was not
			// resumed.
			UpdateUiData();
			UpdateUiLoading();
			UpdateUiMenuSave();

		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
			mAdapter.RowClicked -= HandleRowClicked;
			mController.CancelAllRequests();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
			{
				inflater.Inflate(Resource.Menu.menu_farm_activity_edit, menu);
				mMenuSave = menu.FindItem(Resource.Id.farm_activity_menu_save);
				mMenuSave.SetTitle(Strings.App_Save);
				mMenuDelete = menu.FindItem(Resource.Id.farm_activity_menu_delete);
				mMenuDelete.SetTitle(Strings.App_Delete);
				UpdateUiMenuSave();
			}
		}
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The item is matched by id against the items cached in OnCreateOptionsMenu.
			if (mMenuSave.ItemId == item.ItemId)
			{
				SetData();
				return true;
			}
			else if(mMenuDelete.ItemId == item.ItemId)
			{
				DeleteData();
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}

		private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			// Any change report marks the form dirty; the isDirty argument is not consulted.
			IsDirty = true;
		}

		private void HandleRowClicked(int position, ViewType type, IObjProperty property)
		{
			HandleRowClick(position, type, property);
		}

		private void HandleGetData(MilezoEventArgs<ModelData<FarmPowerFailure>> e)
		{
			switch (e.State)
			{
				case ResultState.Started:
                    break;
                case ResultState.Success:
					// Only Success replaces the model; Started and other states leave the current
					// data in place.
					Data = e.Data;
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,
						Strings.App_OK);
					break;
				default:break;
			}
		}

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Started:
					break;
				case ResultState.Success:
                    // Returns OK with an empty intent to the calling activity, then closes the
                    // activity.
                    Activity?.SetResult(Result.Ok, new Intent());
					Activity?.Finish();
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,
						Strings.App_OK);
					break;
                default: break;
			}
		}

		private void HandleRemoveData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Started:
					break;
				case ResultState.Success:
                    Activity?.SetResult(Result.Ok, new Intent());
					Activity?.Finish();
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,
						Strings.App_OK);
					break;
                default: break;
			}
		}

		private async void SetData()
		{
			// Only the first property that has an error is reported, and nothing is sent to the
			// controller while any property has one.
			var errorInfo = mViewStates.Where(vs => vs.Value.HasError == true).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

			if (errorInfo != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK);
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
			// The delete request is sent only from this OK handler, after the user confirms.
			EventHandler<Android.Content.DialogClickEventArgs> okHandler = async (s, e) => {
				IsLoading = true;
				// The id comes from the loaded model, not from mId.
				var result = await mController.DeleteData(Data.Model.Id);
				HandleRemoveData(result);
				IsLoading = false;

			};

			CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete,Strings.App_OK,okHandler, Strings.App_Cancel);
		}
	}
}
