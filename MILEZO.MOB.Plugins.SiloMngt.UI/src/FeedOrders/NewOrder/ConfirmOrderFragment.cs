/*
 * Shows a feed order for confirmation as a list of editable properties, then places it. On resume
 * it asks the controller for the confirm-order data, shows the progress bar while waiting, and
 * pushes the result into the adapter. Each property edit goes to the controller, which returns the
 * ids of the rows to redraw. Tapping an address row opens a farm or organization details screen,
 * and an OK result refreshes that address. The confirm button places the order and, on success,
 * passes an email or feed supplier id to the host's listener.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Support.V7.Widget;

using MOB.Common.Data;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Data.FeedOrders;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.Main.UI.Setup.Farms;
using MILEZO.MOB.Plugins.Main.UI.Organizations.Details;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
	public class ConfirmOrderFragment : PropertyEditingFragment
	{
		private MILEZOProgressBar mProgressBar = null;
		private RecyclerView mRecyclerView = null;
		private MilezoButton mBtnConfirmOrder = null;

		private IOrderListener mListener = null;
		private ConfirmOrderController mController = null;
		private ConfirmOrderAdapter mAdapter = null;

		/// <summary>
		/// A value of -1 means no offset has been captured yet; OnSaveInstanceState captures the
		/// offsets and OnCreateView applies them.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;
		/// <summary>
		/// Row editing states keyed by string. OnCreateView hands this same dictionary to the
		/// adapter, and OnSaveInstanceState takes the adapter's copy back before serializing it.
		/// </summary>
		private Dictionary<string, PropertyEditingState> mViewStates;
		private bool mIsLoading = false;
		private FeedOrderObjectData mData = null;

		/// <summary>
		/// These request codes tell OnActivityResult which address screen returned.
		/// </summary>
		private static readonly int REQUEST_CODE_EDIT_DELIVERY_ADDRESS = 101;
		private static readonly int REQUEST_CODE_EDIT_BILLING_ADDRESS = 102;

		/// <summary>
		/// Only a real change redraws the progress bar, so setting the same value again does
		/// nothing.
		/// </summary>
		public bool IsLoading
		{
			get 
			{
				return this.mIsLoading; 
			}
			set
			{
				if (this.mIsLoading != value)
				{
					this.mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		/// <summary>
		/// Only a value that compares unequal is pushed to the adapter; reassigning the same object
		/// does not refresh the list.
		/// </summary>
		public FeedOrderObjectData Data
		{
			get
			{
				return this.mData;
			}
			set
			{
				if (this.mData != value)
				{
					this.mData = value;
					UpdateUiData();
				}
			}
		}

		private void UpdateUiLoading()
		{
			// The change is posted to the UI thread and skipped unless the fragment is resumed,
			// which is why OnResume calls this again at the end.
			RunOnUiThread(() =>
			{
				if(IsResumed)
				{
					// Update progress bar display state
					mProgressBar.Visibility = (IsLoading)? (ViewStates.Visible) : (ViewStates.Gone);
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				// The adapter is null until OnCreateView runs, so a value set earlier reaches the
				// list only through the explicit call in OnResume.
				if(IsResumed && mAdapter != null)
				{
					mAdapter.Datas = mData;
				}
			});
		}

		/// <summary>
		/// Data is set before any view or adapter exists, so it is only stored here. The Bundle
		/// stays empty, and the data survives recreation only through OnSaveInstanceState.
		/// </summary>
		public static ConfirmOrderFragment NewInstance(FeedOrderObjectData data)
		{
			ConfirmOrderFragment fragment = new ConfirmOrderFragment();
			fragment.Data = data;

			var args = new Bundle();
			fragment.Arguments = args;

			return fragment;
		}

		#region implementation of PropertyEditingFragment life cycle
		public override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);

			// Without a live list, the last captured offsets (or -1) are saved instead.
			if(mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			outState.PutBoolean("IsLoading", this.IsLoading);
			// The controller turns the order into a string, and OnCreate reverses this with
			// RestoreInstanceState.
			outState.PutString("Data", mController.SaveInstanceState(this.Data));

			if(mAdapter != null)
			{
				mViewStates = mAdapter.ViewStates;
			}
			// mViewStates is never null here, because OnCreate assigns it on both branches.
			outState.PutString("ViewStates", mViewStates.Serialize());
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// The controller must be resolved before the saved state is read, because it
			// deserializes the saved order data.
			mController = AppState.Instance.Container.GetInstance<ConfirmOrderController>();
			ActionBarTitle = mController.Title;

			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX", -1);
				mScrollY = savedInstanceState.GetInt("mScrollY", -1);
				this.IsLoading = savedInstanceState.GetBoolean("IsLoading", false);
				this.Data = mController.RestoreInstanceState(
					savedInstanceState.GetString("Data"));
				
				// If deserialization yields null, an empty dictionary is used so the adapter
				// always gets a usable map.
				mViewStates = 
					savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>()
					?? new Dictionary<string, PropertyEditingState>();
			}
			else
			{
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
		}

		public override void OnAttach (Context context)
		{
			base.OnAttach (context);

			// This is null when the host activity does not implement IOrderListener, and a placed
			// order then notifies nobody.
			mListener = context as IOrderListener;
		}

		public override void OnDetach ()
		{
			base.OnDetach ();

			mListener = null;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_confirmorder, null);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.confirm_order_progressbar);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.confirm_order_recyclerview);
			mBtnConfirmOrder = view.FindViewById<MilezoButton>(Resource.Id.confirm_order_btn_next);
			
			mBtnConfirmOrder.Text = SiloMngtStrings.FeedOrder_ConfirmOrderButton;

			// Assigning the base-class Adapter as well lets PropertyEditingFragment work on the
			// same adapter, and passing mViewStates makes restored row states reach the rows.
			Adapter = mAdapter = new ConfirmOrderAdapter();
			mAdapter.ViewStates = mViewStates;
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(
				new MILEZODividerItemDecoration(
					Activity,
					MILEZODividerItemDecoration.VERTICAL_LIST,
					Resource.Drawable.app_vertical_divider));

			HasOptionsMenu = true;

			return view;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
		}

		public override async void OnResume ()
		{
			base.OnResume ();

			// These handlers are attached here and removed in OnPause, so they run only while
			// resumed. The pairs must stay matched, or a handler would fire twice.
			mAdapter.RowClicked += HandleRowClicked;
			mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
			mBtnConfirmOrder.Click += HandleOnConfirmOrderButtonClicked;

			this.IsLoading = true;
			// On success HandleGetData replaces Data; on error it shows an alert. The closing
			// UpdateUi calls re-push the UI, because the setters skip values that have not
			// changed.
			var eventArg = await mController.GetConfirmOrderData(mData);
			HandleGetData(eventArg);
			this.IsLoading = false;

			UpdateUiData();
			UpdateUiLoading();
		}

		public override void OnPause ()
		{
			base.OnPause ();

			// Pending controller requests are cancelled so that no work continues for a paused
			// screen.
			mController.CancelAllRequests();

			mAdapter.RowClicked -= HandleRowClicked;
			mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
			mBtnConfirmOrder.Click -= HandleOnConfirmOrderButtonClicked;
		}

		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);

			// Only OK results count. The request code picks which address property is reloaded,
			// and then only that row is redrawn.
			if(resultCode == (int)Result.Ok)
			{
				if(requestCode == REQUEST_CODE_EDIT_DELIVERY_ADDRESS)
				{
					var property = Data.PropertyList.Find((p) => p.Metadata.Id == DeliveryAddressProperty.METADATA_ID) as ITypeAddressObjProperty;
					property.Refresh();

					var idList = new List<string>();
					idList.Add(property.Metadata.Id);
					mAdapter.NotifyPropertyChanged(idList);
				}
				else if(requestCode == REQUEST_CODE_EDIT_BILLING_ADDRESS)
				{
					var property = Data.PropertyList.Find((p) => p.Metadata.Id == BillingAddressProperty.METADATA_ID) as ITypeAddressObjProperty;
					property.Refresh();

					var idList = new List<string>();
					idList.Add(property.Metadata.Id);
					mAdapter.NotifyPropertyChanged(idList);
				}
			}
		}
		#endregion implementation of PropertyEditingFragment life cycle

		#region Event Handlers
		/// <summary>
		/// The controller may change dependent properties, so it returns every affected id instead
		/// of only obj's.
		/// </summary>
		private void HandleAfterPropertyChanged(IObjProperty obj)
		{
			// Call controller to update property data model state
			var ids = mController.HandleOnPropertyChanged(obj.Metadata.Id, this.Data);
			// Notify changed properties in adapter
			mAdapter.NotifyPropertyChanged(ids);
		}

		private async void HandleOnConfirmOrderButtonClicked(object sender, EventArgs e)
		{
			// IsLoading is true both during the initial load and during placement, so this blocks
			// a second order and an order placed before the data arrives.
			if (IsLoading)
			{
				return;
			}
			this.IsLoading = true;
			var data = await mController.PlaceOrder(this.Data);
			HandlePlaceOrderResult(data);
			this.IsLoading = false;
		}

		private void HandleRowClicked(int position, ViewType type, IObjProperty property)
		{
			// Address rows open a details screen for a result, and every other row type goes to
			// the base class.
			if(type == ViewType.Address)
			{
				if(property.Metadata.Id == DeliveryAddressProperty.METADATA_ID)
				{
					Intent intent = new Intent(Activity, typeof(FarmDetailsActivity));
					StartActivityForResult(intent, REQUEST_CODE_EDIT_DELIVERY_ADDRESS);
				}
				else if(property.Metadata.Id == BillingAddressProperty.METADATA_ID)
				{
					Intent intent = new Intent(Activity, typeof(OrganizationDetailsActivity));
					StartActivityForResult(intent, REQUEST_CODE_EDIT_BILLING_ADDRESS);
				}
			}
			else
			{
				base.HandleRowClick(position, type, property);
			}
		}

		private void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
		{
			// Result states other than Success and Error are ignored.
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					this.Data = e.Data;
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(
						Strings.App_Error_Title,
						e.ErrData.Message,
						Strings.App_OK);
					break;
			}
		}

		private void HandlePlaceOrderResult(MilezoEventArgs<FeedOrderObjectData> e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					HandlePlaceOrderSuccess(e.Data);
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(
						Strings.App_Error_Title,
						e.ErrData.Message,
						Strings.App_OK);
					break;
			}
		}

		/// <summary>
		/// The controller decides whether the order went by email. Only one of the two values is
		/// filled; the other stays an empty string, as does a missing property.
		/// </summary>
		private void HandlePlaceOrderSuccess(FeedOrderObjectData data)
		{
			var email = string.Empty;
			var feedSupplierId = string.Empty;
			if(mController.IsOrderViaEmail(data))
			{
				var emailProperty = data.PropertyList.Find((p) => p.Metadata.Id == EmailProperty.METADATA_ID) as EmailProperty;
				if(emailProperty != null)
				{
					email = emailProperty.GetDisplay();
				}
			}
			else
			{
				var feedSupplierIdProperty = data.PropertyList.Find((p) => p.Metadata.Id == MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty.FeedSupplierIdProperty.METADATA_ID) as MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty.FeedSupplierIdProperty;
				if(feedSupplierIdProperty != null)
				{
					feedSupplierId = feedSupplierIdProperty.GetDisplay();
				}
			}

			mListener?.OrderSuccess(email, feedSupplierId);
		}
		#endregion Event Handlers
	}
}
