/*
 * Hosts the feed-delivery edit screen. It loads a portrait layout with a fragment container, reads
 * the delivery id from the launching Intent under BUNDLE_ID, and places a FeedDeliveryEditFragment
 * built for that id into the container. The id is saved and read back when the activity is
 * re-created.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Widget;
using MILEZO.MOB.UI;


namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery
{
    [Activity(Theme = "@style/ApplicationTheme"
        , Label = "@string/app_name"
        , ScreenOrientation = ScreenOrientation.Portrait)]
    public class FeedDeliveryEditActivity : MultiFragmentActivity
    {
        /// <summary>
        /// Intent extra key under which callers pass the id of the delivery to edit.
        /// </summary>
        public static readonly string BUNDLE_ID = "feeddeliveryid";

        private string mId;

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Saved under its own key so that OnCreate can read it back on re-creation.
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);


            if (FindViewById(ContainerResourceId) != null)
            {
                // On restore only the id is read back, and no new fragment is created.
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                    return;
                }

                mId = Intent.GetStringExtra(BUNDLE_ID);


                var feedDeliveryEditFragment = FeedDeliveryEditFragment.NewInstance(mId);

                InitializeFragment(feedDeliveryEditFragment, "FeedDeliveryEdit", false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
