/*
 * Edits one farm alarm, identified by an id, by listing its properties in a RecyclerView through
 * AlarmEditAdapter and saving or deleting it through AlarmEditController. OnCreate either restores
 * scroll offsets, flags, data and per-row editing states from the saved bundle, or reads the id
 * from the arguments that NewInstance stored. OnResume subscribes to adapter events and, on the
 * first load, awaits the controller fetch. OnPause unsubscribes and cancels pending requests.
 * Setting IsLoading, Data or IsDirty posts the change to the progress bar, the adapter or the Save
 * item on the UI thread. A successful save or delete finishes the host activity with an Ok result.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Alarms;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using SimpleInjector;
using MILEZO.MOB.Data.Property;
using System.Collections.Generic;
using MILEZO.MOB.Core;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    public class AlarmEditFragment : PropertyEditingFragment
	{
		#region Fields

		private RecyclerView mRecyclerView;
		private MILEZOProgressBar mProgressBar;
		private IMenuItem mMenuSave, mMenuDelete;

		/// <summary>
		/// These offsets are captured from the RecyclerView in OnSaveInstanceState and applied
		/// again in OnCreateView; they stay -1 until the first capture.
		/// </summary>
		private int mScrollX = -1, mScrollY = -1;
		private string mId;

		private AlarmEditController mController;
		private AlarmEditAdapter mAdapter;

		/// <summary>
		/// Editing state per property, keyed by string. It is handed to the adapter in
		/// OnCreateView, taken back from it on save, serialized across recreation, and checked by
		/// SetData for errors before saving.
		/// </summary>
		private Dictionary<string, PropertyEditingState> mViewStates;

		/// <summary>
		/// mIsFirstLoad stays true until a fetch in OnResume completes without being cancelled.
		/// </summary>
		private bool mIsFirstLoad = true, mIsLoading;
		#endregion

		#region Properties

		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				// The change check keeps a repeated value from posting another progress bar
				// update.
				if (mIsLoading != value)
				{
					mIsLoading = value;

					UpdateUiLoading();
				}
			}
		}

		private ModelData<FarmAlarm> mData;
		public ModelData<FarmAlarm> Data
		{
			get { return mData; }
			set
			{
				// This is a reference comparison, so assigning the same instance again does not
				// refresh the adapter.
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
			set
			{
				// Unlike the other setters there is no change check, so every assignment posts a
				// new Save enable state.
				mIsDirty = value;

				UpdateUiMenuSave();
			}
		}

		#endregion

		#region UI

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Posted work can run after the fragment has paused, so views are touched only
				// while resumed. OnResume calls all three updates again to catch up on anything
				// skipped.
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
				// mAdapter is still null when OnCreate assigns Data, because the adapter only
				// exists after OnCreateView.
				if (IsResumed && mAdapter != null)
				{
					mAdapter.Datas = Data;
				}
			});
		}

		private void UpdateUiMenuSave()
		{
			RunOnUiThread(() =>
			{
				// mMenuSave stays null when the menu was not inflated for lack of write
				// permission.
				if (IsResumed && mMenuSave != null)
				{
					mMenuSave.SetEnabled(IsDirty);
				}
			});
		}

		#endregion

		#region Methods

		public static AlarmEditFragment NewInstance(string id)
		{
			var args = new Bundle();
			// The key is the field name "mId", the same key that OnCreate reads from both
			// Arguments and the saved bundle.
			args.PutString(nameof(mId), id);

			var fragment = new AlarmEditFragment();
			fragment.Arguments = args;

			return fragment;
		}
		#endregion

		#region Fragment Overrides
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Offsets are refreshed only while the view exists; otherwise the last captured
			// values, or -1, are stored.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt(nameof(mScrollX), mScrollX);
			outState.PutInt(nameof(mScrollY), mScrollY);
			outState.PutString(nameof(mId), mId);
			outState.PutBoolean(nameof(IsDirty), IsDirty);
			// This literal key must match the one read in OnCreate.
			outState.PutBoolean("isFirstLoad", mIsFirstLoad);
			outState.PutBoolean(nameof(IsLoading), IsLoading);
			outState.PutString(nameof(Data), Data.Serialize());

			if (mAdapter != null)
			{
				// The latest row states are pulled from the adapter before serializing. If no view
				// was ever created, the states set in OnCreate are kept.
				mViewStates = mAdapter.ViewStates;
			}

			outState.PutString("ViewStates", mViewStates.Serialize());


		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// The controller is resolved from the app-wide SimpleInjector container.
			mController = AppState.Instance.Container.GetInstance<AlarmEditController>();

			// Title
			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
				mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
				mId = savedInstanceState.GetString(nameof(mId));
				IsDirty = savedInstanceState.GetBoolean(nameof(IsDirty));
				mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
				// A load that was running at save time is not restored as loading. If the first
				// load had not finished, the restored mIsFirstLoad is still true, so OnResume
				// fetches again.
				IsLoading = false;

				var data = savedInstanceState.GetString(nameof(Data)).Deserialize<ModelData<FarmAlarm>>();
				// The property list is rebuilt by the controller from the restored model rather
				// than taken from the serialized data.
				data.Properties = mController.GetPropertiesWithData(data.Model);

				Data = data;

				mViewStates = savedInstanceState.GetString("ViewStates")
					.Deserialize<Dictionary<string, PropertyEditingState>>();
			}

			else
			{
				// Get data.
				mId = Arguments.GetString(nameof(mId));

				// Create new data.
				Data = new ModelData<FarmAlarm>();

				// Create view states.
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		#endregion

		#region PropertyEditingFragment Overrides

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

			// Recycle View.
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farm_activity_recyclerview);

			// Process Bar.
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);

			// Adapter
			Adapter = mAdapter = new AlarmEditAdapter(mData);
			// The adapter receives the restored row states, so edits and errors survive
			// recreation.
			mAdapter.ViewStates = mViewStates;
			mRecyclerView.SetAdapter(mAdapter);

			// Layout Manager
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity as Context, LinearLayoutManager.Vertical, false));

			// Scroll
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			// The restored offsets are applied by shifting the child views, not by scrolling the
			// list.
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			// Decoration
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			// Options Menu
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

			// Adapter
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			// Handlers are attached here and detached in OnPause, so they fire only while resumed
			// and are never attached twice.
			mAdapter.RowClicked += HandleRowClicked;

			// After recreation this flag holds the saved value, so data already fetched is not
			// fetched again.
			if (mIsFirstLoad)
			{
				// Loading
				IsLoading = true;

				// Get Data
				var args = await mController.GetData(mId);

				// Show Error
				HandleGetData(args);

				// Cleared even if the fetch failed, so a failed load is not retried on the next
				// resume; kept when a pause cancelled the request, so the next resume loads again.
				mIsFirstLoad = args.IsCancelled;

				// Loading
				IsLoading = false;
			}

			// Update UI.
			UpdateUiData();
			// These calls redo the UI updates that were skipped while the fragment was not
			// resumed.
			UpdateUiLoading();
			UpdateUiMenuSave();
		}

		public override void OnPause()
		{
			base.OnPause();

			// Adapter
			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
			mAdapter.RowClicked -= HandleRowClicked;

			// Cancel All Requests
			mController.CancelAllRequests();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
			{
				// Inflate
				inflater.Inflate(Resource.Menu.menu_farm_activity_edit, menu);

				// Save
				mMenuSave = menu.FindItem(Resource.Id.farm_activity_menu_save);
				mMenuSave.SetTitle(Strings.App_Save);

				// Delete
				mMenuDelete = menu.FindItem(Resource.Id.farm_activity_menu_delete);
				mMenuDelete.SetTitle(Strings.App_Delete);

				// Save enabled.
				UpdateUiMenuSave();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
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

		#region Handles

		private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			// Any edit enables Save. The isDirty argument is ignored, so the flag is never set
			// back to false here.
			IsDirty = true;
		}

		private void HandleRowClicked(int position, ViewType type, IObjProperty property)
		{
			base.HandleRowClick(position, type, property);
		}

		private void HandleGetData(MilezoEventArgs<ModelData<FarmAlarm>> e)
		{
			// Any state other than Ok or Error leaves Data unchanged and shows nothing.
			switch (e.State)
			{
				case ResultState.Ok:
					{
						Data = e.Data;

						break;
					}

				case ResultState.Error:
					{
						// Show error.
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

						break;
					}
			}
		}

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Ok:
					{
						// Activity can be null if the fragment was detached while the request was
						// running.
						if (Activity != null)
						{
							Activity.SetResult(Result.Ok, new Intent());
							Activity.Finish();
						}

						break;
					}

				case ResultState.Error:
					{
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

						break;
					}
			}
		}

		private void HandleRemoveData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Ok:
					{
						if (Activity != null)
						{
							Activity.SetResult(Result.Ok, new Intent());
							Activity.Finish();
						}

						break;
					}

				case ResultState.Error:
					{
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

						break;
					}
			}
		}

		#endregion

		private async void SetData()
		{
			// The first error found in the dictionary's enumeration order blocks the save and is
			// the only one shown. For example, with two invalid rows, just one message appears.
			var invalid = mViewStates.Where(vs => vs.Value.HasError)
				.Select(vs => vs.Value.ErrorInfo)
				.FirstOrDefault();

			if (invalid != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, invalid.Message, Strings.App_OK);
				return;
			}

			// Loading
			IsLoading = true;

			// The current data goes to the controller, and HandleSetData finishes the activity on
			// success or shows the error.
			var args = await mController.SetData(mData);
			HandleSetData(args);

			// Loading
			IsLoading = false;
		}

		private void DeleteData()
		{
			// The delete runs only after the user confirms, and nothing happens when no model has
			// been loaded.
			EventHandler<Android.Content.DialogClickEventArgs> yes = async (s, e) =>
			{
				if (mData != null && mData.Model != null)
				{
					// Loading
					IsLoading = true;

					// The delete uses the loaded model's Id, not the mId that was passed in.
					var args = await mController.DeleteData(mData.Model.Id);
					HandleRemoveData(args);

					// Loading
					IsLoading = false;
				}
			};

			CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, yes, Strings.App_Cancel);
		}
	}
}
