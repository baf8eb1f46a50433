/*
 * Edits a single item of a feed order as a list of editable properties. EditOrderItemController
 * loads and confirms the data, EditOrderItemAdapter displays it, and a per-property state
 * dictionary tracks validation errors. A load runs on resume only while mIsFirstLoad is set.
 * Requests are cancelled on pause. Save is blocked while loading or while any property state
 * reports an error. Otherwise the confirmed data is handed to the host activity through
 * IEditOrderListener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using static Android.OS.Bundle;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using MOB.Common.Data;
using MOB.Common.Error;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using static Android.Views.View;
using static MILEZO.MOB.UI.AppState;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;
using static MILEZO.MOB.UI.Property.UI.PropertyEditingFragment;
using System.Diagnostics;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
	public class EditOrderItemFragment : PropertyEditingFragment
	{
		#region Properties

		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;

		private IMenuItem mMenuSave;

		private EditOrderItemAdapter mAdapter;
		private bool mIsFirstLoad;
		/// <summary>
		/// Validation and editing state for each property, keyed by string. It is shared with the
		/// adapter and persisted as serialized text.
		/// </summary>
		private Dictionary<string, PropertyEditingState> mViewStates;

		private IEditOrderListener mListener;
		/// <summary>
		/// -1 marks scroll offsets that have not been captured yet.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;

		private EditOrderItemController mController;
		private bool mIsLoading;
		private FeedOrderObjectData mData;

		public OrderItem EditOrderItemObj { get; private set; }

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

		public FeedOrderObjectData Data
		{
			get { return mData; }
			// The UI refreshes only when a different object is assigned, so changing the current
			// object's contents does not rebind the adapter.
			set
			{
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		#endregion

		#region UI

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Updates made while the fragment is not resumed are skipped here. OnResume calls
				// both UI update methods again to catch up.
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

		#endregion

		#region constructor

		public static EditOrderItemFragment NewInstance(FeedOrderObjectData data, OrderItem orderItem = null)
		{
			// Data is set before the fragment is attached, so the refresh it triggers finds no
			// resumed view. The data is shown later, in OnResume.
			var fragment = new EditOrderItemFragment() { Data = data, EditOrderItemObj = orderItem };

			var args = new Bundle();
			// This flag makes the first OnResume load the order item data.
			args.PutBoolean("mIsFirstLoad", true);
			fragment.Arguments = args;

			return fragment;
		}

		#endregion

		#region Basic functions

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// Offsets are captured only while a view exists. Otherwise the last captured values,
			// or -1, are saved.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
			outState.PutBoolean("IsLoading", IsLoading);
			outState.PutString("Data", mController.SaveInstanceState(Data));

			// The adapter's states are taken when present so that edits made in the list are
			// persisted.
			if (mAdapter != null)
			{
				mViewStates = mAdapter.ViewStates;
			}

			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<EditOrderItemController>();

			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
				// Pending requests were cancelled in OnPause, so loading starts as false and
				// OnResume sets it again when it loads.
				IsLoading = false;
				Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
				mViewStates = savedInstanceState.GetString("ViewStates")
					.Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override void OnAttach(Android.Content.Context context)
		{
			base.OnAttach(context);
			// Stays null if the host does not implement the interface, and SetData then skips the
			// callback.
			mListener = context as IEditOrderListener;
		}

		public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_neworderitem, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.new_orderitem_progressbar);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.new_orderitem_recyclerview);

			Adapter = mAdapter = new EditOrderItemAdapter();

			// The same dictionary instance is handed to the adapter, so the error check in
			// OnOptionsItemSelected sees the adapter's states.
			mAdapter.ViewStates = mViewStates;

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(new DividerItemWithLastRowNoDecoration(Activity, DividerItemWithLastRowNoDecoration.VERTICAL_LIST,
				Resource.Drawable.app_vertical_divider));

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

			// The handler is attached here and removed in OnPause, so it is attached only while
			// the fragment is resumed.
			mAdapter.RowClicked += HandleRowClick;

			if (mIsFirstLoad)
			{
				IsLoading = true;
				var returnInfo = await mController.GetOrderItemData(Data, EditOrderItemObj);
				HandleGetData(returnInfo);
				// When the load was cancelled, for example by OnPause during the await, the flag
				// stays true and the next OnResume loads again. Success or error clears the flag.
				mIsFirstLoad = returnInfo.IsCancelled;
				IsLoading = false;
			}

			UpdateUiData();
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();
			mController.CancelAllRequests();

			mAdapter.RowClicked -= HandleRowClick;
		}

		#endregion

		#region Option menu

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			if (mController.HasWritePermission)
			{
				inflater.Inflate(Resource.Menu.menu_order_item_add, menu);

				mMenuSave = menu.FindItem(Resource.Id.order_item_add_menu_save);
				mMenuSave.SetTitle(Strings.App_Save);
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Menu taps are consumed and ignored while a load is in progress.
			if (IsLoading)
				return true;

			if (mMenuSave.ItemId == item.ItemId)
			{
				// The first state with an error, in dictionary enumeration order, is shown, and
				// saving stops there.
				var firstError = mViewStates.Where(vs => vs.Value.HasError)
							.Select(vs => vs.Value.ErrorInfo)
							.FirstOrDefault();
				if (firstError != null)
				{
					CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
				}
				else
				{
					SetData();
				}
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		#endregion

		#region Logic functions

		private void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					Data = e.Data;
					break;
				// A cancelled load keeps the current data and shows no alert.
				case ResultState.Cancelled:
					break;
				case ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		private void SetData()
		{
			// The controller's confirmed result replaces Data before the host is notified, so the
			// listener receives the confirmed object.
			Data = mController.ConfirmNewOrderItem(Data);
			if (mListener != null)
			{
				mListener.OrderItemInfoCompleted(Data);
			}
		}

		#endregion

	}
}
