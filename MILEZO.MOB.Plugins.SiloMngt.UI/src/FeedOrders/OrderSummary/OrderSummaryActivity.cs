/*
 * Shows an order summary in a portrait screen. On first creation it reads the order id from the
 * intent extra stored under BUNDLE_ORDER_ID and puts an OrderSummaryFragment for that id in the
 * container. On recreation it only restores the id from the saved state.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Content;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderSummary
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OrderSummaryActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Callers put the order id into the starting intent under this key.
        /// </summary>
        public static readonly string BUNDLE_ORDER_ID = "orderid";

        private string mOrderId;

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mOrderId", mOrderId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Sets up anything only when the inflated layout contains the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // No fragment is added in this branch; only the saved id is read back.
                    mOrderId = savedInstanceState.GetString("mOrderId");
                }
                else
                {
                    mOrderId = Intent.GetStringExtra(BUNDLE_ORDER_ID);

                    OrderSummaryFragment fragment = OrderSummaryFragment.NewInstance(mOrderId);
                    InitializeFragment(fragment);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
