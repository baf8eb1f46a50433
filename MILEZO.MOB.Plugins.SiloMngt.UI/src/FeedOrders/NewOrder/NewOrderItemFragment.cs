/*
 * Shows one feed-order item as a vertical list of editable rows, loads its data through a
 * controller on the first resume, and passes the confirmed data to the hosting activity when the
 * user saves. The Data and IsLoading setters push changes to the adapter and the progress bar on
 * the UI thread, but only while the fragment is resumed, so OnResume applies both again after
 * loading. Scroll offsets, the first-load flag, the serialized data and the per-row editing states
 * go into the Bundle and are read back in OnCreate. OnPause cancels pending controller requests,
 * so an unfinished load runs again on the next resume. Save shows an alert instead while any row
 * state reports an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Widget;
using Android.App;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MOB.Common.Error;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using Android.Runtime;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    public class NewOrderItemFragment : PropertyEditingFragment
    {
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        IMenuItem mMenuSave;
        IOrderListener mListener;
        NewOrderItemController mController;
        NewOrderItemAdapter mAdapter;
        /// <summary>
        /// These stay at -1 until a state save reads the recycler's offsets, and OnCreateView
        /// applies them as child offsets.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;
        /// <summary>
        /// Stays true until a load finishes without being cancelled; its first value comes from the
        /// argument set by NewInstance or from saved state.
        /// </summary>
        bool mIsFirstLoad;
        /// <summary>
        /// Holds the editing state of each row, keyed by string. OnCreateView shares this same
        /// dictionary with the adapter, so the save check reads the rows' own error flags.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        FeedOrderObjectData mData;
        public FeedOrderObjectData Data
        {
            get
            {
                return mData;
            }
            set
            {
                // Assigning a value that compares equal to the current one skips the adapter
                // refresh.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Holds the item being edited, or null for a new one, and is passed to the controller's
        /// load in OnResume; it can only be set through NewInstance.
        /// </summary>
        public OrderItem EditOrderItemObj { get; private set; }

        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Before resume or after pause the change is dropped here, and OnResume applies it
                // again.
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

        /// <summary>
        /// The data and the edited item are set as properties. Only the first-load flag goes into
        /// Arguments, which OnCreate reads when there is no saved state.
        /// </summary>
        public static NewOrderItemFragment NewInstance(FeedOrderObjectData data, OrderItem orderItem = null)
        {
            var fragment = new NewOrderItemFragment
            {
                Data = data,
                EditOrderItemObj = orderItem
            };

            var args = new Bundle();
            args.PutBoolean("mIsFirstLoad", true);

            fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read from the view only while it exists; otherwise the last known values
            // are written again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The data is serialized to a string by the controller and rebuilt by
            // RestoreInstanceState in OnCreate.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            // Takes the adapter's current states when there is an adapter; otherwise keeps the
            // dictionary restored or created in OnCreate.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is resolved first because restoring Data below depends on it.
            mController = AppState.Instance.Container.GetInstance<NewOrderItemController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Loading starts as false, because OnPause cancelled any pending load. mIsFirstLoad
                // decides in OnResume whether data is fetched again.
                IsLoading = false;
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // On a first creation the flag comes from NewInstance, which always stores true.
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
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

            // This is null when the host does not implement IOrderListener, and SetData then skips
            // the callback.
            mListener = context as IOrderListener;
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

            // A new adapter is created with each view but gets the same states dictionary, so row
            // edits survive view recreation.
            Adapter = mAdapter = new NewOrderItemAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Moves the children by the scroll offsets saved before recreation.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new DividerItemWithLastRowNoDecoration(Activity, DividerItemWithLastRowNoDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            //Menu for saving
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

            // The handler is subscribed here and removed in OnPause, so row clicks are handled
            // only while resumed.
            mAdapter.RowClicked += HandleRowClick;

            // If the fragment pauses during the await, OnPause cancels the request, IsCancelled is
            // true and the flag stays set, so the next resume loads again. A Success or Error
            // result clears the flag for good.
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetOrderItemData(Data, EditOrderItemObj);
                HandleGetData(result);

                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Pushes the current data and loading state, because earlier setter calls may have
            // been dropped while the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled while paused. A load cancelled here is
            // retried, because mIsFirstLoad stays set when the request was cancelled.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission mMenuSave stays null, so no click is ever treated as save.
            if (mController.HasWritePermission)
            {
                inflater.Inflate(Resource.Menu.menu_order_item_add, menu);
                mMenuSave = menu.FindItem(Resource.Id.order_item_add_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (IsLoading)
            {
                //ignore the clicks while loading
                return true;
            }

            if (mMenuSave != null && mMenuSave.ItemId == item.ItemId)
            {
                // The first error found in the dictionary's enumeration order is shown; with no
                // errors the data is confirmed.
                var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (err != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            // A Fail result leaves Data unchanged and shows nothing.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;

                case global::MOB.Common.Data.ResultState.Fail:
                    break;
            }
        }

        void SetData()
        {
            // The controller's confirmed result replaces Data, which refreshes the adapter, before
            // it is handed to the listener.
            Data = mController.ConfirmNewOrderItem(Data);
            mListener?.OrderItemInfoCompleted(Data);
        }

    }
}
