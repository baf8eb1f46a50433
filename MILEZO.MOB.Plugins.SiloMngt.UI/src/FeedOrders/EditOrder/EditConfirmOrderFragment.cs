/*
 * Shows the confirmation step for editing a feed order: a recycler view of the order's properties,
 * a progress bar and an update button. On each resume it asks EditConfirmOrderController for fresh
 * confirmation data, pushes it into EditConfirmOrderAdapter, and wires up row clicks, property
 * changes and the button. Property edits go through the controller, which returns a list of
 * property IDs for the adapter to refresh. Address rows open other activities, and an OK result
 * from them refreshes the matching address property. A successful update asks the host activity,
 * through IEditOrderListener, to close the page, while scroll offsets, the loading flag, order
 * data and row editing states survive recreation through the saved-instance bundle.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Content;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.Attachments;
using MILEZO.MOB.Plugins.Main.UI.Organizations.Details;
using MILEZO.MOB.Plugins.Main.UI.Setup.Farms;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property.UI;
using MOB.Common.Data;
using SimpleInjector;
using Fragment = Android.Support.V4.App.Fragment;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    public class EditConfirmOrderFragment : PropertyEditingFragment
    {
        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState and reapplied to the list in OnCreateView
        /// of the recreated fragment.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Request codes given to StartActivityForResult in HandleRowClicked; OnActivityResult
        /// compares against them to decide which address property to refresh.
        /// </summary>
        private static readonly int REQUEST_CODE_EDIT_DELIVERY_ADDRESS = 101;
        private static readonly int REQUEST_CODE_EDIT_BILLING_ADDRESS = 102;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private MilezoButton mBtnUpdate;

        /// <summary>
        /// Host activity, set in OnAttach only when it implements IEditOrderListener and cleared in
        /// OnDetach, so callers must allow for null.
        /// </summary>
        private IEditOrderListener mListener;

        private EditConfirmOrderController mController;
        private EditConfirmOrderAdapter mAdapter;
        /// <summary>
        /// Per-row editing states keyed by string. OnCreate creates them empty on a fresh start or
        /// deserializes them on restore, OnCreateView hands them to the adapter, and
        /// OnSaveInstanceState reads them back.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;
        /// <summary>
        /// Assigning a different value refreshes the progress bar; assigning the current value does
        /// nothing.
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

        private FeedOrderObjectData mData;

        /// <summary>
        /// Assigning a different order reference pushes it to the adapter; assigning the same
        /// reference does not.
        /// </summary>
        public FeedOrderObjectData Data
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


        private void UpdateUiLoading()
        {
            // The work is skipped unless the fragment is resumed, so calls made before the views
            // exist have no effect; OnResume calls this again afterwards to catch up.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = (IsLoading ? ViewStates.Visible : ViewStates.Gone);
                }

            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // Skipped unless resumed and unless OnCreateView has already created the adapter.
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }

            });
        }

        /// <summary>
        /// The order is set directly on the new instance rather than stored in the arguments
        /// bundle. Because the fragment is not resumed yet, the setter's UI refresh does nothing
        /// here. After recreation the order comes back from OnSaveInstanceState instead.
        /// </summary>
        public static EditConfirmOrderFragment NewInstance(FeedOrderObjectData data)
        {
            EditConfirmOrderFragment frag = new EditConfirmOrderFragment();

            frag.Data = data;

            Bundle args = new Bundle();
            frag.Arguments = args;

            return frag;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while the list exists; otherwise the last stored values are
            // saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the order into a string, and OnCreate turns it back with
            // RestoreInstanceState.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the application's SimpleInjector container and must exist
            // before the restore below, which deserializes the order through it.
            mController = AppState.Instance.Container.GetInstance<EditConfirmOrderController>();
            ActionBarTitle = mController.Title;

            // On restore, the keys written in OnSaveInstanceState are read back; on a fresh start,
            // the order already set by NewInstance is kept.
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                this.Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            mListener = context as IEditOrderListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_editconfirmorder, null);

            mProgressBar = (MILEZOProgressBar)view.FindViewById(Resource.Id.editconfirm_order_progressbar);
            mRecyclerView = (RecyclerView)view.FindViewById(Resource.Id.editconfirm_order_recyclerview);
            mBtnUpdate = (MilezoButton)view.FindViewById(Resource.Id.editconfirm_order_btn_update);

            mBtnUpdate.Text = Core.Resources.SiloMngtStrings.FeedOrder_UpdateButton;

            // The same adapter is stored in the base class's Adapter property and in mAdapter, and
            // it shares the state dictionary that OnSaveInstanceState later reads back.
            this.Adapter = mAdapter = new EditConfirmOrderAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // Reapply the scroll offsets saved by the previous instance.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Because this is async void, control returns to the framework at the await, and IsLoading
        /// stays true until GetConfirmOrderData completes.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so each resume adds exactly one
            // subscription of each and none remain while paused.
            mAdapter.RowClicked += HandleRowClicked;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            mBtnUpdate.Click += HandleOnConfirmOrderButtonClicked;

            IsLoading = true;
            HandleGetData(await mController.GetConfirmOrderData(mData));
            IsLoading = false;
            // The setters refresh only when a value changes, and refreshes requested while the
            // fragment was not resumed were skipped, so both views are refreshed explicitly here.
            // For example, if the controller returns the same order object, the Data setter does
            // nothing and this call still binds it.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled, then the handlers attached in OnResume
            // are removed.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClicked;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
            mBtnUpdate.Click -= HandleOnConfirmOrderButtonClicked;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only an OK result triggers a refresh; a cancelled address edit leaves the property
            // as it is.
            if (resultCode == (int)Result.Ok)
            {
                if (requestCode == REQUEST_CODE_EDIT_DELIVERY_ADDRESS)
                {
                    // The address property is found by its metadata ID and reloaded with Refresh,
                    // and then only its ID is passed to the adapter's NotifyPropertyChanged.
                    ITypeAddressObjProperty prop = this.Data.PropertyList.Find(p => p.Metadata.Id == DeliveryAddressProperty.METADATA_ID) as ITypeAddressObjProperty;
                    prop.Refresh();
                    List<string> propChangedList = new List<string>();
                    propChangedList.Add(prop.Metadata.Id);
                    mAdapter.NotifyPropertyChanged(propChangedList);
                }
                else if (requestCode == REQUEST_CODE_EDIT_BILLING_ADDRESS)
                {
                    ITypeAddressObjProperty prop = this.Data.PropertyList.Find(p => p.Metadata.Id == BillingAddressProperty.METADATA_ID) as ITypeAddressObjProperty;
                    prop.Refresh();
                    List<string> propChangedList = new List<string>();
                    propChangedList.Add(prop.Metadata.Id);
                    mAdapter.NotifyPropertyChanged(propChangedList);
                }
            }
        }

        private void HandleAfterPropertyChanged(Data.Property.IObjProperty obj)
        {
            // The controller receives the changed property's ID and the current order and returns
            // a list of property IDs, which the adapter is then told have changed.
            List<string> propChangedList = mController.HandleOnPropertyChanged(obj.Metadata.Id, this.Data);
            mAdapter.NotifyPropertyChanged(propChangedList);
        }

        /// <summary>
        /// This async void click handler keeps the progress bar visible until UpdateOrder
        /// completes; the result then either closes the page or shows an error.
        /// </summary>
        private async void HandleOnConfirmOrderButtonClicked(object sender, EventArgs e)
        {
            IsLoading = true;
            HandleUpdateOrderResult(await mController.UpdateOrder(this.Data));
            IsLoading = false;
        }

        private void HandleRowClicked(int position, ViewType type, Data.Property.IObjProperty property)
        {
            // Address rows open an editing screen for a result, using the request codes that
            // OnActivityResult matches; an address row with any other ID does nothing.
            if (type == ViewType.Address)
            {
                if (property.Metadata.Id == DeliveryAddressProperty.METADATA_ID)
                {
                    var intent = new Intent(this.Activity, typeof(FarmDetailsActivity));
                    this.StartActivityForResult(intent, REQUEST_CODE_EDIT_DELIVERY_ADDRESS);
                }
                else if (property.Metadata.Id == BillingAddressProperty.METADATA_ID)
                {
                    var intent = new Intent(this.Activity, typeof(OrganizationDetailsActivity));
                    this.StartActivityForResult(intent, REQUEST_CODE_EDIT_BILLING_ADDRESS);
                }
            }
            else if (type == ViewType.Node)
            {
                // The attachments screen receives the order ID and is started without a result, so
                // nothing is refreshed when it returns.
                if (property.Metadata.Id == AttachmentProperty.METADATA_ID)
                {
                    var intent = new Intent(this.Activity, typeof(AttachmentActivity));
                    intent.PutExtra(AttachmentActivity.BUNDLE_ORDER_ID, this.Data.OrderObj.Id);
                    this.StartActivity(intent);
                }
            }
            else
            {
                // Row types other than Address and Node fall back to the base fragment's row
                // handling.
                base.HandleRowClick(position, type, property);
            }
        }

        private void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            // Only Success and Error are handled, and any other state leaves data and UI
            // unchanged. On success the Data setter pushes the new order to the adapter if it is a
            // different object.
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        private void HandleUpdateOrderResult(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                // On success the host is asked to close the page; with no listener attached,
                // nothing happens.
                case ResultState.Success:
                    mListener?.ClosePage();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }
    }
}
