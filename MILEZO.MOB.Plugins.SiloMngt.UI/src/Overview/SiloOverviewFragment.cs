/*
 * Shows the farm's silos in a list, or an empty-state layout with a farm-setup button when there
 * are none. It also offers side menus whose actions open silo activity screens for the selected
 * silo. `OnResume` wires the adapter, controller and button events, and asks the controller
 * whether any silo exists. It then loads local data and finally requests server data, while the
 * `IsLoading`, `Datas` and `HasSilo` setters push each change to the views on the UI thread.
 * Per-silo selection flags are kept index-aligned with the data list and are saved with the data,
 * the order id and the loading flags across recreation. A pending order id opens order history
 * once after loading.
 */
using System;
using System.Linq;
using System.Text;

using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Content;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Core.Resources;

using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Silos;

using MOB.Common.Data;

using MILEZO.MOB.Plugins.SiloMngt.Core;
using MILEZO.MOB.Plugins.SiloMngt.Core.Overview;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.UI.Detail;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Cleaning;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderHistory;
using MILEZO.MOB.Plugins.SiloMngt.UI.SiloLog;

using Widget = MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Overview
{
	public class SiloOverviewFragment : SlideOutFragment, SiloOverviewRightMenu.ISiloOverviewRightMenuListener
	{
		#region Fields

		Main.UI.LeftMenu.LeftNavigationMenu mLeftMenuView;
		SiloOverviewRightMenu mRightMenuView;

		Widget.MILEZOProgressBar mProgressBar;
		RelativeLayout mEmptySiloLyt;
		MilezoButton mBtnEdit;

		RecyclerView mRecyclerView;
		SiloOverviewController mController;
		SiloOverviewAdapter mAdapter;
		PluginHost mPluginHost;
		/// <summary>
		/// One selection flag per entry in `SiloObjectDatas`, by index; it stays null until
		/// `SetAdapterData` first builds it, unless it was restored from saved state.
		/// </summary>
		bool[] mIsSelected;
		/// <summary>
		/// Order to open in order history; `OnOrdersClicked` clears it after passing it on, so it
		/// is used once.
		/// </summary>
		string mOrderId;

		bool mIsLoading;
		public bool IsLoading
		{
			get
			{
				return mIsLoading;
			}
			set
			{
				// The UI is refreshed only on an actual change; assigning the current value does
				// nothing.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		SiloOverviewObjectData mDatas;
		public SiloOverviewObjectData Datas
		{
			get
			{
				return mDatas;
			}
			set
			{
				// Assigning an unchanged value skips the adapter refresh.
				if (mDatas != value)
				{
					mDatas = value;
					UpdateUiDatas();
				}
			}
		}

		/// <summary>
		/// True until the first `OnResume` has finished loading; it decides whether the progress
		/// bar shows, and it is saved so a recreated fragment does not show it again.
		/// </summary>
		bool mIsFirstLoad = true;

        bool mHasSilo;
        public bool HasSilo
        {
            get
            {
                return mHasSilo;
            }
            set
            {
                if (mHasSilo != value)
                {
                    mHasSilo = value;
                    UpdateUiRightMenu();
                }
            }
        }

		#endregion

		#region Private Methods

		void UpdateUiLoading()
        {
			RunOnUiThread(() =>
			{
				// Views are touched only while resumed; calls made earlier are dropped, which is
				// why `OnResume` calls all three update methods itself.
				if (!IsResumed)
				{
					return;
				}

				mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
			});
        }

		void UpdateUiDatas()
        {
			RunOnUiThread(() =>
			{
				if (!IsResumed)
				{
					return;
				}

				SetAdapterData();
			});
        }

        void UpdateUiRightMenu()
        {
            RunOnUiThread(() =>
            {
                if (!IsResumed)
                {
                    return;
                }

                if(mRightMenuView != null)
                {
                    // Related menu items are enabled only when at least one silo is configured;
                    // with no data they are disabled.
                    bool isEnabled = mDatas != null && mDatas.SiloObjectDatas.Any(x => x.SiloObj.IsConfigured());
                    mRightMenuView.SetEnabledForRelatedItems(isEnabled);
                }
            });
        }

		#endregion

		#region Public Methods

		public static SiloOverviewFragment NewInstance(string orderId)
        {
			SiloOverviewFragment fragment = new SiloOverviewFragment();
			Bundle args = new Bundle();
			// Same key that `OnCreate` reads from `Arguments` on a fresh start.
			args.PutString("mOrderId", orderId);
			fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns `Datas` into a string here, and `RestoreInstanceState` in
            // `OnCreate` turns it back.
            outState.PutString("Datas", mController.SaveInstanceState(Datas));
            outState.PutString("mOrderId", mOrderId);

            outState.PutBooleanArray("mIsSelected", mIsSelected);

        }

		#endregion

		#region Lifecycle

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            ActionBarTitle = SiloMngtStrings.SiloOverview_Title;

			mController = AppState.Instance.Container.GetInstance<SiloOverviewController>();
			mPluginHost = AppState.Instance.Container.GetInstance<PluginHost>();

			if (savedInstanceState != null)
			{
				// These setters call the `UpdateUi` methods, but `IsResumed` is false during
				// `OnCreate`, so only the fields change until `OnResume` re-applies them.
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                string data = savedInstanceState.GetString("Datas");
                Datas = mController.RestoreInstanceState(data);
                mOrderId = savedInstanceState.GetString("mOrderId");
                mIsSelected = savedInstanceState.GetBooleanArray("mIsSelected");
                
			}
			else
			{
				// Assigned to the field, not the property, so no UI refresh is queued; `Datas`
				// starts as an empty object rather than null.
				mDatas = new SiloOverviewObjectData();

				mOrderId = Arguments.GetString("mOrderId");
				// `NewInstance` stores only the order id, so this is null on a fresh start and the
				// selection is built when data first arrives.
				mIsSelected = Arguments.GetBooleanArray("mIsSelected");
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            View ret = inflater.Inflate(Resource.Layout.fragment_silooverview, null);

			mEmptySiloLyt = ret.FindViewById<RelativeLayout>(Resource.Id.SiloOverview_EmptySiloLayout);

			mRecyclerView = ret.FindViewById<RecyclerView>(Resource.Id.SiloOverview_RecyclerView);
			mProgressBar = ret.FindViewById<Widget.MILEZOProgressBar>(Resource.Id.SiloOverview_ProgressBar);

            Widget.TextView txt1 = ret.FindViewById<Widget.TextView>(Resource.Id.SiloOverview_Text1);
            txt1.Text = string.Format(SiloMngtStrings.SiloOverviewNoSilo_Text1, AppConstants.APP_NAME);

            Widget.TextView txtMsg = ret.FindViewById<Widget.TextView>(Resource.Id.SiloOverview_TxtMessage);
            txtMsg.Text = SiloMngtStrings.SiloOverviewNoSilo_Message;

            Widget.TextView txtMsg1 = ret.FindViewById<Widget.TextView>(Resource.Id.SiloOverview_TxtMessage1);
            txtMsg1.Text = SiloMngtStrings.SiloOverviewNoSilo_Message1;

            Widget.TextView txtMsg2 = ret.FindViewById<Widget.TextView>(Resource.Id.SiloOverview_TxtMessage2);
            txtMsg2.Text = SiloMngtStrings.SiloOverviewNoSilo_Message2;

            Widget.TextView txtMsg3 = ret.FindViewById<Widget.TextView>(Resource.Id.SiloOverview_TxtMessage3);
            txtMsg3.Text = SiloMngtStrings.SiloOverviewNoSilo_Message3;

            mBtnEdit = ret.FindViewById<MilezoButton>(Resource.Id.SiloOverview_BtnEdit);
            mBtnEdit.Text = SiloMngtStrings.SiloOverviewNoSilo_EditFarmStructure;

            mAdapter = new SiloOverviewAdapter();
			mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			SetRecyclerViewHeightBasedOnChildren(mRecyclerView, mAdapter);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Lets this fragment take part in the activity's options menu.
            HasOptionsMenu = true;
			return ret;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			
		}

		public async override void OnResume()
		{
			base.OnResume();

			// Attached here and detached in `OnPause`, so events only reach the fragment while it
			// is in the foreground.
			mAdapter.ConfigureSiloClicked += Adapter_ConfigureSiloClicked;
			mController.DataUpdated += Controller_DataUpdated;
            mBtnEdit.Click += BtnEdit_Click;

			// Re-applies state set while not resumed, for example values restored in `OnCreate`.
			UpdateUiLoading();
			UpdateUiDatas();
            UpdateUiRightMenu();

			// The progress bar shows only during the first load; later resumes refresh silently.
			IsLoading = mIsFirstLoad;

            // Whether any silo exists picks the visible layout; local data is fetched only when
            // one does.
            var hasSilo = await mController.HasSilo();
            HasSilo = hasSilo.Data;

            if (HasSilo)
            {
                mEmptySiloLyt.Visibility = ViewStates.Gone;
                mRecyclerView.Visibility = ViewStates.Visible;

                var result1 = await mController.GetData();
                HandleOnData(result1);

                // Called again after the data is handed over, because the `HasSilo` setter may
                // have refreshed the menu before any data was present.
                UpdateUiRightMenu();
            }
            else
            {
                mEmptySiloLyt.Visibility = ViewStates.Visible;
                mRecyclerView.Visibility = ViewStates.Gone;
            }

			mIsFirstLoad = false;

			// Loading is switched off before the server request; the awaited result is not read
			// here, so new data reaches the list through `Controller_DataUpdated`.
			IsLoading = mIsFirstLoad;
			await mController.GetDataFromServer();

			// A pending order id opens order history after loading; `OnOrdersClicked` clears it so
			// a later resume does not open it again.
			if (!string.IsNullOrEmpty(mOrderId))
			{
                OnOrdersClicked();
			}
		}

		public override void OnPause()
		{
			base.OnPause();

			mAdapter.ConfigureSiloClicked -= Adapter_ConfigureSiloClicked;
            mBtnEdit.Click -= BtnEdit_Click;
			mController.DataUpdated -= Controller_DataUpdated;
			// Drops outstanding controller requests so none complete into a paused fragment.
			mController.CancelAllRequests();
		}

        void BtnEdit_Click(object sender, EventArgs e)
        {
            // Opens the farm setup plugin entry if one is registered; otherwise the click does
            // nothing, and the returned task is not awaited.
            var farmMngtPluginEntry = PluginEntryHelper.FindEntry(mPluginHost, PluginEntryType.FarmSetup);
            if(farmMngtPluginEntry != null)
			{
                farmMngtPluginEntry.InvokeAsync(this.Context, null).Forget();
			}
        }

		void Controller_DataUpdated(MilezoEventArgs<SiloOverviewObjectData> e)
		{
			HandleOnData(e);
			UpdateUiRightMenu();
		}

		void Adapter_ConfigureSiloClicked(int position, Silo silo)
		{
			var intent = new Intent(this.Context, typeof(SiloDetailActivity));
			intent.PutExtra(SiloDetailActivity.BUNDLE_ID, silo.Id);
			this.Context.StartActivity(intent);
		}

		/// <summary>
		/// A Success result replaces `Datas`, which refreshes the adapter; an Error result shows an
		/// alert with the error message; any other state is ignored.
		/// </summary>
		void HandleOnData(MilezoEventArgs<SiloOverviewObjectData> e)
        {
			RunOnUiThread(() =>
			{
				switch (e.State)
				{
					case ResultState.Success:
						Datas = e.Data;
						break;
					case ResultState.Error:
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
						break;
				}
			});
        }

		/// <summary>
		/// Builds or resizes the selection flags and passes them to the adapter with the data. With
		/// an empty list it returns and leaves the adapter as it was. With no flags yet, only the
		/// first configured silo is selected: for silos [unconfigured, configured, configured] the
		/// flags become [false, true, false]. If the list size changed, the existing flags are kept
		/// by index and new entries start unselected: old [true, false] with 3 silos gives [true,
		/// false, false], and with 1 silo gives [true].
		/// </summary>
		void SetAdapterData()
        {
			if(mDatas.SiloObjectDatas.Count == 0)
			{
				return;
			}

			if (mIsSelected == null)
			{
				mIsSelected = Enumerable.Repeat(false, mDatas.SiloObjectDatas.Count).ToArray();

				for (int i = 0; i < mDatas.SiloObjectDatas.Count; i++)
				{
					SiloObjectData data = mDatas.SiloObjectDatas[i];
					if (data.SiloObj.IsConfigured())
					{
						mIsSelected[i] = true;
						// Stops at the first configured silo, so at most one entry starts
						// selected.
						break;
					}
				}
			}
			else if (mDatas.SiloObjectDatas.Count != mIsSelected.Count())
			{
				bool[] list = Enumerable.Repeat(false, mDatas.SiloObjectDatas.Count).ToArray();
				for (int i = 0; i < list.Count(); i++)
				{
					if (mIsSelected.Count() > i)
					{
						list[i] = mIsSelected[i];
					}
				}
				mIsSelected = list;
			}

			mAdapter.SetData(mDatas, mIsSelected);
        }

		#region ISiloOverviewRightMenuListener Methods

		public void OnSiloLogClicked()
		{
			var intent = new Intent(this.Context, typeof(SiloLogActivity));
			this.Context.StartActivity(intent);
		}

		public void OnFeedDeliveryClicked()
		{
			// With no adapter or no selected item, an empty id is passed to the next screen.
			string siloId = string.Empty;
			if (mAdapter != null)
			{
				SiloObjectData data = mAdapter.GetCurrentSelectedItem();
				if (data != null)
				{
					siloId = data.SiloObj.Id;
				}
			}
			var intent = new Intent(this.Context, typeof(FeedDeliveryNewActivity));
			intent.PutExtra(FeedDeliveryNewActivity.BUNDLE_ID, siloId);
			this.Context.StartActivity(intent);
		}

		public void OnFillLevelClicked()
		{
			// Same selection lookup as for feed delivery; the id is empty when nothing is
			// selected.
			string siloId = string.Empty;
			if (mAdapter != null)
			{
				SiloObjectData data = mAdapter.GetCurrentSelectedItem();
				if (data != null)
				{
					siloId = data.SiloObj.Id;
				}
			}
			var intent = new Intent(this.Context, typeof(FillLevelNewActivity));
			intent.PutExtra(FillLevelNewActivity.BUNDLE_ID, siloId);
			this.Context.StartActivity(intent);
		}

		public void OnCleaningClicked()
		{
			// Same selection lookup; the id is empty when nothing is selected.
			string siloId = string.Empty;
			if (mAdapter != null)
			{
				SiloObjectData data = mAdapter.GetCurrentSelectedItem();
				if (data != null)
				{
					siloId = data.SiloObj.Id;
				}
			}

			var intent = new Intent(this.Context, typeof(CleaningNewActivity));
			intent.PutExtra(CleaningNewActivity.BUNDLE_ID, siloId);
			this.Context.StartActivity(intent);
		}

		public void OnDisinfectionClicked()
		{
			// Same selection lookup; the id is empty when nothing is selected.
			string siloId = string.Empty;
			if (mAdapter != null)
			{
				SiloObjectData data = mAdapter.GetCurrentSelectedItem();
				if (data != null)
				{
					siloId = data.SiloObj.Id;
				}
			}
			var intent = new Intent(this.Context, typeof(DisinfectionNewActivity));
			intent.PutExtra(DisinfectionNewActivity.BUNDLE_ID, siloId);
			this.Context.StartActivity(intent);
		}

		public void OnMaintenanceClicked()
		{
			// Same selection lookup; the id is empty when nothing is selected.
			string siloId = string.Empty;
			if (mAdapter != null)
			{
				SiloObjectData data = mAdapter.GetCurrentSelectedItem();
				if (data != null)
				{
					siloId = data.SiloObj.Id;
				}
			}
			var intent = new Intent(this.Context, typeof(MaintenanceNewActivity));
			intent.PutExtra(MaintenanceNewActivity.BUNDLE_ID, siloId);
			this.Context.StartActivity(intent);
		}

		public void OnFeedOrderClicked()
		{
            var intent = new Intent(this.Context, typeof(NewOrderActivity));
			this.Context.StartActivity(intent);
		}

		public void OnOrdersClicked()
		{
			var intent = new Intent(this.Context, typeof(OrderHistoryActivity));

            // The pending order id is passed once and then cleared, so menu-driven opens show the
            // plain history.
            if(!string.IsNullOrEmpty(mOrderId))
			{
				intent.PutExtra(OrderHistoryActivity.BUNDLE_ORDER_ID, mOrderId);
				mOrderId = string.Empty;
			}

			this.Context.StartActivity(intent);
		}

		#endregion

		#region SlideOutFragment Methods (LeftMenu)

		public override View OnLeftMenuCreateView(LayoutInflater inflater)
		{
			// The new menu is stored in the field so that `OnLeftMenuDestroyView` can uninitialize
			// it.
			Main.UI.LeftMenu.LeftNavigationMenu mLeftMenuView = new Main.UI.LeftMenu.LeftNavigationMenu(this.Context, inflater, PluginEntryType.Silo);
			mLeftMenuView.Initialize();
			this.mLeftMenuView = mLeftMenuView;
			return mLeftMenuView.GetLeftMenuView();
		}

		public override void OnLeftMenuDestroyView()
		{
			if (mLeftMenuView != null)
			{
				mLeftMenuView.Uninitialize();
				mLeftMenuView = null;
			}
		}
		#endregion

		#region SlideOutFragment Methods (RightMenu)

		public override View OnRightMenuCreateView(LayoutInflater inflater)
		{
            // The right menu exists only with read or write silo-activity permission and at least
            // one item. Otherwise null is returned, `mRightMenuView` stays null, and
            // `UpdateUiRightMenu` skips it.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_SILO_ACTIVITY) || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                SiloOverviewRightMenu mRightMenuView = new SiloOverviewRightMenu(Context, inflater, this);
                mRightMenuView.Initialize();
                if(mRightMenuView.ListItems.Count > 0)
				{
                    this.mRightMenuView = mRightMenuView;
                    return mRightMenuView.GetRightMenuView(); 
				}
            }
			return null;
		}
		
		public override void OnRightMenuDestroyView()
		{
			// Uninitializes and clears the menu so `UpdateUiRightMenu` no longer touches it.
			if (mRightMenuView != null)
			{
				mRightMenuView.Uninitialize();
				mRightMenuView = null;
			}
		}
		#endregion

		#endregion
	}
}
