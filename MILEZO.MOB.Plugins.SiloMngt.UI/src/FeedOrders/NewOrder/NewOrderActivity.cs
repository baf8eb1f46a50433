/*
 * Runs the new feed order flow in one activity that swaps fragments inside a single container. On
 * first creation it shows NewOrderFragment. After that, each IOrderListener callback from a child
 * fragment looks up an earlier fragment by its tag and pushes the next step onto the back stack.
 * Most callbacks pass that fragment's Data onward rather than their own argument. The tags given
 * when fragments are added must match the tags looked up later, or the next step never opens. Home
 * and back are intercepted while the item list is in edit mode, so they leave edit mode instead of
 * leaving the page.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NewOrderActivity : MultiFragmentActivity, IOrderListener
    {
        /// <summary>
        /// Container id handed to the base class; OnCreate only adds the first fragment when the
        /// inflated layout contains this view.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                // On re-creation the fragment manager restores the existing fragments, so adding
                // NewOrderFragment again would stack a second copy.
                if (savedInstanceState != null)
                {
                    return;
                }

                var fragment = NewOrderFragment.NewInstance();
                // The tag "NewOrderFragment" is what OrderInfoCompleted searches for later.
                InitializeFragment(fragment, "NewOrderFragment", false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override bool HandleOnHomeClicked()
        {
            var fragment = GetLastNotNullFragment();
            if (fragment != null)
            {
                var listFrag = fragment as NewOrderItemListFragment;
                // Returning false skips the base home handling while items are being edited; the
                // fragment's own OnOptionsItemSelected has a Home branch that switches back to
                // view mode.
                if (listFrag != null && listFrag.IsEditing)
                {
                    return false;
                }
            }
            return base.HandleOnHomeClicked();
        }

        protected override bool InternalBackPressed()
        {
            var fragment = GetLastNotNullFragment();
            if (fragment != null && fragment is NewOrderItemListFragment)
            {
                var listFrag = fragment as NewOrderItemListFragment;
                // Back in edit mode only leaves edit mode. Removals not yet applied stay in the
                // fragment's working copy and are not written to its Data.
                if (listFrag.IsEditing)
                {
                    listFrag.SetViewMode();
                    return true;
                }
            }

            return base.InternalBackPressed();
        }

        #region IOrderListener

        public void OrderInfoCompleted(FeedOrderObjectData data)
        {
            var fragment = SupportFragmentManager.FindFragmentByTag("NewOrderFragment") as NewOrderFragment;
            if (fragment != null)
            {
                // Uses the stored fragment's Data, not the argument; if no fragment carries the
                // tag, nothing happens.
                AddToBackStack(NewOrderItemListFragment.NewInstance(fragment.Data), "NewOrderItemListFragment");
            }
        }

        public void AddOrderItem(FeedOrderObjectData data)
        {
            var fragment = SupportFragmentManager.FindFragmentByTag("NewOrderItemListFragment") as NewOrderItemListFragment;
            if (fragment != null)
            {
                AddToBackStack(NewOrderItemFragment.NewInstance(fragment.Data, null), "NewOrderItemFragment");
            }
        }

        public void EditOrderItem(FeedOrderObjectData data, MILEZO.MOB.Data.FeedOrders.Orders.OrderItem orderItem)
        {
            var fragment = SupportFragmentManager.FindFragmentByTag("NewOrderItemListFragment") as NewOrderItemListFragment;
            if (fragment != null)
            {
                AddToBackStack(NewOrderItemFragment.NewInstance(fragment.Data, orderItem), "NewOrderItemFragment");
            }
        }

        public void OrderItemInfoCompleted(FeedOrderObjectData data)
        {
            var fragment = SupportFragmentManager.FindFragmentByTag("NewOrderItemListFragment") as NewOrderItemListFragment;
            if (fragment != null)
            {
                // Hands the item screen's result to the list fragment before popping back, so its
                // next OnResume loads from this data.
                fragment.Data = data;
            }
            PopBackstack();
        }

        public void ConfirmOrder(FeedOrderObjectData data)
        {
            var fragment = SupportFragmentManager.FindFragmentByTag("NewOrderItemListFragment") as NewOrderItemListFragment;
            if (fragment != null)
            {
                AddToBackStack(ConfirmOrderFragment.NewInstance(fragment.Data), "ConfirmOrderFragment");
            }
        }

        public void OrderSuccess(string email, string feedSupplierName)
        {
            // The status screen is only pushed if the confirm fragment is still present under its
            // tag.
            var fragment = SupportFragmentManager.FindFragmentByTag("ConfirmOrderFragment") as ConfirmOrderFragment;
            if (fragment != null)
            {
                AddToBackStack(NewOrderStatusFragment.NewInstance(email, feedSupplierName), "NewOrderStatusFragment");
            }
        }

        public void ClosePage()
        {
            Finish();
        }
        #endregion
    }
}
