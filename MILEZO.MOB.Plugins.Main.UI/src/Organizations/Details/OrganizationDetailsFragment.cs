/*
 * Edits an organization's details as a list of property rows and saves them through a controller.
 * OnCreate gets the controller and either restores the scroll, dirty flag, data and per-field view
 * states or starts empty. OnCreateView builds the adapter over that data and gives it the shared
 * view-state dictionary. OnResume subscribes to adapter events and fetches data on first load, and
 * OnPause cancels requests and unsubscribes. The IsLoading, Data and IsDirty setters push changes
 * to the UI thread, but these apply only while resumed, so OnResume reapplies all three.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using MILEZO.MOB.Plugins.Main.Core.Organizations.Details;
using MOB.Common.Data;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System.Linq;
using MILEZO.MOB.Data.Organizations;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Details
{
	internal class OrganizationDetailsFragment : PropertyEditingFragment
	{
		// Tracks if this is the first load of the data
		bool mIsFirstLoad = true;
		// Used to save the scroll pos of the recyclerview during a state save
		int mScrollX = -1;
		/// <summary>
		/// Both offsets stay -1 until OnSaveInstanceState reads them from a live list.
		/// </summary>
		int mScrollY = -1;

		// Controls
		MILEZOProgressBar mProgressBar;
		RecyclerView mRecyclerView;

		// Menu item
		IMenuItem mMenuSave;

		// Controller
		OrganizationDetailsController mController;

		// Adapter that handles the recyclerview 
		OrganizationDetailsAdapter mAdapter;

		// Current data
		ModelData<Organization> mData;

		// View states that are used to validate and save the state of the fields
		Dictionary<string, PropertyEditingState> mViewStates;

		// If the screen is loading
		bool mIsLoading = false;
		// If data has changed
		bool mIsDirty = false;
		/// <summary>
		/// The UI is refreshed only on a real change, so setting the same value twice does nothing.
		/// </summary>
		public bool IsLoading
		{
			get => mIsLoading;
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					// Update the screen
					UpdateUiLoading();
				}
			}
		}
		public ModelData<Organization> Data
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
		/// <summary>
		/// Unlike IsLoading, every assignment refreshes the save item, even if the value is
		/// unchanged.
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

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Updates that arrive while paused are dropped here and reapplied by OnResume.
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

		public static OrganizationDetailsFragment NewInstance()
		{
			var fragment = new OrganizationDetailsFragment();
			var args = new Bundle();

			fragment.Arguments = args;

			return fragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Save the scroll position
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt(nameof(mScrollX), mScrollX);
			outState.PutInt(nameof(mScrollY), mScrollY);
			outState.PutBoolean(nameof(IsDirty), IsDirty);
			outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
			outState.PutBoolean(nameof(IsLoading), IsLoading);

			// The controller turns Data into a string, and OnCreate turns it back with
			// RestoreInstance.
			outState.PutString(nameof(Data), mController.SaveInstanceState(Data));

			// Save view states
			if (mAdapter != null)
			{
				// The adapter's dictionary holds the live field edits. Before the view exists, the
				// dictionary from OnCreate is saved instead.
				mViewStates = mAdapter.ViewStates;
			}

			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create the controller
			mController = AppState.Instance.Container.GetInstance<OrganizationDetailsController>();

			// Set app title
			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				// Load the data
				mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
				mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
				IsDirty = savedInstanceState.GetBoolean(nameof(IsDirty));
				mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
				// Loading is not restored, so a rebuilt screen starts idle. mIsFirstLoad alone
				// decides whether OnResume fetches again.
				IsLoading = false;
				Data = mController.RestoreInstance(
					savedInstanceState.GetString(nameof(Data)));
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				// A fresh start gets empty data and no field states. The real data is then fetched
				// in OnResume because mIsFirstLoad is true.
				Data = new ModelData<Organization>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_organization_details, null);

			// Setup the controls
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.organization_details_progressbar);

			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.organization_details_recyclerview);
			// The adapter is stored both in the base Adapter property and locally. Both refer to
			// the one instance that the events and the view states use.
			Adapter = mAdapter = new OrganizationDetailsAdapter(mData);
			// Set the view states
			mAdapter.ViewStates = mViewStates;

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST,
				Resource.Drawable.app_vertical_divider));

			HasOptionsMenu = true;

			return view;
		}

		/// <summary>
		/// Handlers are attached here and detached in OnPause, so rows report clicks and edits only
		/// while the fragment is resumed.
		/// </summary>
		public async override void OnResume()
		{
			base.OnResume();

			// Listen for property events
			mAdapter.RowClicked += HandleRowClick;
			mAdapter.PropertyIsDirty += HandlePropertyIsDirty;

			// If this is the first load, get data
			if (mIsFirstLoad)
			{
				IsLoading = true;

				var result = await mController.GetData();
				HandleGetData(result);

				// A cancelled fetch, for example one stopped by CancelAllRequests in OnPause,
				// leaves mIsFirstLoad true so that the next resume loads again. Success and error
				// both clear it.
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

			// Cancel any pending requests
			mController.CancelAllRequests();

			// Remove property events
			mAdapter.RowClicked -= HandleRowClick;
			mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
		}

		/// <summary>
		/// Without write permission no menu is inflated and mMenuSave stays null, so the update
		/// methods skip it.
		/// </summary>
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Only display save if they have write permission
			if (mController.HasWritePermission)
			{
				inflater.Inflate(Resource.Menu.menu_organization_details, menu);
				mMenuSave = menu.FindItem(Resource.Id.organization_details_menu_done).SetTitle(Strings.App_Save);
				UpdateUiMenuSave();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// On save
			if (mMenuSave.ItemId == item.ItemId)
			{
				// The first field with an error, in dictionary order, blocks the save and its
				// message is shown. Only when no field has an error is SetData called.
				var errorInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
				if (errorInfo != null)
				{
					CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK);
				}
				else
				{
					SetData();
				}
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
		{
			// Set is dirty on UI
			IsDirty = isDirty;
		}

		#region "Data"
		/// <summary>
		/// Any state other than success or error, such as a cancelled request, leaves Data and the
		/// screen unchanged.
		/// </summary>
		private void HandleGetData(MilezoEventArgs<ModelData<Organization>> e)
		{
			switch (e.State)
			{
				case ResultState.Success: Data = e.Data; break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		/// <summary>
		/// Loading stays true for the whole await, so the progress bar covers the save until the
		/// controller answers.
		/// </summary>
		private async void SetData()
		{
			IsLoading = true;
			HandleSetData(await mController.SetData(Data));
			IsLoading = false;
		}

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					// On success the hosting activity returns Result.Ok and closes. If the
					// fragment is no longer attached, the result is dropped.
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
