/*
 * Edits one existing location cleaning as a list of property rows: the id arrives through the
 * fragment arguments, and on the first resume the controller's GetData loads the record into Data,
 * which the adapter then displays. Row edits raise PropertyIsDirty, which enables the Save menu
 * item. Save checks the per-row view states for errors before calling the controller's SetData,
 * and Delete asks for confirmation before DeleteData. On success of either, the hosting activity
 * finishes with Result.Ok. Scroll offsets, dirty and load flags, the serialized data and the row
 * view states go through the saved-instance bundle, so a recreated fragment resumes where it left
 * off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Houses.Core.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings
{
	public class CleaningEditFragment : PropertyEditingFragment
	{
		#region Variables

		/// <summary>
		/// Stays true until a GetData call completes without being cancelled, so a load cut short
		/// by OnPause is retried on the next resume.
		/// </summary>
		private bool mIsFirstLoad = true;

		/// <summary>
		/// -1 means no offset has been captured yet; real values come from the RecyclerView in
		/// OnSaveInstanceState.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;

		private RecyclerView mRecyclerView;
		private MILEZOProgressBar mProgressBar;

		private IMenuItem mMenuSave;
		private IMenuItem mMenuDelete;

		private string mId;

		private CleaningEditController mController;
		private CleaningEditAdapter mAdapter;

		/// <summary>
		/// Per-row editing state keyed by string; it is handed to the adapter in OnCreateView and
		/// checked for errors in SetData before saving.
		/// </summary>
		private Dictionary<string, PropertyEditingState> mViewStates;

		private bool mIsLoading = false;
		/// <summary>
		/// The setter refreshes the progress bar only when the value actually changes.
		/// </summary>
		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		ModelData<LocationCleaning> mData;
		/// <summary>
		/// Reassigning the same reference does not re-bind the adapter.
		/// </summary>
		public ModelData<LocationCleaning> Data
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
	
		bool mIsDirty = false;
		/// <summary>
		/// Unlike the other properties, every assignment refreshes the Save item, even when the
		/// value is unchanged.
		/// </summary>
		bool IsDirty
		{
			get { return mIsDirty; }
			set
			{
				mIsDirty = value;
				UpdateUiMenuSave();
			}
		}

		#endregion

		#region UpdateUi

		void UpdateUiLoading()
		{ 
			// Updates are queued to the UI thread and skipped unless the fragment is resumed;
			// OnResume calls all three Update methods again to catch up.
			RunOnUiThread(() =>
				{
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
					if (IsResumed && mAdapter != null)
					{
						mAdapter.Datas = mData;
					}
				});
		}

		void UpdateUiMenuSave()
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

		#region Fragment lifecycle

		/// <summary>
		/// The id goes into the arguments bundle under "mId", which OnCreate reads on a fresh
		/// start.
		/// </summary>
		public static CleaningEditFragment NewInstance(string id)
		{
			var fragment = new CleaningEditFragment();
			Bundle args = new Bundle();
			args.PutString("mId", id);
			fragment.Arguments = args;
			return fragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// When no view exists, the last known offsets (or -1) are saved unchanged.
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
			outState.PutString("Data", Data.Serialize());

			if (mAdapter != null)
			{ 
				// The adapter's current states are taken so that row edits and validation errors
				// survive recreation.
				mViewStates = mAdapter.ViewStates;
			}
			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		
			// The controller is resolved from the app container; it supplies the title and every
			// load, save and delete call.
			mController = AppState.Instance.Container.GetInstance<CleaningEditController>();

			ActionBarTitle = mController.Title;

			// Create
			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");

				mId = savedInstanceState.GetString("mId");

				IsDirty = savedInstanceState.GetBoolean("IsDirty");
				mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
				// A load that was running when the state was saved is not shown as running;
				// mIsFirstLoad decides whether OnResume reloads.
				IsLoading = false;

				var data = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationCleaning>>();
				// Properties are rebuilt by the controller from the restored model rather than
				// taken from the serialized copy.
				data.Properties = mController.GetPropertiesWithData(data.Model);
				Data = data;

				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				mId = Arguments.GetString("mId");
				// An empty model stands in until OnResume's first GetData replaces it.
				Data = new ModelData<LocationCleaning>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);

			// The adapter is stored both in the base class's Adapter and locally, and receives the
			// same view-state dictionary that SetData later checks.
			Adapter = mAdapter = new CleaningEditAdapter(mData) {
				ViewStates = mViewStates
			};
			mRecyclerView.SetAdapter(mAdapter);

			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			HasOptionsMenu = true;
			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public async override void OnResume()
		{
			base.OnResume();

			// Handlers are attached here and detached in OnPause, so events only arrive while the
			// fragment is resumed.
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
			mAdapter.RowClicked += HandleRowClicked;

			if (mIsFirstLoad)
			{
				IsLoading = true;

				var result = await mController.GetData(mId);
				HandleGetData(result);

				// For example, if OnPause cancels the request, IsCancelled is true and the next
				// OnResume loads again.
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
			mAdapter.RowClicked -= HandleRowClicked;

			// Pending controller requests are cancelled when leaving the screen, which is what
			// makes IsCancelled true in OnResume.
			mController.CancelAllRequests();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Without write permission no menu is inflated, so mMenuSave and mMenuDelete stay null
			// and OnOptionsItemSelected falls through to the base class.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
			{
				inflater.Inflate(Resource.Menu.menu_house_activity_edit, menu);
				mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
				mMenuSave.SetTitle(Strings.App_Save);

				mMenuDelete = menu.FindItem(Resource.Id.house_activity_menu_delete);
				mMenuDelete.SetTitle(Strings.App_Delete);

				UpdateUiMenuSave();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Save cleaning
			if (mMenuSave != null && mMenuSave.ItemId == item.ItemId)
			{
				SetData();

				return true;
			}
			// Delete cleaning
			if (mMenuDelete != null && mMenuDelete.ItemId == item.ItemId)
			{
				DeleteData();

				return true;
			}
			return base.OnOptionsItemSelected(item);
		}

		#endregion

		#region Event Handlers

		void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			// Any reported change marks the screen dirty; the isDirty argument is not consulted.
			IsDirty = true;
		}

		void HandleRowClicked(int position, ViewType type, IObjProperty property)
		{
			HandleRowClick(position, type, property);
		}

		#endregion

		#region Data

		void HandleGetData(MilezoEventArgs<ModelData<LocationCleaning>> e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					Data = e.Data;
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
					break;
				// Offline results leave Data as it was, with no alert.
				case global::MOB.Common.Data.ResultState.OFFLINE:
					break;
			}
		}

		void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					// Activity is null once the fragment is detached, in which case there is
					// nothing to finish.
					if (Activity != null)
					{
						Activity.SetResult(Result.Ok, new Intent());
						Activity.Finish();
					}
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
					break;
				case global::MOB.Common.Data.ResultState.OFFLINE:
					break;
			}
		}

		void HandleRemoveData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					if (Activity != null)
					{
						Activity.SetResult(Result.Ok, new Intent());
						Activity.Finish();
					}
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
					break;
				case global::MOB.Common.Data.ResultState.OFFLINE:
					break;
			}
		}

		async void SetData()
		{
			// Only the first error found is shown, and the save is abandoned before any request is
			// made.
			var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

			if (error != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK, null, null, null, null, null, null);
				return;
			}

			IsLoading = true;

			// The result is handled before the spinner is cleared; on success this also finishes
			// the activity.
			HandleSetData(await mController.SetData(mData));

			IsLoading = false;
		}

		void DeleteData()
		{
			// The delete only runs if the user confirms with OK.
			EventHandler<Android.Content.DialogClickEventArgs> onClickOK = async (s, e) => {
				IsLoading = true;

				HandleRemoveData(await mController.DeleteData(mData.Model.Id));

				IsLoading = false;
			};
			// Cancel has no handler, so dismissing the dialog does nothing.
			CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, onClickOK, Strings.App_Cancel, null, null, null, null);
		}

		#endregion
	}
}
