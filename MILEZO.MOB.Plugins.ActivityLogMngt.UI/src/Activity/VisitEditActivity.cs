/*
 * Hosts the visit editing screen. On a fresh start it reads the visit id from the launching
 * intent, creates a VisitEditFragment for that id and places it in the fragment container. On
 * recreation it only restores the id and adds no new fragment, so no second copy is stacked over
 * the one the fragment manager restores.
 */
using MILEZO.MOB.UI;
using Android.App;
using Android.OS;
using Android.Content.PM;

using SimpleInjector;

using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using Android.Views;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VisitEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key under which callers pass the visit id, which is then forwarded
        /// unchanged to VisitEditFragment.NewInstance.
        /// </summary>
        public static readonly string BUNDLE_FARMLOG_ID = "visitid";

        string mId;

        #region --- Overrides ---

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        #endregion

        #region --- Lifecycle ---

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Keeps the id across recreation, and OnCreate reads it back from this key instead of
            // the intent.
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Set-up happens only when the inflated layout contains the container; otherwise mId
            // stays null and no fragment is added.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                }
                else
                {
                    // A missing extra gives a null id, which is passed on to the fragment as is.
                    mId = Intent.GetStringExtra(BUNDLE_FARMLOG_ID);
                    var f = VisitEditFragment.NewInstance(mId);

                    InitializeFragment(f, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

        }

        #endregion
    }
}
