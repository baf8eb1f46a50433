/*
 * Slide-out fragment that lets the user pick, create or leave a farm, with its layout driven by a
 * FarmReselectData fetched from FarmReselectController. OnResume attaches the handlers and fetches
 * the data on first load. The Data and IsLoading setters push changes to the views through
 * UpdateUiData and UpdateUiLoading, which touch views only while the fragment is resumed. OnPause
 * detaches the handlers and cancels controller requests, and OnSaveInstanceState serializes the
 * scroll offsets, flags and Data so OnCreate can rebuild the same state. Switching farms calls the
 * controller and then shows the default left menu item, and sign-out returns to WelcomeActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Users;

using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Setup;

using MILEZO.MOB.Plugins.Main.Core.Farms.Reselect;

using MILEZO.MOB.Plugins.Main.UI.Welcome;

using MILEZO.MOB.Core.Resources;
using FResources = MILEZO.MOB.Plugins.Main.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Reselect
{
	public class FarmReselectFragment : SlideOutFragment
	{
		/// <summary>
		/// Created in OnLeftMenuCreateView and released in OnLeftMenuDestroyView.
		/// </summary>
		private LeftNavigationMenu mLeftMenuView = null;

		/// <summary>
		/// Stays true until a fetch completes without being cancelled. It is saved and restored, so
		/// a recreated fragment does not fetch again.
		/// </summary>
		private bool mIsFirstLoad = true;
		/// <summary>
		/// Scroll offsets are read from the recycler view on save and reapplied when the view is
		/// rebuilt. They stay at -1 until a save happens.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;

		private ProgressBar mProgressBar = null;
		private MILEZO.MOB.UI.Widget.TextView mLblMessage = null;

		private Android.Support.V7.Widget.RecyclerView mRecyclerView = null;

		private MilezoButton mBtnCreateFarm = null;
		private MilezoButton mBtnSwitchFarm = null;
		private MilezoButton mBtnSignOut = null;

		private FarmReselectAdapter mAdapter = null;

		private FarmReselectController mController = null;
		private LeftMenuInvoker mLeftMenuInvoker = null;

		private bool mIsLoading = false;
		private FarmReselectData mData = null;

		public override string ActionBarTitle { get { return FResources.MainStrings.FarmReselect_Title; } }

		/// <summary>
		/// The setter refreshes the views only when the value actually changes, so assigning the
		/// same value again does no UI work.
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

		/// <summary>
		/// Change is detected by reference, so mutating the current Data, as HandleOnRowClicked
		/// does, does not call UpdateUiData and the caller must refresh the views itself.
		/// </summary>
		public FarmReselectData Data
		{
			get { return mData; }
			set
			{
				if(mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Views are touched only while resumed. OnResume calls both update methods again,
				// so changes made while paused are applied then.
				if (IsResumed)
				{
					// Disabling all three buttons while loading keeps a second create, switch or
					// sign-out from starting mid-request.
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;

					mBtnCreateFarm.Enabled = !IsLoading;
					mBtnSwitchFarm.Enabled = !IsLoading;
					mBtnSignOut.Enabled = !IsLoading;
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mLblMessage.Text = mData.Message;

					// Switch type
					switch (mData.Type)
					{
						case FarmReselectType.CreateFarmType1:
						case FarmReselectType.CreateFarmType2:

							mRecyclerView.Visibility = ViewStates.Gone;
							
							mBtnCreateFarm.Visibility = ViewStates.Visible;
							mBtnSwitchFarm.Visibility = ViewStates.Gone;
							mBtnSignOut.Visibility = ViewStates.Gone;
							break;
						case FarmReselectType.SwitchFarm:

							if (mAdapter != null)
							{
								mAdapter.SetData(mData.Datas, mData.SelectedFarmId);
							}

							mRecyclerView.Visibility = ViewStates.Visible;

							mBtnCreateFarm.Visibility = ViewStates.Gone;
							mBtnSwitchFarm.Visibility = ViewStates.Visible;
							mBtnSignOut.Visibility = ViewStates.Gone;
							break;
						// With no farm or no organization left, sign-out is the only
						// action.
						case FarmReselectType.NoFarm:
						case FarmReselectType.NoOrganization:

							mRecyclerView.Visibility = ViewStates.Gone;

							mBtnCreateFarm.Visibility = ViewStates.Gone;
							mBtnSwitchFarm.Visibility = ViewStates.Gone;
							mBtnSignOut.Visibility = ViewStates.Visible;
							break;
						// An unknown or unset type leaves only the message visible.
						default:

							// Otherwise, hide all
							mRecyclerView.Visibility = ViewStates.Gone;

							mBtnCreateFarm.Visibility = ViewStates.Gone;
							mBtnSwitchFarm.Visibility = ViewStates.Gone;
							mBtnSignOut.Visibility = ViewStates.Gone;

							break;
					}
				}
			});
		}

		/// <summary>
		/// Arguments are an empty bundle, and all state comes from the controller or from saved
		/// instance state.
		/// </summary>
		public static FarmReselectFragment NewInstance()
		{
			var fragment = new FarmReselectFragment();

			var b = new Bundle();

			fragment.Arguments = b;

			return fragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Save scroll state
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			// Save Scroll X and Y
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);

			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

			// Save loading state
			outState.PutBoolean("IsLoading", IsLoading);

			// Save data
			outState.PutString("Data", Data.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<FarmReselectController>();

			mLeftMenuInvoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();

			// With no saved state, Data starts as an empty FarmReselectData so OnCreateView can
			// build the adapter from it before any fetch.
			if (savedInstanceState != null)
			{
				// Restore scroll state
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");

				// Restore first load
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

				// Pending requests do not survive recreation, so loading starts cleared
				IsLoading = false;

				// Restore data
				Data = savedInstanceState.GetString("Data").Deserialize<FarmReselectData>();
			}
			// If no data
			else
			{
				Data = new FarmReselectData();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
			Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_farm_reselect, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_reselect_progressbar);
			mLblMessage = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.farm_reselect_lblmessage);

			mRecyclerView = view.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.farm_reselect_recyclerview);

			mBtnCreateFarm = view.FindViewById<MilezoButton>(Resource.Id.farm_reselect_btn_createfarm);
			mBtnSwitchFarm = view.FindViewById<MilezoButton>(Resource.Id.farm_reselect_btn_switchfarm);
			mBtnSignOut = view.FindViewById<MilezoButton>(Resource.Id.farm_reselect_btn_signout);

			mBtnCreateFarm.Text = FResources.MainStrings.FarmReselect_CreateFarm;
			mBtnSwitchFarm.Text = FResources.MainStrings.FarmReselect_SwitchFarm;
			mBtnSignOut.Text = FResources.MainStrings.FarmReselect_SignOut;

			// Create adapter
			mAdapter = new FarmReselectAdapter(mData.Datas, mData.SelectedFarmId);
			mRecyclerView.SetAdapter(mAdapter);

			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

			// Apply scroll state
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			HasOptionsMenu = false;

			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override async void OnResume()
		{
			base.OnResume();

			// Handlers are attached here and detached in OnPause, so each one is registered once
			// per resume.
			mAdapter.ItemRowClicked += HandleOnRowClicked;
			mBtnCreateFarm.Click += HandleCreateFarm;
			mBtnSwitchFarm.Click += HandleSwitchFarm;
			mBtnSignOut.Click += HandleSignOut;

			// Fetching from server
			if (mIsFirstLoad)
			{
				IsLoading = true;
				var eventArgs = await mController.GetData();
				HandleGetData(eventArgs);
				// If the fetch comes back cancelled, mIsFirstLoad stays true and the next OnResume
				// fetches again. Otherwise later resumes reuse the current Data.
				mIsFirstLoad = eventArgs.IsCancelled;
				IsLoading = false;
			}

			// Update More Data
			UpdateUiData();

			// Update IsLoading State
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();

			// Unregistering handler
			mAdapter.ItemRowClicked -= HandleOnRowClicked;
			mBtnCreateFarm.Click -= HandleCreateFarm;
			mBtnSwitchFarm.Click -= HandleSwitchFarm;
			mBtnSignOut.Click -= HandleSignOut;

			// Drops any outstanding controller requests when the fragment leaves the foreground.
			mController.CancelAllRequests();
		}

		/* OVERRIDES for slide menu fragment */

		public override View OnLeftMenuCreateView(LayoutInflater inflater)
		{
			// Intialize left navigation menu
			mLeftMenuView = new LeftNavigationMenu(Context, inflater, MILEZO.MOB.Common.Plugins.PluginEntryType.FarmReselect);
			mLeftMenuView.Initialize();
			return mLeftMenuView.GetLeftMenuView();
		}

		public override void OnLeftMenuDestroyView()
		{
			if (mLeftMenuView != null)
			{
				// Setting the field to null makes a second call a no-op.
				mLeftMenuView.Uninitialize();
				mLeftMenuView = null;
			}
		}

		// Handlers for controls
		private void HandleOnRowClicked(int position, Farm newSelectedFarm)
		{
			// Updates the current Data in place and refreshes the adapter directly, because the
			// Data setter would not see a new reference.
			Data.SelectedFarmId = newSelectedFarm.Id;
			mAdapter.SetData(Data.Datas, Data.SelectedFarmId);
		}

		/// <summary>
		/// On Error the current Data is kept and an alert is shown; any other state is ignored.
		/// </summary>
		private void HandleGetData(MilezoEventArgs<FarmReselectData> e)
		{

			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Ok:
					Data = e.Data;
					break;

				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		private void HandleSetData(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Ok:
					RunOnUiThread(async () =>
					{
						// Runs on the UI thread so the left menu invoker can show its default item
						// for the activity once the farm has been switched.
						await mLeftMenuInvoker.ShowDefaultItem(Activity);
					});

					break;

				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		private void HandleCreateFarm(object sender, EventArgs e)
		{
			try
			{
				// Invoke setup farm activity
				var intent = new Intent(Activity, typeof(FarmSetupActivity));
				intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
				Activity.StartActivity(intent);
			}
			catch (Exception ex)
			{
				global::MOB.Common.Util.D.LogW("Activity invocation fail. {0}", ex);
			}
		}

		private async void HandleSwitchFarm(object sender, EventArgs e)
		{
			IsLoading = true;
			// Sends the farm chosen in the list. Loading is shown for the whole request and
			// cleared after the result is handled.
			var eventArgs = await mController.SetSelectedFarm(Data.SelectedFarmId);
			HandleSetData(eventArgs);
			IsLoading = false;
		}

		private void HandleSignOut(object sender, EventArgs e)
		{
			// Runs only if the user confirms the alert, and choosing cancel does nothing.
			EventHandler<Android.Content.DialogClickEventArgs> okOnClick = async (s, evt) =>
			{
				var svc = AppState.Instance.Container.GetInstance<IMilezoAppService>();

				IsLoading = true;

				// Signout
				await svc.SignOut();

				IsLoading = false;

				// Invalid login if fail or not
				if (Activity != null)
				{
					var intent = new Intent(Activity, typeof(WelcomeActivity));
					intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
					Activity.StartActivity(intent);
				}
			};

			CreateAndShowAlert(Strings.App_Confirmation, FResources.MainStrings.UserProfile_SignOut_Confirmation_Message, Strings.App_OK, okOnClick, Strings.App_Cancel);
		}
	}
}
