/*
 * Shows the attachments of a single order inside a fragment container. The order id arrives as an
 * intent extra under BUNDLE_ORDER_ID and is kept across recreation under the "mOrderId" bundle
 * key. Only a fresh start builds a new AttachmentFragment; on recreation the id is read back and
 * no new fragment is created here.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.Attachments
{
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/ApplicationTheme")]
	public class AttachmentActivity : BaseFragmentActivity
	{
		public static readonly string BUNDLE_ORDER_ID = "orderid";

		string mOrderId;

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

			if (FindViewById(ContainerResourceId) != null)
			{
				// A non-null bundle means the activity is being recreated, so the saved id is read
				// instead of the intent extra and no second fragment is added.
				if (savedInstanceState != null)
				{
					mOrderId = savedInstanceState.GetString("mOrderId");
				}
				else
				{
					mOrderId = Intent.GetStringExtra(BUNDLE_ORDER_ID);
					var fragment = AttachmentFragment.NewInstance(mOrderId);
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
