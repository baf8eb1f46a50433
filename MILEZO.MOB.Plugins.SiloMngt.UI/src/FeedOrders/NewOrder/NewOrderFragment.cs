/*
 * Runs the first step of creating a feed order. It loads order data through NewOrderController on
 * every resume, shows the data's visible properties through NewOrderAdapter, and when Next is
 * pressed with no field errors, passes the data to the host through IOrderListener. Scroll
 * offsets, the loading flag, the data serialized by the controller and the per-property view
 * states are written to the bundle and restored in OnCreate. OnCreate must run before
 * OnCreateView, which hands mViewStates to the adapter. Handlers subscribed in OnResume are
 * removed in OnPause.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
	public class NewOrderFragment : PropertyEditingFragment
	{
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        MilezoButton mBtnNext;

        IOrderListener mListener;

        private NewOrderController mController;
        private NewOrderAdapter mAdapter;

        /// <summary>
        /// Given to the adapter in OnCreateView and read back from adapter.ViewStates when state is
        /// saved. The Next check looks here for property errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The progress bar is only updated on a real change of value.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }


        private FeedOrderObjectData mData;
        public FeedOrderObjectData Data
        {
            get { return mData; }
            set
            {
                // This is a reference comparison: assigning the same object again does not push it
                // to the adapter, even if its contents changed.
                if (!Object.ReferenceEquals(mData, value))
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// A value of -1 means no offset has been saved yet.
        /// </summary>
        private int mScrollX = -1, mScrollY = -1;

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Before resume, or while paused, the views are not updated. OnResume applies the
                // current state again at its end.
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

        public static NewOrderFragment NewInstance()
        {
            var fragment = new NewOrderFragment();
            var args = new Bundle();
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                // Offsets are measured only while the view exists; otherwise the last known values
                // are saved.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", mController.SaveInstanceState(this.Data));
            if(mAdapter != null)
                mViewStates = mAdapter.ViewStates;
            outState.PutString("ViewStates", mViewStates.Serialize());


        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is resolved first because restoring Data below depends on it.
            mController = AppState.Instance.Container.GetInstance<NewOrderController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                // IsResumed is false here, so the progress bar is not shown until OnResume.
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

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            // This is null when the host does not implement IOrderListener; Next then only
            // validates.
            mListener = context as IOrderListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_neworder, null);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.new_order_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.new_order_recyclerview);
            mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.new_order_btn_next);

            this.Adapter = mAdapter = new NewOrderAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // On a fresh start these calls pass -1, the default offset.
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

        public async override void OnResume()
        {
            base.OnResume();

            // Handlers are added once per resume, matching the removals in OnPause.
            mAdapter.RowClicked += this.HandleRowClick;
            mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;
            mBtnNext.Click += this.HandleOnNextButtonClicked;

            IsLoading = true;
            // The current mData is passed in: it is null on a fresh start and holds the restored
            // order after recreation.
            var r = await mController.GetOrderData(mData);
            this.HandleGetData(r);
            IsLoading = false;

            // The UI is updated explicitly because the Data setter does nothing when the same
            // object comes back, and any updates made before resume were skipped.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            mController.CancelAllRequests();
            mAdapter.RowClicked -= this.HandleRowClick;
            mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;
            mBtnNext.Click -= this.HandleOnNextButtonClicked;
        }


        private void HandleAfterPropertyChanged(MILEZO.MOB.Data.Property.IObjProperty obj)
        {
            // The controller returns the ids of the properties affected by the change, and only
            // those rows are redrawn.
            var list = mController.HandleOnPropertyChanged(obj.Metadata.Id, this.Data);
            mAdapter.NotifyPropertyChanged(list);
        }

        private void HandleOnNextButtonClicked(object sender, EventArgs e)
        {
            // Any property in an error state blocks Next. Only the first error found is shown.
            var info = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (info != null)
            {
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, info.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                return;
            }

            if (mListener != null)
            {
                mListener.OrderInfoCompleted(this.Data);
            }
        }

        private void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                // On Fail, Data stays unchanged and no message is shown.
                case ResultState.Fail:
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }
    }
}
