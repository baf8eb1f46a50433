/*
 * Hosts the feed-order editing flow as a stack of fragments in one container and serves as their
 * IEditOrderListener. It starts with an EditOrderFragment. Each callback then looks up an earlier
 * fragment by tag and pushes the next step onto the back stack: the order-item list, an item
 * editor, or the confirmation page. The order moves forward through the Data of the fragment found
 * by tag, and a finished item edit writes its result back to the list before popping. The home and
 * back actions are intercepted while the item list is in editing mode.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Data.FeedOrders.Orders;
using Fragment = Android.Support.V4.App.Fragment;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/ApplicationTheme")]
    public class EditOrderActivity : MultiFragmentActivity, IEditOrderListener
    {
        /// <summary>
        /// Intent extra key under which callers pass the ID of the order to edit.
        /// </summary>
        public static readonly string BUNDLE_ORDER_ID = "orderid";

        private string mOrderId;

        protected override int ContainerResourceId => (Resource.Id.fragment_container);

        protected override void UpdateUiConnectionState()
        {
            RunOnUiThread(() =>
            {
                // The status bar is recoloured only while the activity is resumed.
                if (IsResumed)
                {
                    this.SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
                }
            });
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mOrderId", mOrderId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.activity_actionbar_view);

            // Setup runs only when the layout contains the fragment container. On restore only the
            // order ID is read back, because the fragment manager restores the fragment stack
            // itself; adding a new EditOrderFragment then would create a second one.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mOrderId = savedInstanceState.GetString("mOrderId");
                }
                else
                {
                    mOrderId = this.Intent.GetStringExtra(BUNDLE_ORDER_ID);
                    EditOrderFragment frag = EditOrderFragment.NewInstance(mOrderId);
                    // OrderInfoCompleted later finds this fragment by the tag given here.
                    InitializeFragment(frag, "EditOrderFragment", false);
                }
            }

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// While the item list on top is in editing mode, this returns false without running the
        /// base home handling; in every other case the base decides.
        /// </summary>
        protected override bool HandleOnHomeClicked()
        {
            Fragment frag = GetLastNotNullFragment();
            if (frag != null)
            {
                EditOrderItemListFragment orderItemFrag = frag as EditOrderItemListFragment;
                if (orderItemFrag != null)
                {
                    if (orderItemFrag.IsEditing)
                    {
                        return false;
                    }
                }
            }

            return base.HandleOnHomeClicked();
        }

        /// <summary>
        /// Pressing back while the item list is editing leaves editing mode and consumes the press
        /// instead of navigating back.
        /// </summary>
        protected override bool InternalBackPressed()
        {
            Fragment frag = GetLastNotNullFragment();
            if (frag != null && frag is EditOrderItemListFragment)
            {
                EditOrderItemListFragment orderItemFrag = frag as EditOrderItemListFragment;
                if (orderItemFrag.IsEditing)
                {
                    orderItemFrag.SetViewMode();
                    return true;
                }
            }

            return base.InternalBackPressed();
        }

        public void OrderInfoCompleted(FeedOrderObjectData data)
        {
            EditOrderFragment frag = this.SupportFragmentManager.FindFragmentByTag("EditOrderFragment") as EditOrderFragment;
            if (frag != null)
            {
                // The order passed on is the one held by the fragment found by tag; if no fragment
                // has that tag, nothing is pushed.
                AddToBackStack(EditOrderItemListFragment.NewInstance(frag.Data), "EditOrderItemListFragment");
            }
        }

        /// <summary>
        /// AddOrderItem and EditOrderItem differ only in the item handed to EditOrderItemFragment:
        /// null here, the selected item in EditOrderItem.
        /// </summary>
        public void AddOrderItem(FeedOrderObjectData data)
        {
            EditOrderItemListFragment frag = this.SupportFragmentManager.FindFragmentByTag("EditOrderItemListFragment") as EditOrderItemListFragment;

            if (frag != null)
            {
                AddToBackStack(EditOrderItemFragment.NewInstance(frag.Data, null), "EditOrderItemFragment");
            }
        }

        public void EditOrderItem(FeedOrderObjectData data, OrderItem orderItem)
        {
            EditOrderItemListFragment frag = this.SupportFragmentManager.FindFragmentByTag("EditOrderItemListFragment") as EditOrderItemListFragment;

            if (frag != null)
            {
                AddToBackStack(EditOrderItemFragment.NewInstance(frag.Data, orderItem), "EditOrderItemFragment");
            }
        }

        public void OrderItemInfoCompleted(FeedOrderObjectData data)
        {
            // The edited order replaces the list fragment's data, and the editor is popped even if
            // the list fragment is not found.
            EditOrderItemListFragment frag = this.SupportFragmentManager.FindFragmentByTag("EditOrderItemListFragment") as EditOrderItemListFragment;
            if (frag != null)
            {
                frag.Data = data;
            }

            PopBackstack();
        }

        public void EditConfirmOrder(FeedOrderObjectData data)
        {
            EditOrderItemListFragment frag = this.SupportFragmentManager.FindFragmentByTag("EditOrderItemListFragment") as EditOrderItemListFragment;

            if (frag != null)
            {
                AddToBackStack(EditConfirmOrderFragment.NewInstance(frag.Data), "EditConfirmOrderFragment");
            }
        }

        /// <summary>
        /// EditConfirmOrderFragment calls this after a successful update; finishing the activity
        /// closes the whole fragment stack with it.
        /// </summary>
        public void ClosePage()
        {
            this.Finish();
        }
    }
}
