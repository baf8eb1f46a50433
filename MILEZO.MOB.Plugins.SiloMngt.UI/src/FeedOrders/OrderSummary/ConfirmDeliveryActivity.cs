/*
 * Shows the delivery confirmation screen for one feed order. On first creation it reads the order
 * id and order date from the launching intent and places a ConfirmDeliveryFragment built from them
 * into the fragment container. When the activity is recreated with saved state, it restores only
 * the order id and does not add a second fragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderSummary
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ConfirmDeliveryActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra keys that a caller must use when starting this activity; OnCreate reads the
        /// id with this key.
        /// </summary>
        public static readonly string BUNDLE_ORDER_ID = "orderid";
        /// <summary>
        /// The date is read as a long extra, so a caller must put a long under this key.
        /// </summary>
        public static readonly string BUNDLE_ORDER_DATE = "orderdate";

        private string mOrderId;
        private long mOrderDate;

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Only the order id is saved; after recreation mOrderDate keeps its default of 0.
            outState.PutString("mOrderId", mOrderId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            //Create Fragment if not already exists
            if (FindViewById(ContainerResourceId) != null)
            {
                //If Activity is recreated (due to Orientation Change, etc)
                if (savedInstanceState != null)
                {
                    // The fragment is created only in the else branch, so a restored activity does
                    // not add it again.
                    mOrderId = savedInstanceState.GetString("mOrderId");
                }

                else
                {
                    mOrderId = Intent.GetStringExtra(BUNDLE_ORDER_ID);
                    // A missing date extra yields -1, which is passed on to the fragment
                    // unchanged.
                    mOrderDate = Intent.GetLongExtra(BUNDLE_ORDER_DATE, -1);

                    var fragment = ConfirmDeliveryFragment.NewInstance(mOrderId, mOrderDate);
                    InitializeFragment(fragment, null, true);
                }
            }          
        }

        protected override void OnDestroy()
        {            
            base.OnDestroy();
        }
    }
}
